using UnityEngine;

/// <summary>
/// Holds no logic; only the empty Unity hooks are present.
/// </summary>
public class DESBLOQUEO_PILOTO : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
