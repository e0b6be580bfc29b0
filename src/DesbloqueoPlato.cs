using UnityEngine;

public class DesbloqueoPlato : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// "Pilotos" stores one character per vehicle; index NumPlato is set to 't', and the string
	/// must be longer than NumPlato for Remove to succeed.
	/// </summary>
	public void DesbloqueoPLATOnum(int NumPlato){
		string pilotos;
		pilotos=PlayerPrefs.GetString("Pilotos");
		pilotos = pilotos.Remove(NumPlato,1);
		pilotos = pilotos.Insert(NumPlato, "t"); 
		PlayerPrefs.SetString("Pilotos",pilotos);
		// Records which vehicle was unlocked and flags that the new-vehicle notice is pending.
		PlayerPrefs.SetInt("NuevoPortrait",NumPlato);
		PlayerPrefs.SetInt("NUEVO_PLATO",1);
	}

}
