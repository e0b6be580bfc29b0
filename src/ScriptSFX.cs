/*
 * Serves as the scene-wide sound player, reached through the static SFX field. It rotates one-shot
 * clips over five added AudioSources, plays button clicks on its own AudioSource and loops an
 * ambient clip chosen for each scene. Every playback checks the SonidosHabilitados component on
 * the same object. SFX and the sources exist only after Start has run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScriptSFX : MonoBehaviour {

	public static ScriptSFX SFX;
	private AudioSource audioBtn;
	private AudioSource audio0;
	private AudioSource audio1;
	private AudioSource audio2;
	private AudioSource audio3;
	private AudioSource audio4;
	private AudioSource audioAmbient;
	private AudioSource[] Audios;
	private int Actual;
	public AudioClip BTclick1;
	public AudioClip BTclick2;
	public AudioClip Ambiente1;
	public AudioClip Ambiente2;
	public AudioClip Ambiente3;
	private SonidosHabilitados SFX_script;

	// Use this for initialization
	void Start () {
		SFX = this;
		SFX_script = GetComponent<SonidosHabilitados> ();

		audioBtn = GetComponent<AudioSource> ();
		audio0 = AddAudio();
		audio1 = AddAudio();
		audio2 = AddAudio();
		audio3 = AddAudio();
		audio4 = AddAudio();
		audioAmbient = AddAudio();
		audioAmbient.loop = true;
		Audios = new AudioSource[5];
		Audios[0] = audio0;
		Audios[1] = audio1;
		Audios[2] = audio2;
		Audios[3] = audio3;
		Audios[4] = audio4;

		Actual = 0;
	}

	public AudioSource AddAudio()
	{
		AudioSource nuevoAudio = gameObject.AddComponent<AudioSource>();
		nuevoAudio.loop = false;
		nuevoAudio.playOnAwake = false;
		nuevoAudio.volume = 1;
		nuevoAudio.spatialBlend = 0.5f;
		return nuevoAudio;
	}

	// Update is called once per frame
	void Update () {
	}

	void OnLevelWasLoaded(int level)
    {
        string SceneActual = SceneManager.GetActiveScene().name;

        if (audioAmbient != null) {
			// Only scene names of 4 or 5 characters get ambience, chosen by the second character;
			// other lengths stop it. A name such as "a2bc" picks Ambiente2, and an unmatched
			// character clears the clip.
			if (SceneActual.Length != 4 && SceneActual.Length != 5) {
				if(audioAmbient.isPlaying) {
					audioAmbient.Stop();
				}
			} else {
				if (SceneActual [1] == '1') {
					ChkAmb (Ambiente1);
				} else if (SceneActual [1] == '2') {
					ChkAmb (Ambiente2);
				} else if (SceneActual [1] == '3') {
					ChkAmb (Ambiente3);
				} else {
					audioAmbient.clip = null;
				}
			}
		}
	}

	private void ChkAmb(AudioClip Amb) {
		if (SFX_script.Habilitado) {
			// Restarts the source only when the clip changes, so the ambience carries on across
			// scenes that share a clip.
			if (audioAmbient.clip != Amb) {
				audioAmbient.Stop ();
				audioAmbient.clip = Amb;
				audioAmbient.Play ();
			}
		} else {
			audioAmbient.Stop ();
		}
	}

	public void PLAY (AudioClip clip){
		if (SFX_script.Habilitado) {
			// Actual cycles 0 to 4, so up to five clips can overlap in the pool; the volume is
			// random from 0.5 to 1.
			Audios [Actual].PlayOneShot (clip, Random.Range (0.5f, 1f));
			Actual++;
			if (Actual > Audios.Length - 1) {
				Actual = 0;
			}
		}
	}

	public void BtnSFX() {
		if (SFX_script.Habilitado) {
			audioBtn.PlayOneShot(BTclick1);
		}
	}

	public void Btn2SFX() {
		if (SFX_script.Habilitado) {
			audioBtn.PlayOneShot(BTclick2);
		}
	}
}
