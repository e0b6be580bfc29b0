using UnityEngine;





using UnityEngine.UI; 



public class FUEL : MonoBehaviour {



	[HideInInspector]	public float FuelMax;

	public GameObject miBarra;



	[HideInInspector]	public bool cargando;

	public float FuelCarga;



	// Use this for initialization

	void Start () {

		FuelMax = FuelCarga;

		cargando = false;

	}

	
	// Update is called once per frame

	void Update () {

		if (FuelCarga < FuelMax && !cargando) {

		}

		if (cargando) {

			cargo ();	

		}

		// The bar's height is FuelCarga as a fraction of 100, so a FuelCarga of 50 gives a scale
		// of 0.5.
		miBarra.transform.localScale = new Vector2(1, FuelCarga/100);



	}

	void cargo(){

		// Drains per frame, not per second, so the rate depends on frame rate.
		FuelCarga -= 0.1f; //Basico pra que no gaste muxo. Ahora mucho...

	}

}
