/*
 * Shows the space background for the current planet and cycles it on request. Each switch also
 * updates PlanetaActual in the shared Variables object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ElijoEspacioEstrellado : MonoBehaviour {

	Image Fondo;
	Image Nubes;
	int Indice;
	string IndiceStr;
	int TotalPlanetas;
	
	Variables Variables;
	void Start () {
		Fondo=transform.FindChild("Fondo").GetComponent<Image>();
		Nubes=transform.FindChild("Nubes").GetComponent<Image>();
		// Without _VARIABLES, the index and the total both stay 0, so the Space00 art is used.
		if(GameObject.Find ("_VARIABLES") != null) {
			Variables = GameObject.Find ("_VARIABLES").GetComponent<Variables>();
			Indice=Variables.PlanetaActual;
			TotalPlanetas=Variables.TotalPlanetas;
		}
		//Permitir que sean mas de 9
		if(Indice<10){
			// The index is padded to two digits: planet 3 loads Space03_fondo, while planet 12
			// loads Space12_fondo.
			IndiceStr="0"+Indice;
		}else{
			IndiceStr=string.Empty+Indice;
		}

		Fondo.overrideSprite=Resources.Load("Space"+IndiceStr+"_fondo",typeof(Sprite)) as Sprite;
		if(Resources.Load("Space"+IndiceStr+"estrellas",typeof(Sprite))){

		}
		// A planet without its own cloud sprite falls back to Space00_nubes.
		if(Resources.Load("Space"+IndiceStr+"_nubes",typeof(Sprite))){
			Nubes.overrideSprite=Resources.Load("Space"+IndiceStr+"_nubes",typeof(Sprite)) as Sprite;
		}else{
			Nubes.overrideSprite=Resources.Load("Space00_nubes",typeof(Sprite)) as Sprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Advances and wraps past the total, so with 3 planets index 3 goes to 1. The new index is
	/// written to PlanetaActual so other scenes see the choice.
	/// </summary>
	public void SwitchEspacio(){
		Indice++;
		if(Indice==TotalPlanetas+1){
			Indice=1;
		}
		if(Variables != null) {
			Variables.PlanetaActual=Indice;
		}
		Debug.Log (Indice);
		//Permitir que sean mas de 9
		if(Indice<10){
			IndiceStr="0"+Indice;
		}else{
			IndiceStr=string.Empty+Indice;
		}
		Fondo.overrideSprite=Resources.Load("Space"+IndiceStr+"_fondo",typeof(Sprite)) as Sprite;
		if(Resources.Load("Space"+IndiceStr+"estrellas",typeof(Sprite))){
		}
		if(Resources.Load("Space"+IndiceStr+"_nubes",typeof(Sprite))){
			Nubes.overrideSprite=Resources.Load("Space"+IndiceStr+"_nubes",typeof(Sprite)) as Sprite;
		}else{
			Nubes.overrideSprite=Resources.Load("Space00_nubes",typeof(Sprite)) as Sprite;
		}
	}
}
