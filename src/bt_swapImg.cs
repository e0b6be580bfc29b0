/*
 * Swaps a UI Image between its idle and pressed sprites according to the bool passed to BtPressed,
 * caching the Image in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class bt_swapImg : MonoBehaviour {

	public Sprite Bt_Idle;
	public Sprite Bt_Down;

	private Image Imagen;

	// Use this for initialization
	void Awake () {
		Imagen = GetComponent<Image>();
	}

	public void BtPressed(bool estado) {
		switch(estado) {
		case false:
			Imagen.sprite = Bt_Idle;
			break;
		case true:
			Imagen.sprite = Bt_Down;
			break;
		default:
			break;
		}
	}
}
