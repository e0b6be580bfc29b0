/*
 * Drives an on/off toggle button's Image through four sprites. BtDown shows the pressed variant of
 * the current state, BtOut restores the unpressed one, and BtPressed flips the state only if a
 * press began and was not cancelled. Start seeds the state from the Musica, Sonidos or Vibrar
 * preference, chosen by the object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class bt_triggerImg: MonoBehaviour {

	public Sprite Bt_On;
	public Sprite Bt_Off;
	public Sprite Bt_On_Down;
	public Sprite Bt_Off_Down;

	private Image Imagen;

	private bool Estado;
	private bool Pressed;

	// Use this for initialization
	void Start () {

		Imagen = GetComponent<Image>();

		// Without a matching name and saved key, Estado stays false and the Image keeps its
		// initial sprite.
		if (gameObject.name == "Swtch_music" && PlayerPrefs.HasKey ("Musica")) {
			if(PlayerPrefs.GetString("Musica") == "true") {
				Estado = true;
				Imagen.sprite = Bt_On;
			} else if(PlayerPrefs.GetString("Musica") == "false") {
				Estado = false;
				Imagen.sprite = Bt_Off;
			}
		}
		if (gameObject.name == "Swtch_SFX" && PlayerPrefs.HasKey ("Sonidos")) {
			if(PlayerPrefs.GetString("Sonidos") == "true") {
				Estado = true;
				Imagen.sprite = Bt_On;
			} else if(PlayerPrefs.GetString("Sonidos") == "false") {
				Estado = false;
				Imagen.sprite = Bt_Off;
			}
		}
		if (gameObject.name == "Swtch_vibr" && PlayerPrefs.HasKey ("Vibrar")) {
			if(PlayerPrefs.GetString("Vibrar") == "true") {
				Estado = true;
				Imagen.sprite = Bt_On;
			} else if(PlayerPrefs.GetString("Vibrar") == "false") {
				Estado = false;
				Imagen.sprite = Bt_Off;
			}
		}

		Pressed = false;
	}

	public void BtPressed() {
		// BtOut clears Pressed, so a pointer that leaves before release does not toggle.
		if (Pressed) {
			switch(Estado) {
			case false:
				Imagen.sprite = Bt_On;
				Estado = true;
				break;
			case true:
				Imagen.sprite = Bt_Off;
				Estado = false;
				break;
			default:
				break;
			}
		}
	}

	public void BtDown() {
		Pressed = true;
		switch(Estado) {
		case false:
			Imagen.sprite = Bt_Off_Down;
			break;
		case true:
			Imagen.sprite = Bt_On_Down;
			break;
		default:
			break;
		}
	}

	public void BtOut() {
		Pressed = false;
		switch(Estado) {
		case false:
			Imagen.sprite = Bt_Off;
			break;
		case true:
			Imagen.sprite = Bt_On;
			break;
		default:
			break;
		}
	}
}
