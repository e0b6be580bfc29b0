/*
 * Samples the smoothed frame rate once after three seconds, disabling this object's Animator below
 * 30 fps.
 */
using UnityEngine;

using UnityEngine.UI;



public class FPS_chk : MonoBehaviour {


	bool efectos;



	// Use this for initialization

	void Start () {

		efectos = true;

	}



	void Update () {

		if (efectos && Time.time > 3)
		{

			float fps = 1.0f / Time.smoothDeltaTime;

			if(fps < 30)
			{
				Debug.Log("SACO EFECTOS");

				efectos = false;

				this.transform.GetComponent<Animator>().enabled = false;

			}		
			// Runs on either branch, so only one sample.
			Destroy(this);

		}

	}

}
