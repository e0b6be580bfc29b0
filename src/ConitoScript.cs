/*
 * A cone with two damage stages. The first Choque call hides the base sprite and shows "estado1",
 * the second swaps to "estado2", and later calls do nothing. Collisions play its sound scaled by
 * impact speed.
 */
using UnityEngine;

public class ConitoScript : MonoBehaviour {

	SpriteRenderer Estado1;
	SpriteRenderer Estado2;

	int Choques;

	void Start () {
		Choques = 0;
		Estado1 = transform.FindChild("estado1").GetComponent<SpriteRenderer>();
		Estado2 = transform.FindChild("estado2").GetComponent<SpriteRenderer>();
		
		Estado1.enabled = false;
		Estado2.enabled = false;



	}
	
	void Update () {
	
	}

	public void Choque(){


		if (Choques == 0) {
			
			Choques++;
			Estado1.enabled = true;
			GetComponent<SpriteRenderer>().enabled = false;
			
		} else if (Choques == 1){
			
			Choques++;
			
			Estado1.enabled = false;
			Estado2.enabled = true;
			
		}


	}




	void OnCollisionEnter2D(Collision2D coli){

		Debug.Log ("CONITO HIT!: " + coli.relativeVelocity.magnitude);

		// Volume is relative speed divided by 4, so an impact at speed 2 plays at 0.5.
		GetComponent<PlaySFXPropio> ().PLAYmeVol (coli.relativeVelocity.magnitude / 4f);

		
	}



}
