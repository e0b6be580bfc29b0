/*
 * A rock that fades out and destroys itself some seconds after spawning, and shatters into three
 * smaller clones of itself on a hard hit. On entering lava it spawns fire, slows down and is
 * destroyed one second later. The clones carry this same script.
 */
using UnityEngine;
using System.Collections;

public class DestruyoRocas : MonoBehaviour {

	float VidaRoca;
	public GameObject FuegoLava;
	public GameObject Humito;

	void Start () {

		// The integer overload excludes 6, so the life is 4 or 5 seconds.
		VidaRoca = Random.Range (4,6);
		VidaRoca = Time.time + VidaRoca;
	}
	
	void Update () {

		if (Time.time > VidaRoca)
			gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,Mathf.Lerp(gameObject.GetComponent<SpriteRenderer>().color.a, 0 ,0.2f));

		if (gameObject.GetComponent<SpriteRenderer>().color.a<0.1)
			Destroy(gameObject);
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
	
			// Shattering needs the other body's x scale above 0.9 or an impact speed above 4, and
			// also this rock's own x scale above 0.9.
			if (coll.gameObject.transform.localScale.x > 0.9f || coll.relativeVelocity.magnitude > 4f)
			if (gameObject.transform.localScale.x>0.9f){

				AudioClip sfx = this.GetComponent<MiSonido> ().CLIP;
				GetComponent<AudioSource>().PlayOneShot (sfx);
				
				// This vector runs from the rock's centre to the first contact and is not
				// normalised. Multiplying it by the negative speed sends shards away from the
				// contact.
				Vector2 normal = coll.contacts[0].point - new Vector2(transform.position.x, transform.position.y);
				
				Vector2 positionAA = gameObject.transform.position;
				Vector2 velocidadAA = GetComponent<Rigidbody2D>().velocity;
				Quaternion rotacionAA = gameObject.transform.rotation;
				float angularAA = GetComponent<Rigidbody2D>().angularVelocity;

					for (int n = 0; n < 3; n++) {
						GameObject GO1 = Instantiate(gameObject, new Vector3(positionAA.x + Random.Range(-0.5f,0.5f), positionAA.y + Random.Range(-0.5f,0.5f), 0f), rotacionAA);
						// Shards are a quarter to half this rock's scale. From a scale of 1 they
						// come out at 0.25 to 0.5, below the 0.9 needed to shatter again.
						float escalaAA = Random.Range(gameObject.transform.localScale.x / 4f, gameObject.transform.localScale.x / 2f);
						GO1.transform.localScale = new Vector3(escalaAA, escalaAA, 1f);
						GO1.GetComponent<Rigidbody2D>().mass = GO1.GetComponent<Rigidbody2D>().mass * escalaAA;
						GO1.GetComponent<Rigidbody2D>().velocity = normal * -velocidadAA.magnitude;
						GO1.GetComponent<Rigidbody2D>().angularVelocity = angularAA * Random.Range(-4f, 4f);
						}

					Instantiate (Humito, positionAA, rotacionAA);
					Destroy(gameObject);
				}
		
	}

	void OnTriggerEnter2D (Collider2D other) {
	
		if (other.tag == "LAVA") {

			Rigidbody2D rr = GetComponent<Rigidbody2D>();
			// Fire spawns at the lava parent's height beneath the rock and is parented to it.
			Vector2 PosSuelo = new Vector2(transform.position.x, other.transform.parent.position.y);
			GameObject LavaGO = Instantiate(FuegoLava, PosSuelo, Quaternion.identity);
			LavaGO.transform.SetParent(other.transform.parent);

			rr.velocity = new Vector2(0f, 0f);
			rr.angularVelocity = rr.angularVelocity / 5.0f;
			rr.angularDrag = 1.0f;
			rr.drag = 1.0f;
			// gravityScale equals the height above the lava parent. A rock 2 units up gets 2.
			rr.gravityScale = transform.position.y - other.transform.parent.position.y;

			StartCoroutine ("MatoPiedra");

		}
	
	
	}

	IEnumerator MatoPiedra(){

		yield return new WaitForSeconds(1f);
		Destroy(gameObject);

	}

}
