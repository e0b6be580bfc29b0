/*
 * Loads the sound-effects switch from the Sonidos preference at Start, treating a missing key as
 * on and saving "true".
 */
using UnityEngine;

public class SonidosHabilitados : MonoBehaviour {

	public bool Habilitado;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("Sonidos")) {
			if(PlayerPrefs.GetString("Sonidos") == "true") {
				Habilitado = true;
			} else if(PlayerPrefs.GetString("Sonidos") == "false") {
				Habilitado = false;
			}
		} else {
			Habilitado = true;
			PlayerPrefs.SetString("Sonidos","true");
		}
	}
}
