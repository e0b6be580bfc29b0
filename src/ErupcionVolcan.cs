/*
 * Any trigger entry activates the volcano, sets the main camera's Tiemblo to 0.3, and zeroes
 * VelocidadSubida on TRAMPA_LAVA if that object exists.
 */
using UnityEngine;

public class ErupcionVolcan : MonoBehaviour {

	public GameObject VOLCAN;

	void Start () {
	}
	
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D trig) {
	
		VOLCAN.SetActive (true);
		Camera.main.GetComponent<camScript>().Tiemblo = 0.3f;

		if (GameObject.Find ("TRAMPA_LAVA") != null)
			GameObject.Find ("TRAMPA_LAVA").GetComponent<TrampaLava> ().VelocidadSubida = 0f;
	
	}
}
