/*
 * Gives its GameObject one AudioSource for a single inspector-set clip and plays it when the _SFX
 * object's SonidosHabilitados allows, either on load or when called. AddAudio, which Start calls,
 * must run before PLAYme, PLAYmeVol or STOPMe use audio0.
 */
using UnityEngine;

public class PlaySFXPropio : MonoBehaviour {

	public bool Sound3D = true;
	[HideInInspector]
	public AudioSource audio0;
	public AudioClip MiSFX;
	public bool loop;
	public bool PlayOnLoad;
	private SonidosHabilitados SFX_script;

	// Use this for initialization
	void Start () {
		audio0 = AddAudio();
		// With no _SFX object SFX_script stays null and the sounds play with no setting to follow.
		if (GameObject.Find ("_SFX") != null) {
			SFX_script = GameObject.Find ("_SFX").GetComponent<SonidosHabilitados>();
		}
		if (PlayOnLoad) {
			PLAYme();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Sound3D picks fully positional (1) or flat (0) blending; maxDistance 20 sets where 3D
	/// attenuation ends.
	/// </summary>
	public AudioSource AddAudio()
	{
		AudioSource nuevoAudio = gameObject.AddComponent<AudioSource>();
			nuevoAudio.clip = MiSFX;
			nuevoAudio.loop = loop;
			nuevoAudio.playOnAwake = false;
			nuevoAudio.volume = 1;
			if (Sound3D) {
				nuevoAudio.spatialBlend = 1.0f;
			} else {
				nuevoAudio.spatialBlend = 0.0f;
			}
		nuevoAudio.maxDistance = 20;
		return nuevoAudio;
	}

	public void PLAYme() {
		if (SFX_script == null || SFX_script.Habilitado) {
			// Pitch varies by about ±1% on each play; one-shot volume is drawn from 0.8 to 1.0,
			// while looped clips play at the source volume of 1.
			audio0.pitch = Random.Range (0.99f, 1.01f);
			if (!loop) {
				audio0.PlayOneShot (audio0.clip, Random.Range (0.8f, 1.0f));
			} else {
				audio0.Play();
			}
		}
	}
	public void PLAYmeVol(float vol) {
		if (SFX_script == null || SFX_script.Habilitado) {
			audio0.pitch = Random.Range (0.99f, 1.01f);
			if (!loop) {
				audio0.PlayOneShot (audio0.clip, vol);
			} else {
				audio0.Play();
			}
		}
	}
	public void STOPMe() {
		audio0.Stop();
	}

}
