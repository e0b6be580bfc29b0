/*
 * Plays one of four inspector-set clips through a single 3D AudioSource added in Start, gated by
 * the SonidosHabilitados component on the _SFX object. Each PLAY method loads its clip into the
 * source, varies the pitch slightly and fires the clip as a one-shot.
 */
using UnityEngine;

public class PlaySFXsPropios : MonoBehaviour {
	
	private AudioSource audio0;
	public AudioClip MiSFX0;
	public AudioClip MiSFX1;
	public AudioClip MiSFX2;
	public AudioClip MiSFX3;
	private SonidosHabilitados SFX_script;
	
	// Use this for initialization
	void Start () {
		audio0 = AddAudio();
		if (GameObject.Find ("_SFX") != null) {
			SFX_script = GameObject.Find ("_SFX").GetComponent<SonidosHabilitados>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public AudioSource AddAudio()
	{
		AudioSource nuevoAudio = gameObject.AddComponent<AudioSource>();
		nuevoAudio.loop = false;
		nuevoAudio.playOnAwake = false;
		nuevoAudio.volume = 1;
		nuevoAudio.spatialBlend = 1.0f;
		nuevoAudio.maxDistance = 20;
		return nuevoAudio;
	}
	
	/// <summary>
	/// SFX_script is set only when _SFX exists at Start, so these methods need that object in the
	/// scene.
	/// </summary>
	public void PLAY0() {
		if (SFX_script.Habilitado) {
		audio0.clip = MiSFX0;
		// Pitch is re-randomised within ±1% before each shot, and volume is drawn from 0.8 to 1.0.
		audio0.pitch = Random.Range (0.99f, 1.01f);
		audio0.PlayOneShot (audio0.clip, Random.Range (0.8f, 1.0f));
		}
	}
	public void PLAY1() {
		if (SFX_script.Habilitado) {
			audio0.clip = MiSFX1;
			audio0.pitch = Random.Range (0.99f, 1.01f);
			audio0.PlayOneShot (audio0.clip, Random.Range (0.8f, 1.0f));
		}
	}
	public void PLAY2() {
		if (SFX_script.Habilitado) {
			audio0.clip = MiSFX2;
			audio0.pitch = Random.Range (0.99f, 1.01f);
			audio0.PlayOneShot (audio0.clip, Random.Range (0.8f, 1.0f));
		}
	}
	public void PLAY3() {
		if (SFX_script.Habilitado) {
			audio0.clip = MiSFX3;
			audio0.pitch = Random.Range (0.99f, 1.01f);
			audio0.PlayOneShot (audio0.clip, Random.Range (0.8f, 1.0f));
		}
	}
}
