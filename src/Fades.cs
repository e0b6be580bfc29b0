using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades the scene in from the Fader image, then sets Animar for the scripts that wait for it.
/// </summary>
public class Fades : MonoBehaviour {

	public Image Fader;
	public float Velocidad = 2;
	[HideInInspector]
	public bool Animar = false;

	IEnumerator Start () {
		Color miColor = Fader.color;
		miColor.a = 1;
		while (miColor.a > 0)
		{
			miColor.a = Mathf.Clamp01(miColor.a - Velocidad * Time.deltaTime);
			Fader.color = miColor;
			yield return null;
		}
		Fader.gameObject.SetActive(false);
		Animar = true;
	}
}
