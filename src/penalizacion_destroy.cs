using UnityEngine;

/// <summary>
/// MeDestruyo is private and can only be reached by name, for example through a message or
/// animation event.
/// </summary>
public class penalizacion_destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void MeDestruyo(){
		Destroy (gameObject);
	}
}
