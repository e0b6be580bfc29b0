using UnityEngine;

/// <summary>
/// playSFX is private and can only be reached by name, for example through an animation event.
/// </summary>
public class PlaySound : MonoBehaviour {

	public AudioClip MiSFX;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void playSFX() {
		// Depends on ScriptSFX.SFX being set, which happens only in that component's Start.
		ScriptSFX.SFX.PLAY(MiSFX);
	}
}
