using UnityEngine;
using UnityEngine.UI;

public class ChequeoNombre : MonoBehaviour {

	InputField MiInput;
	Button BT_OK;
		
	// Use this for initialization
	void Start () {

		MiInput = gameObject.GetComponent<InputField> ();
		BT_OK = GameObject.Find ("BT_OK").GetComponent<Button> ();

		// GetString returns an empty string rather than null for a missing key, so this branch
		// always runs and enables OK even with no saved name.
		if(PlayerPrefs.GetString ("PlayerName") != null)
		{
			MiInput.text = PlayerPrefs.GetString ("PlayerName");
			BT_OK.interactable = true;
		}

	}
	
	// Update is called once per frame
	void Update () {

	}


}
