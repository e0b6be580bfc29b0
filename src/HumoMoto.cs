using UnityEngine;




public class HumoMoto : MonoBehaviour {



	public float TiempoEntreHumos = 1;

	public bool copia = true;



	float TiempoNuevoHumo;

	// Use this for initialization

	void Start () {

		if (!copia)

		{

			// The original stays invisible and only spawns copies.
			TiempoNuevoHumo = TiempoEntreHumos;

			this.gameObject.GetComponent<Animator>().enabled = false;

			this.gameObject.GetComponent<SpriteRenderer>().enabled = false;

		}

		else

		{

			// Copies get an expiry time; the original uses the field as its next spawn time.
			TiempoNuevoHumo = Time.time + TiempoEntreHumos;

			// Copies are cloned from the hidden original, so they turn their own look back on.
			this.gameObject.GetComponent<Animator>().enabled = true;

			this.gameObject.GetComponent<SpriteRenderer>().enabled = true;

		}



	}



	// Update is called once per frame

	void Update () {

		if (!copia)

		{

			if (Time.time >= TiempoNuevoHumo)

			{

				GameObject Hum = Instantiate(this.gameObject, this.transform.position, transform.rotation);

				// Copies must be marked as such or every clone would keep spawning more smoke.
				Hum.GetComponent<HumoMoto>().copia = true;

				TiempoNuevoHumo = Time.time + TiempoEntreHumos;

			}

		}else{

			if (Time.time >= TiempoNuevoHumo)

			{

				Destroy(this.gameObject);

			}



		}

	}

}
