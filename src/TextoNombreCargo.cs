/*
 * Fills this object's Text with the saved PlayerName, if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextoNombreCargo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("PlayerName")) {
			GetComponent<Text>().text = PlayerPrefs.GetString("PlayerName");
		}
	}
}
