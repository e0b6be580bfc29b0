using UnityEngine;

public class BtContinuar : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Hidden while progress is still at the first level.
        if (PlayerPrefs.GetString("NivelActual") == "P1N1")
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
