using UnityEngine;

public class CajitasScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coli){


		// Contacts in the first 0.3 s are silent; volume is impact speed divided by 4.
		if (Time.time > 0.3f)
			GetComponent<PlaySFXPropio> ().PLAYmeVol (coli.relativeVelocity.magnitude / 4f);

	}









}
