using UnityEngine;




public class HumoSeVa : MonoBehaviour {

	float nacimiento;

	// Use this for initialization

	void Start () {

		nacimiento = Time.time;

	}

	
	// Update is called once per frame

	void Update () {

		// Each smoke puff lives 0.4 seconds after it starts.
		if (Time.time > nacimiento + 0.4f)

		{

			Destroy(this.gameObject);

		}

	}

}
