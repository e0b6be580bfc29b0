using UnityEngine;

public class ContinuarINICIO : MonoBehaviour {

	public GameObject BT_START;
	public GameObject BT_STARTB;
	public GameObject BT_CONTINUAR;

	// Use this for initialization
	void Start () {

		// A saved current level of "P1N1" counts as a new game; any other value, including an
		// empty one, shows continue.
		if(PlayerPrefs.GetString ("NivelActual") == "P1N1")
		{
			BT_START.SetActive(true);
			BT_STARTB.SetActive(false);
			BT_CONTINUAR.SetActive(false);
		}
		else
		{
			BT_START.SetActive(false);
			BT_STARTB.SetActive(true);
			BT_CONTINUAR.SetActive(true);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
