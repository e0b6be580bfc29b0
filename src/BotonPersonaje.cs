using UnityEngine;

public class BotonPersonaje : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The character button only shows after a player name has been saved.
        if(PlayerPrefs.HasKey("PlayerName"))
        {
            gameObject.SetActive(true);
        }else{
            gameObject.SetActive(false);
        }
               
    }

	// Update is called once per frame
	void Update () {
	
	}
}
