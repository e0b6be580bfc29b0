using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The amount added or spent, shown over the credits counter. It rises, fades and removes itself.
/// </summary>
public class ImgTxtCtrl : MonoBehaviour {

	public Text Numero;

	public void NumImg (string cantidad) {
		// A spend already carries its minus sign.
		if (cantidad.StartsWith("-"))
		{
			Numero.text = cantidad;
		}
		else
		{
			Numero.text = "+" + cantidad;
		}
	}

	IEnumerator AnimNumImg (float cantidad) {
		Color miColor = Color.white;
		if (cantidad < 0)
		{
			miColor = Color.red;
		}
		RectTransform miRect = GetComponent<RectTransform>();
		while (Mathf.Round(miColor.a * 10) / 10 != 0)
		{
			miColor.a = Mathf.Lerp(miColor.a, 0, 0.1f);
			Numero.color = miColor;
			miRect.anchoredPosition = miRect.anchoredPosition + new Vector2(0, 3);
			yield return null;
		}
		Destroy(gameObject);
	}
}
