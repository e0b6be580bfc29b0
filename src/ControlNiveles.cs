/*
 * Runs the in-level interface and flow. It caches the animators of the main, pause, popup and
 * new-plato canvases once in Start, then turns button calls into animator triggers, PlayerPrefs
 * writes and scene loads. Other scripts reach it through the static CtrlNvl set in Start. Pausing
 * only sets pausa, and Update sees the change on the next frame and freezes or restores trap
 * animations and blade rotation once. Level navigation reads the world and level from the active
 * scene name, and checkpoints in PlayerPrefs are cleared or kept depending on which reset method
 * runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlNiveles : MonoBehaviour {
	bool DEMO;
	/// <summary>
	/// Points at the instance whose Start ran most recently.
	/// </summary>
	public static ControlNiveles CtrlNvl;

	Variables Variables;


	/// <summary>
	/// This is the requested pause state. Menus and popups set it, and Update applies it by
	/// comparing it with pausaAplicada.
	/// </summary>
	[HideInInspector] public bool pausa;
	bool pausaAplicada;
	Animator[] misAnimators;
	/// <summary>
	/// Holds the speeds saved at pause time, with the same indexes as misAnimators, so resuming can
	/// give each animator back its own speed.
	/// </summary>
	float[] PlayingAnimSpeed;
	/// <summary>
	/// Filled once at the end of Start with every HingeJoint2D in the scene, so hinges spawned
	/// later are not in it.
	/// </summary>
	HingeJoint2D[] misTrampasAspas;
	public GameObject miCanvas;
	public GameObject miCanvasPOPUPS;
	public GameObject miCanvasPAUSE;
	public GameObject miCanvasNEWPLATO;
	private Animator[] Anims;
	private Animator[] AnimsPOPUPS;
	private Animator[] AnimsNEWPLATO;
	private Animator[] AnimsPAUSE;
	private Animator PauseAnim;
	private Animator GUIAnim;
	//References POPUP Congrats
	private Animator CongratsAnim;
	private Animator NewPlanetAnim;
	private Animator CrashAnim;
	private Animator CrashAnimDemo;
	private Animator NewPlatoAnim;
	//FIN References POPUP Congrats
	//References POPUP Escuela Congrats
	private Animator CongratsEscuelaAnim;
	//FIN References POPUP Escuela Congrats
	private Text[] TextosTodos;
	private Text TextoTime;
	private Text TextoPos;
	private Text TextoNivel;
	private Text TextoPlaneta;
	private GameObject Cong_A_GO;
	private GameObject Cong_B_GO;
	private GameObject Cong_C_GO;
	private GameObject Cong_D_GO;
	private GameObject Musica;
	private MusicaHabilitada ScriptBoolMusica;
	private GameObject Sonidos;
	private SonidosHabilitados ScriptBoolSonidos;
	private string NombreEscena;


	// Use this for initialization
	void Start () {
		NombreEscena=SceneManager.GetActiveScene().name;
		CtrlNvl = this;
		DEMO = false;
		// Demo mode comes from the Variables component. It stays false when no _VARIABLES object
		// exists.
		if (GameObject.Find("_VARIABLES") != null && GameObject.Find("_VARIABLES").GetComponent<Variables>().DEMO){
			DEMO = true;
		}
		pausa=false;
		if (GameObject.Find ("_VARIABLES") != null) {
			Variables = GameObject.Find ("_VARIABLES").GetComponent<Variables> ();
		}
		// The canvases are switched on first because GameObject.Find and GetComponentsInChildren
		// with default arguments skip inactive objects. Without this, the Cong_ objects and the
		// animators below would not be found.
		miCanvas.SetActive(true);
		miCanvasPOPUPS.SetActive(true);
		miCanvasPAUSE.SetActive(true);
		miCanvasNEWPLATO.SetActive(true);
		Anims=miCanvas.GetComponentsInChildren<Animator>();
		AnimsPOPUPS=miCanvasPOPUPS.GetComponentsInChildren<Animator>();
		AnimsNEWPLATO=miCanvasNEWPLATO.GetComponentsInChildren<Animator>();
		AnimsPAUSE=miCanvasPAUSE.GetComponentsInChildren<Animator>();
		Cong_A_GO=GameObject.Find("Cong_A");
		Cong_B_GO=GameObject.Find("Cong_B");
		Cong_C_GO=GameObject.Find("Cong_C");
		Cong_D_GO=GameObject.Find("Cong_D");
		// The four rank banners start hidden, and CongratsPopup turns on exactly one of them.
		Cong_A_GO.SetActive(false);
		Cong_B_GO.SetActive(false);
		Cong_C_GO.SetActive(false);
		Cong_D_GO.SetActive(false);

		// Animators are matched by GameObject name. If several share a name the last one found
		// wins, and a name that is not present leaves its field null.
		foreach(Animator MiAnim in Anims){
			if(MiAnim.name=="GUI_container"){
				GUIAnim=MiAnim;
			}
		}


		foreach(Animator MiAnim in AnimsPAUSE){
			if(MiAnim.name=="PauseMenuContainer"){
				PauseAnim=MiAnim;
			}
		}


		//Find Each Animation POPUP
		foreach(Animator MiAnim in AnimsPOPUPS){
			if(MiAnim.name=="PopUpCongrats"){
				CongratsAnim=MiAnim;
			}
			if(MiAnim.name=="PopUpNewPlanet"){
				NewPlanetAnim=MiAnim;
			}
			if(MiAnim.name=="PopUpEscuela"){
				CongratsEscuelaAnim=MiAnim;
			}
			if(MiAnim.name=="PopUpCrash"){
				CrashAnim=MiAnim;
			}
			if(MiAnim.name=="PopUpCrash2"){
				CrashAnimDemo=MiAnim;
			}
		}
		foreach(Animator MiAnim in AnimsNEWPLATO){
			if(MiAnim.name=="PopUpNewPlato"){
				NewPlatoAnim=MiAnim;
			}
		}
		//FIN Find Each Animation

		Musica=GameObject.Find("_MUSIC");
		ScriptBoolMusica=Musica.GetComponent<MusicaHabilitada>();
		Sonidos=GameObject.Find("_SFX");
		ScriptBoolSonidos=Sonidos.GetComponent<SonidosHabilitados>();

		// Once the references are cached, the overlay canvases are hidden again until a popup or
		// the pause menu needs them.
		miCanvasPOPUPS.SetActive(false);
		miCanvasPAUSE.SetActive(false);
		miCanvasNEWPLATO.SetActive(false);
		misTrampasAspas=FindObjectsOfType(typeof(HingeJoint2D)) as HingeJoint2D[];



	}

	// Update is called once per frame
	void Update () {
		// The back button restarts the level and clears the checkpoint. The start button toggles
		// pause.
		if(Input.GetButtonDown("ButtonBack")){
			ReseteoNivel();
		}
		if(Input.GetButtonDown("ButtonStart")){
			PausoJuego();
		}

		// pausaAplicada holds the pause state last applied, so freezing and restoring run once per
		// change, not every frame.
		if(pausa!=pausaAplicada){
			if(pausa==true){
				// Every Animator in the scene is captured with its speed, but only those on
				// objects whose names contain trampa or Rayo are stopped. The rest keep running
				// and are later written back with their own unchanged speed.
				misAnimators=FindObjectsOfType(typeof(Animator)) as Animator[];
				PlayingAnimSpeed=new float[misAnimators.Length];
				for(int x=0;x<misAnimators.Length;x++){
					PlayingAnimSpeed[x]=misAnimators[x].speed;
					if(misAnimators[x].gameObject.name.Contains("trampa") || misAnimators[x].gameObject.name.Contains("Rayo")){
						misAnimators[x].speed=0;
					}
				}
				// Blades are stopped by freezing the Rigidbody2D rotation of each hinge object
				// whose name contains aspas.
				foreach(HingeJoint2D TA in misTrampasAspas){
					if(TA.gameObject.name.Contains("aspas")){
						TA.gameObject.GetComponent<Rigidbody2D>().freezeRotation=true;
					}
				}
			}else{
				//Reanudo la animacion
				for(int x=0;x<misAnimators.Length;x++){
					// An animator destroyed during the pause shows up as null here and is skipped.
					if(misAnimators[x]!=null){
						misAnimators[x].speed=PlayingAnimSpeed[x];
					}
				}
				// Clearing the arrays makes the next pause take a fresh snapshot.
				PlayingAnimSpeed=null;
				misAnimators=null;
				foreach(HingeJoint2D TA in misTrampasAspas){
					Debug.Log ("Hinge!: " + TA.gameObject.name);
					if(TA.gameObject.name.Contains("aspas")){
						TA.gameObject.GetComponent<Rigidbody2D>().freezeRotation=false;
						// Resuming turns the hinge motor on, whatever its state was before the
						// pause.
						TA.useMotor=true;
					}
				}
			}
			pausaAplicada=pausa;
		}
	}
	/// <summary>
	/// Restarts the scene from its beginning. Zeroing the checkpoint keys makes ELIJO_PLATO spawn
	/// at the default position and reset TiempoCheckpoint.
	/// </summary>
	public void ReseteoNivel(){
		PlayerPrefs.SetFloat("checkpoint_x",0);
		PlayerPrefs.SetFloat("checkpoint_y",0);
		PlayerPrefs.SetFloat("TiempoCheckpoint",0);

		// The loading indicator is optional here, and the scene loads even without it.
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		SceneManager.LoadScene(NombreEscena);
	}
	/// <summary>
	/// Reloads without touching the checkpoint keys. The plato therefore respawns one unit right of
	/// the saved checkpoint, and TiempoCheckpoint grows by 1.
	/// </summary>
	public void ReseteoNivelChkPoint(){
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		SceneManager.LoadScene(NombreEscena);
	}
	public void BT_resetGame(){
		// A checkpoint counts as unset only when both coordinates are exactly 0. In that case the
		// level restarts directly; otherwise the crash popup offers the choice.
		if(PlayerPrefs.GetFloat("checkpoint_x")==0 && PlayerPrefs.GetFloat("checkpoint_y")==0){
			if(GameObject.Find("LOADING")!=null){
				GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
			}
			SceneManager.LoadScene(NombreEscena);
		}else{
			ContinueOrNot();
		}
	}

	public void MusicaOnOff(){
		// The toggle is driven by the stored string, not by the component's current flag. Any
		// value other than true or false, including an unset key, changes nothing.
		switch(PlayerPrefs.GetString("Musica")){
		case"true":
			ScriptBoolMusica.Habilitada=false;
			PlayerPrefs.SetString("Musica","false");
			break;
		case"false":
			ScriptBoolMusica.Habilitada=true;
			PlayerPrefs.SetString("Musica","true");
			break;
		}
	}
	/// <summary>
	/// Uses the same scheme as MusicaOnOff, applied to the Sonidos key and the _SFX component.
	/// </summary>
	public void SonidosOnOff(){
		switch(PlayerPrefs.GetString("Sonidos")){
		case"true":
			ScriptBoolSonidos.Habilitado=false;
			PlayerPrefs.SetString("Sonidos","false");
			break;
		case"false":
			ScriptBoolSonidos.Habilitado=true;
			PlayerPrefs.SetString("Sonidos","true");
			break;
		}
	}
	/// <summary>
	/// Only the stored Vibrar preference flips; nothing in this class reads it.
	/// </summary>
	public void VibracionOnOff(){
		switch(PlayerPrefs.GetString("Vibrar")){
		case "true":
			PlayerPrefs.SetString("Vibrar", "false");
			break;
		case "false":
			PlayerPrefs.SetString("Vibrar", "true");
			break;
		}
	}
	/// <summary>
	/// Toggles on pausa. When unpaused, it shows the pause canvas and slides the GUI out; when
	/// paused, it hides them and slides the GUI back in. The Visible trigger fires in both
	/// directions, and the isInitialized check skips it while the Animator is not yet initialized.
	/// </summary>
	public void PausoJuego(){
		bool pantallaH=true;
		bool pantallaShow=pausa;

		if (pantallaShow == false) {
			miCanvasPAUSE.SetActive(true);
			if(PauseAnim.isInitialized){
				PauseAnim.SetTrigger("Visible");
			}
			GUIAnim.SetTrigger ("Out");
			pausa = true;
		}
		else if(pantallaShow == pantallaH){
			if(PauseAnim.isInitialized){
				PauseAnim.SetTrigger("Visible");
			}
			miCanvasPAUSE.SetActive(false);
			GUIAnim.SetTrigger ("In");
			pausa = false;
		}
	}
	/// <summary>
	/// Performs the same toggle as PausoJuego, without firing the pause menu's Visible trigger.
	/// </summary>
	public void MuestroAyuda(){
		bool pantallaH=true;
		bool pantallaShow=pausa;

		if (pantallaShow == false) {
			miCanvasPAUSE.SetActive(true);
			GUIAnim.SetTrigger ("Out");
			pausa = true;
		}
		else if(pantallaShow == pantallaH){
			GUIAnim.SetTrigger ("In");
			pausa = false;
			miCanvasPAUSE.SetActive(false);
		}
	}
	/// <summary>
	/// Unlike the other loaders, this one needs a LOADING object to exist.
	/// </summary>
	public void CargarNivel(string MiNivel){
		GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		SceneManager.LoadScene(MiNivel);
	}
	/// <summary>
	/// Fills the school-mode popup, looking up its text fields by name on each call. Position 11
	/// shows only the time and leaves the position text as it was. Other positions get an English
	/// suffix: 2 gives 2nd PLACE and 12 gives 12th PLACE.
	/// </summary>
	public void CongratsEscuela(string MiTiempo,int Pos){
		miCanvasPOPUPS.SetActive(true);
		GUIAnim.SetTrigger ("Out");
		TextosTodos=CongratsEscuelaAnim.GetComponentsInChildren<Text>();
		foreach(Text MiTexto in TextosTodos){
			if(MiTexto.name=="TxtYourTime"){
				TextoTime=MiTexto;
			}
			if(MiTexto.name=="TxtPosition"){
				TextoPos=MiTexto;
			}
			if(MiTexto.name=="TxtCongrats"){

			}
			if(MiTexto.name=="TxtNivel"){
				TextoNivel=MiTexto;
			}
		}
		// The level label comes from the NivelActual string in PlayerPrefs.
		TextoNivel.text="Level "+PlayerPrefs.GetString("NivelActual")+" CLEARED!";
		CongratsEscuelaAnim.SetTrigger ("FadeIn");
		if(Pos!=11){
			TextoTime.text=MiTiempo;
			TextoPos.text=Pos.ToString();
			switch(Pos){
			case 1:
				TextoPos.text+="st";
				break;
			case 2:
				TextoPos.text+="nd";
				break;
			case 3:
				TextoPos.text+="rd";
				break;
			default:
				TextoPos.text+="th";
				break;
			}
			TextoPos.text+=" PLACE";
		}else{
			TextoTime.text=MiTiempo;
		}
	}
	/// <summary>
	/// Picks one banner by finishing position: below 4 shows A, 4 to 6 shows B, 7 to 10 shows C,
	/// and 11 or more shows D.
	/// </summary>
	public void CongratsPopup(string MiTiempo,int Pos){
		miCanvasPOPUPS.SetActive(true);
		GUIAnim.SetTrigger ("Out");
		if(Pos<4){
			Cong_A_GO.SetActive(true);
		}else if(Pos > 6){
			if(Pos<11){
				Cong_C_GO.SetActive(true);
			}else{
				Cong_D_GO.SetActive(true);
			}
		}else{
			Cong_B_GO.SetActive(true);
		}
		TextosTodos=CongratsAnim.GetComponentsInChildren<Text>();
		foreach(Text MiTexto in TextosTodos){
			if(MiTexto.name=="TxtYourTime"){
				TextoTime=MiTexto;
			}
			if(MiTexto.name=="TxtPosition"){
				TextoPos=MiTexto;
			}
			if(MiTexto.name=="TxtCongrats"){

			}
			if(MiTexto.name=="TxtNivel"){
				TextoNivel=MiTexto;
			}
		}
		CongratsAnim.SetTrigger ("FadeIn");
		// Positions below 11 get a suffix and a Currency credit: 300, 200 and 100 for places 1 to
		// 3, and 10 otherwise. For example, Pos 5 shows 5th PLACE and credits 10. Position 11 or
		// more shows Not seeded and credits nothing.
		if(Pos<11){
			TextoTime.text=MiTiempo;
			TextoPos.text=Pos.ToString();
			switch(Pos){
			case 1:
				TextoPos.text+="st";
				Currency.Curr.SpaceCredit(300);
				break;
			case 2:
				TextoPos.text+="nd";
				Currency.Curr.SpaceCredit(200);
				break;
			case 3:
				TextoPos.text+="rd";
				Currency.Curr.SpaceCredit(100);
				break;
			default:
				TextoPos.text+="th";
				Currency.Curr.SpaceCredit(10);
				break;
			}
			TextoPos.text+=" PLACE";
		}else{
			TextoTime.text=MiTiempo;
			TextoPos.text="Not seeded";

		}
	}
	/// <summary>
	/// Planeta picks both the sprite path and the name key: Planeta 2 loads PLANETAS/02 and reads
	/// planeta2 from PlayerPrefs. The popup itself fades in later, from ExplotoBloqueo.
	/// </summary>
	public void NewPlanetPopup(int Planeta){
		GUIAnim.SetTrigger ("Out");
		miCanvasPOPUPS.SetActive(true);
		Text[] TextosTodos=NewPlanetAnim.GetComponentsInChildren<Text>();
		foreach(Text MiTexto in TextosTodos){
			Debug.Log ("MiTexto.name: "+MiTexto.name);
			if(MiTexto.name=="TxtPlaneta"){
				TextoPlaneta=MiTexto;
			}
		}
		Image[] ImgTodos=NewPlanetAnim.GetComponentsInChildren<Image>();
		foreach(Image MiImage in ImgTodos){
			if(MiImage.name=="Planeta"){
				Debug.Log("PLANETAS/0"+Planeta);
				MiImage.sprite=Resources.Load<Sprite>("PLANETAS/0"+Planeta);
			}
		}
		TextoPlaneta.text=PlayerPrefs.GetString("planeta"+Planeta);

		StartCoroutine(ExplotoBloqueo());
	}
	/// <summary>
	/// Setting pausa makes Update freeze traps and blades on the next frame while the new-plato
	/// popup is shown.
	/// </summary>
	public void MuestroPlatoNuevo(){
		GUIAnim.SetTrigger ("Out");
		pausa=true;
		miCanvasNEWPLATO.SetActive(true);
		NewPlatoAnim.SetTrigger("FadeIn");
	}
	/// <summary>
	/// Two seconds after the call the popup fades in, and one second after that DesarmoBloqueo is
	/// set. WaitForSeconds counts scaled time.
	/// </summary>
	IEnumerator ExplotoBloqueo(){
		print ("ExplotoBloqueo: "+Time.time);
		yield return new WaitForSeconds(2);
		NewPlanetAnim.SetTrigger("FadeIn");
		yield return new WaitForSeconds(1);
		NewPlanetAnim.SetBool("DesarmoBloqueo",true);
	}
	public void CierroNewPlanet(){
		NewPlanetAnim.gameObject.SetActive(false);
	}
	/// <summary>
	/// Reads the world and level from fixed character positions in the scene name, so it needs at
	/// least four characters. P1N5 gives world 1 and level 5. A fifth character is appended, so
	/// P2N12 gives level 12.
	/// </summary>
	public void NextLEVEL(){
		PlayerPrefs.SetFloat("checkpoint_x",0);
		PlayerPrefs.SetFloat("checkpoint_y",0);
		string Mundo=string.Empty+NombreEscena[1];
		string NivelString=string.Empty+NombreEscena[3];
		if(NombreEscena.Length>4){
			NivelString+=NombreEscena[4];
		}
		int NivelSiguiente=int.Parse(NivelString) +1;
		// In the full game, reaching level 16 ends a world. P2N15 loads MenuP3 and P3N15 loads
		// FINAL, while P1N7 loads P1N8 and sets PlanetaActual to 1.
		if(Mundo!="0"){
			//No soy mundo Demo
			if(!DEMO){
				if(NivelSiguiente==16){
					if(Mundo=="3"){
						GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
						SceneManager.LoadScene("FINAL");
					}else{
						Mundo=(int.Parse(Mundo)+1).ToString();
						GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
						SceneManager.LoadScene("MenuP"+Mundo);
					}
				}else{
					GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
					Variables.PlanetaActual=int.Parse(Mundo);
					SceneManager.LoadScene("P"+Mundo+"N"+NivelSiguiente);
				}
			}else{
				// In demo mode only world 1 advances, and its level 6 leads to MenuP2. Other
				// worlds do nothing here.
				Debug.Log ("BOTON SIGUIENTE!!");
				if(Mundo=="1"){
					if(NivelSiguiente==6){
						Mundo=(int.Parse(Mundo)+1).ToString();
						GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
						SceneManager.LoadScene("MenuP"+Mundo);
					}else{
						GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
						Variables.PlanetaActual=int.Parse(Mundo);
						SceneManager.LoadScene("P"+Mundo+"N"+NivelSiguiente);
					}
				}
			}
		}else{
			// World 0 has four levels: P0N4 goes to MenuP1, and the others go to the next P0
			// level.
			if(NivelSiguiente==5){
				Mundo=(int.Parse(Mundo)+1).ToString();
				GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
				SceneManager.LoadScene("MenuP"+Mundo);
			}else{
				GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
				SceneManager.LoadScene("P"+Mundo+"N"+NivelSiguiente);
			}
		}
	}
	public void GUIout(){
		GUIAnim.SetTrigger ("Out");
	}
	/// <summary>
	/// Shows the crash popup and sets pausa so the traps freeze behind it.
	/// </summary>
	public void ContinueOrNot(){
		pausa = true;
		miCanvasPOPUPS.SetActive(true);
		CrashAnim.SetTrigger ("Visible");
	}
	public void ContinueOrNotDemo(){
		pausa = true;
		miCanvasPOPUPS.SetActive(true);
		CrashAnimDemo.SetTrigger ("Visible");
	}
	public void PauseBT(bool estado){
	}
	public void Volver_NivelesP1(){
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		SceneManager.LoadScene("MenuSeleccionNivel_P1");
	}
	public void Volver_NivelesP2(){
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		SceneManager.LoadScene("MenuSeleccionNivel_P2");
	}
	public void Volver_NivelesP3(){
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		SceneManager.LoadScene("MenuSeleccionNivel_P3");
	}
	/// <summary>
	/// A scene name of 4 or 5 characters is treated as a level and returns to its world menu, so
	/// P2N12 returns to MenuP2. Any other scene returns to the name stored under EscenaAnterior.
	/// </summary>
	public void VOLVER_SELECCION_NIVEL(){
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		if(NombreEscena.Length==4 || NombreEscena.Length==5){
			string MenuPlaneta="MenuP"+NombreEscena[1];
			SceneManager.LoadScene(MenuPlaneta);
		}else{
			SceneManager.LoadScene(PlayerPrefs.GetString("EscenaAnterior"));
		}
	}
	public void IR_SELECCION_PLATO(){
		if(GameObject.Find("LOADING")!=null){
			GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
		}
		SceneManager.LoadScene("MenuSeleccionPlato");
	}
}
