using UnityEngine;




public class LucesSigoPlato : MonoBehaviour {



	GameObject Cam;

	// Use this for initialization

	void Start () {

		Cam = GameObject.Find("Main Camera");

	}

	
	// Update is called once per frame

	void Update () {
		if (Cam) 
		{

			// Z is forced to 0 so the lights follow the camera in the plane without taking its
			// depth.
			this.transform.position = new Vector3 (Cam.transform.position.x, Cam.transform.position.y, 0);
		
		}

	}

}
