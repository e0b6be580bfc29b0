/*
 * Provides a parameterless Destroy method that removes this whole game object.
 */
using UnityEngine;




public class FuegoLava : MonoBehaviour {





	void Start () {

		

	}



	void Update () {

		

	}



	void Destroy(){

		Destroy (this.gameObject);

	}

}
