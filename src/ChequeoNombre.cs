using UnityEngine;
using UnityEngine.UI;

public class ChequeoNombre : MonoBehaviour {

	InputField MiInput;
	Button BT_OK;
		
	// Use this for initialization
	void Start () {

		MiInput = gameObject.GetComponent<InputField> ();
		BT_OK = GameObject.Find ("BT_OK").GetComponent<Button> ();

		if(PlayerPrefs.GetString ("PlayerName") != "")
		{
			MiInput.text = PlayerPrefs.GetString ("PlayerName");
			BT_OK.interactable = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
		BT_OK.interactable = MiInput.text != "";
	}

	/// <summary>
	/// BT_OK: saves the typed name, and the pilot shown when it is unlocked. An empty name is refused.
	/// </summary>
	public void GuardoNombre () {
		if (MiInput.text == "") return;
		PlayerPrefs.SetString ("PlayerName", MiInput.text);
		Selector MiSelector = GameObject.Find ("Selector").GetComponent<Selector> ();
		if (MiSelector.seleccionable) PlayerPrefs.SetInt ("PlayerPortrait", MiSelector.SeleccionActual);
	}


}
