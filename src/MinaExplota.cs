/*
 * Runs a mine's countdown and explosion. Counter starts the countdown by turning TiempoExplosion
 * from a duration into an absolute time. Update then shows the remaining seconds and, while
 * ControlNiveles.CtrlNvl.pausa is set, pushes the deadline forward. ExplotoMina spawns the blast,
 * shakes the camera, plays a sound and destroys the mine 0.2 s later, and touching mines chain
 * their explosions.
 */
using UnityEngine;

using System.Collections;



using UnityEngine.UI;



public class MinaExplota : MonoBehaviour {



	public float TiempoExplosion;

	public GameObject MinaExplosion;



	[HideInInspector]	public bool exploto;

	[HideInInspector]	public bool counter;

	[HideInInspector]	public bool explotada;

	// Use this for initialization

	void Start () {

		GetComponentInChildren<Text>().text = "" + TiempoExplosion;
	}

	
	// Update is called once per frame

	void Update () {

		if (!exploto) 
		{
			if (counter)
			{
				if (ControlNiveles.CtrlNvl.pausa) {
					// Adding each paused frame's time keeps the remaining seconds unchanged across
					// a pause.
					TiempoExplosion += Time.deltaTime;
				}
				else
				{
					GetComponentInChildren<Text>().text = "" + Mathf.Ceil(TiempoExplosion - Time.time);
					GetComponentInChildren<Text>().color = Color.yellow;

					if (Time.time >= TiempoExplosion && !explotada)
					{
						ExplotoMina();
					}
				}
			}
		}
	}



	public void Counter(){
		
		if (!counter) 
		{
			counter = true;
			// A 5 s fuse started at Time.time 10 ends at 15, and the guard stops a second call
			// from shifting it.
			TiempoExplosion = Time.time + TiempoExplosion;
		}

	}



	IEnumerator DestruyoMina(){
		yield return new WaitForSeconds (0.2f);
		Destroy(this.gameObject);
	}

	public void ExplotoMina(){

		Camera.main.GetComponent<camScript>().Tiemblo += 0.3f;
				
		Instantiate(MinaExplosion,this.transform.position, this.transform.rotation);
		
		exploto = true;

		explotada = true;

		GetComponent<PlaySFXPropio> ().PLAYme ();

		StartCoroutine ("DestruyoMina");


	}



	void OnTriggerStay2D(Collider2D colli){
		
		if (counter) 
		{
			
			if(colli.tag == "MINATOPA" || colli.tag == "MINA")//si me toca de nuevo
			{
				if(colli.GetComponent<MinaExplota>().exploto &&  !explotada)
				{				
					ExplotoMina();
				}
			}
		}

		return;
		
	}


	void OnCollisionEnter2D(Collision2D colli)
	{
		if (this.gameObject.tag == "MINATOPA") 
		{			
			if(colli.gameObject.tag == "MINA" && !explotada)//si me toca de nuevo
			{
				ExplotoMina ();
			}
			else if(colli.gameObject.tag == "MINATOPA")
			{
				Counter ();
			}
		}
		else if (this.gameObject.tag == "MINA" && !explotada) 
		{
			ExplotoMina ();
		}
	}
}
