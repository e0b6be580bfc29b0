using UnityEngine;

/// <summary>
/// Forwards play and stop to the first PlaySFXPropio in its children.
/// </summary>
public class SonidoCompuerta : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PLAYme()
    {
		Debug.Log ("PLAY1");
        GetComponentInChildren<PlaySFXPropio>().PLAYme();
    }

    public void STOPMe()
    {
        GetComponentInChildren<PlaySFXPropio>().STOPMe();
    }
}
