/*
 * Gives an explosion piece a random sprite and launches its parent's Rigidbody2D left or right,
 * upward and spinning.
 */
using UnityEngine;

using UnityEngine.UI;


public class PiezasExplo : MonoBehaviour {




	public Sprite[] Piezas;


	Rigidbody2D RB;



	int numPieza;



	public bool joda;



	// Use this for initialization

	void Start () {

		elijoParte ();



	}



	// Update is called once per frame

	void Update () {

		

	}



	void elijoParte(){



		if (joda) 
		{
			
			// Random.Range with ints excludes the maximum, so this picks 12 to 20 and the other
			// branch 0 to 10.
			numPieza = Random.Range (12, 21);
		}
		else
		{
			numPieza = Random.Range (0, 11);
		}



		GetComponent<SpriteRenderer> ().sprite = Piezas [numPieza];



		RB = transform.parent.GetComponent<Rigidbody2D> ();



		int sentido = Random.Range (0, 10);

		if (sentido > 5) {

			sentido = 1;

		} 
		else 
		{

			sentido = -1;

		}



		float alanteAtras = Random.Range (4, 8)*sentido;



		RB.velocity = new Vector2 (alanteAtras, Random.Range (3, 8));

		RB.angularVelocity = 500;

	}



}
