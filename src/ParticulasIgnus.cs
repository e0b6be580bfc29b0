using UnityEngine;




using UnityEngine.SceneManagement;



public class ParticulasIgnus : MonoBehaviour {



	// Use this for initialization

	void Start () {

		// The second character of the scene name picks the level; the particles stay only when it
		// is '3'.
		char nivelAct = SceneManager.GetActiveScene ().name [1];



		if (nivelAct == '3') 
		{
		
		}
		else
		{
			Destroy (gameObject);
		}

	}

	
	// Update is called once per frame

	void Update () {

	}

}
