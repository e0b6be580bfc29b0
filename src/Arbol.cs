/*
 * Moves the object toward and back from a random point near its start position while a collider
 * named "PLATO" whose muriendo flag is false stays in its trigger. Any child particle system plays
 * during that stay and stops on exit.
 */
using UnityEngine;

public class Arbol : MonoBehaviour {

	Vector2 startPos;
	Vector2 toPos;
	float timeStart;
	public AnimationCurve curve;
	public Vector2 distance;
	public float speed;

	ParticleSystem MiParticula;

	void Start () {
		startPos = transform.position;
		randomToPos ();

		if (GetComponentInChildren<ParticleSystem>() != null)
			MiParticula = GetComponentInChildren<ParticleSystem>();
	}
	
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D trig){

		if (trig.name == "PLATO" && !trig.GetComponent<PlatoScript>().muriendo) {

			if (trig.GetComponent<Rigidbody2D>().velocity.magnitude != 0)
			Wiggler2D(1/trig.GetComponent<Rigidbody2D>().velocity.magnitude);

			if (MiParticula != null){
				MiParticula.Play();
			}
			
		}

	}

	void OnTriggerExit2D(Collider2D trig){
		
		if (trig.name == "PLATO" && MiParticula != null)
				MiParticula.Stop();
	
	}


	void randomToPos(){

		// The target is always offset from the original start position, not from the current
		// position, so drift cannot build up.
		toPos = startPos;
		toPos.x += Random.Range (-1f,1f) * distance.x;
		toPos.y += Random.Range (-1f,1f) * distance.y;
		timeStart = Time.time;

	}

	void Wiggler2D(float periodo){

		// t counts periods since timeStart. At a speed of 2 the period is 0.5, so t reaches 1 half
		// a second after timeStart.
		float t = (Time.time - timeStart)/periodo;// ajustar para la velocidad
		float result = curve.Evaluate (t);

		// Once t passes 1 a new target is drawn and the timer restarts. The first half of t moves
		// out and the second half comes back.
		if (t > 1) {
			randomToPos();
		}
		else
			if (t < .5)
				transform.position = Vector2.Lerp (startPos, toPos, result * 2);
			else
				transform.position = Vector2.Lerp (toPos, startPos, (result - .5f) * 2);

	}

}
