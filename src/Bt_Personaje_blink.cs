using UnityEngine;

public class Bt_Personaje_blink : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Any nonzero NuevoPortrait starts the blinking animation.
        if (PlayerPrefs.GetInt("NuevoPortrait") != 0)
        {
            GetComponent<Animator>().SetBool("Estado", true);
        }
        else
        {
            GetComponent<Animator>().SetBool("Estado", false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
