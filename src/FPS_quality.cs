/*
 * After two seconds, samples the smoothed frame rate once; below 40 fps it swaps the first child
 * out for this object's sprite, which stays hidden until then.
 */
using UnityEngine;

using UnityEngine.UI;



public class FPS_quality : MonoBehaviour {



	bool efectos;

	SpriteRenderer SpriteBasico;



	// Use this for initialization

	void Start () {

		SpriteBasico = GetComponent<SpriteRenderer>();

		efectos = true;

		SpriteBasico.enabled = false;

	}



	void Update () {

		if (efectos && Time.time > 2)
		{

			float fps = 1.0f / Time.smoothDeltaTime;

			if(fps < 40)
			{
				Debug.Log("SACO EFECTOS");

				efectos = false;

				SpriteBasico.enabled = true;
				// BORRO EL PARTICULAS EN HIJO 0

				this.transform.GetChild(0).gameObject.SetActive(false);
			}		
			// Either branch, a single sample.
			Destroy(this);

		}

	}

}
