/*
 * Shows the current planet and its moon on the start screen and cycles through the planets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ElijoPlanetaInicio : MonoBehaviour {

	Image Planeta;
	Image Lunas;
	int Indice;
	int TotalPlanetas;

	Variables Variables;
	void Start () {
		Planeta=transform.FindChild("PLANETA").GetComponent<Image>();
		Lunas=transform.FindChild("LUNA").GetComponent<Image>();
		// Index 2 is used when _VARIABLES is absent. Otherwise PlanetaActual picks the sprites, so
		// planet 2 loads P2_planeta and P2_luna.
		Indice=2;
		if(GameObject.Find ("_VARIABLES") != null) {
			Variables = GameObject.Find ("_VARIABLES").GetComponent<Variables>();
			Indice=Variables.PlanetaActual;
			TotalPlanetas=Variables.TotalPlanetas;
		}
		Planeta.overrideSprite=Resources.Load("P"+Indice+"_planeta",typeof(Sprite)) as Sprite;
		Lunas.overrideSprite=Resources.Load("P"+Indice+"_luna",typeof(Sprite)) as Sprite;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Wraps past TotalPlanetas back to 1. Unlike the space chooser, it does not write the index
	/// back to Variables.
	/// </summary>
	public void SwitchPlaneta(){
		Indice++;
		if(Indice>TotalPlanetas){
			Indice=1;
		}
		Debug.Log (Indice);
		Planeta.overrideSprite=Resources.Load("P"+Indice+"_planeta",typeof(Sprite)) as Sprite;
		Lunas.overrideSprite=Resources.Load("P"+Indice+"_luna",typeof(Sprite)) as Sprite;
	}
}
