/*
 * Squashes a rubber bumper horizontally on impact, with harder hits shrinking it more, and eases
 * its scale and collider radius back to full size after contact ends.
 */
using UnityEngine;




public class GomaRebotador : MonoBehaviour {



	float SizeActual;

	float SizeFinal;

	float SizeFinalFinal;



	CircleCollider2D CirculinColi;

	float SizeIni;



	// Use this for initialization

	void Start () {

		SizeFinal = 1;

		SizeFinalFinal = SizeFinal;



		CirculinColi = GetComponent<CircleCollider2D>();



		SizeIni = CirculinColi.radius;



	}



	// Update is called once per frame

	void Update () {

		SizeFinal = Mathf.Lerp (SizeFinal, SizeFinalFinal, 0.2f);



		SizeActual = Mathf.Lerp (transform.localScale.x, SizeFinal, 0.1f); 

		

		transform.localScale = new Vector2 (SizeActual, 1);

		CirculinColi.radius = SizeIni * SizeActual; 

	}



	void OnCollisionEnter2D(Collision2D coli){

		AchicoGoma(coli.relativeVelocity.magnitude);



	}





	void OnCollisionExit2D(Collision2D coli){



		SizeFinalFinal = 1;



	}





	void AchicoGoma(float fuerza){

		float maxSize = 1;



		// A hit at speed 3 gives 1/(3*3+1) = 0.1, and any speed above about 6.33 is clamped to
		// 1/20.
		SizeFinal = maxSize / Mathf.Clamp(fuerza*3+1, 0.9f, 20);



		SizeFinalFinal = SizeFinal;



	}





}
