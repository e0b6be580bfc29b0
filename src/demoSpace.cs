using UnityEngine;

/// <summary>
/// Keeps this object only in demo mode; it is also destroyed when _VARIABLES is absent.
/// </summary>
public class demoSpace : MonoBehaviour {

	private bool DEMO;

	// Use this for initialization
	void Start () {
		DEMO = false;
		if (GameObject.Find ("_VARIABLES") != null) {
			if (GameObject.Find ("_VARIABLES").GetComponent<Variables> ().DEMO) {
				DEMO = true;
			}
			
		}
		if (!DEMO) {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
