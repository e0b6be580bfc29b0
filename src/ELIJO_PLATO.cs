/*
 * Spawns the player's plato in the level and forwards the control buttons to it. Awake picks the
 * spawn point from the checkpoint saved in PlayerPrefs. Update then creates the plato once and
 * wires it into the camera and the Portrait_y_Fuel display.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ELIJO_PLATO : MonoBehaviour {
	public string numPlato="0";
	GameObject MiPlato;
	[HideInInspector]
	public GameObject NuevoPlato;
	EventTrigger _eventTrigger;	
	public bool overridePlayerPrefs;
	bool PlatoCreado;
	Vector2 positionCheckpoint;
	public bool Checkpoint;
	void Awake(){
		// With no saved checkpoint, or with Checkpoint off, the plato spawns at the default point.
		// Otherwise the penalty shows, TiempoCheckpoint grows by 1, and the plato spawns one unit
		// right of the checkpoint: (12, 3) becomes (13, 3).
		if((PlayerPrefs.GetFloat("checkpoint_x")==0 && PlayerPrefs.GetFloat("checkpoint_y")==0) || !Checkpoint){
			positionCheckpoint=new Vector2(0f,-0.06f);
			PlayerPrefs.SetFloat("TiempoCheckpoint",0f);
		}else{
			GameObject.Find("Penalizacion").GetComponent<Animator>().SetTrigger("Visible");
			PlayerPrefs.SetFloat("TiempoCheckpoint",PlayerPrefs.GetFloat("TiempoCheckpoint")+1);
			positionCheckpoint=new Vector2(PlayerPrefs.GetFloat("checkpoint_x")+1f,PlayerPrefs.GetFloat("checkpoint_y"));

		}
		Application.targetFrameRate = 60;
	}
	// Update is called once per frame
	void Update () {
		
		// Time.time counts from game start, so after the first scene creation happens on the first
		// Update, and PlatoCreado keeps it to once. PlayerPortrait 3 loads PLATOS/PLATO3 unless
		// overridePlayerPrefs keeps the inspector value.
		if(Time.time>0.1 && !PlatoCreado){
			if(!overridePlayerPrefs){
				numPlato=string.Empty+PlayerPrefs.GetInt("PlayerPortrait");
			}
			PlatoCreado=true;
			NuevoPlato=((GameObject) Instantiate(Resources.Load("PLATOS/PLATO"+numPlato),new Vector2(0,-0.06f),Quaternion.identity));
			NuevoPlato.transform.position=positionCheckpoint;
			NuevoPlato.transform.parent=GameObject.Find("_PLATO_TODO").transform;
			NuevoPlato.name="PLATO";
			NuevoPlato.GetComponent<PlatoScript>().enabled=true;
			GameObject.Find("Main Camera").GetComponent<camScript>().plato=NuevoPlato;
			FindObjectOfType<Portrait_y_Fuel>().PlatoScript=NuevoPlato.GetComponent<PlatoScript>();
		}
		
	}
	/// <summary>
	/// These button methods need NuevoPlato, which exists only after Update has created it.
	/// </summary>
	public void FuncionBtIzq(bool izq){
		NuevoPlato.GetComponent<PlatoScript>().FuncionBtIzq(izq);
	}
	public void FuncionBtDer(bool der){
		NuevoPlato.GetComponent<PlatoScript>().FuncionBtDer(der);
	}
	
	public void FrenoEmergencia(){
		NuevoPlato.GetComponent<PlatoScript>().FrenoEmergencia();
	}
}
