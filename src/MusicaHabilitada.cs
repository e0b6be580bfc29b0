/*
 * Plays or stops a music AudioSource according to the saved Musica preference, and picks its clip
 * for each scene from the parent's Control_MUSIC_FX. Start reads or seeds the preference, Update
 * restarts playback while it is enabled, and OnLevelWasLoaded chooses menu or level music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicaHabilitada : MonoBehaviour {

	public bool Habilitada;
	private AudioSource MiAudioSource;

	// Use this for initialization
	void Start () {
		MiAudioSource = GetComponent<AudioSource> ();
		// A missing key counts as enabled and is saved as "true"; a stored value other than "true"
		// or "false" leaves Habilitada at its inspector value.
		if (PlayerPrefs.HasKey ("Musica")) {
			if(PlayerPrefs.GetString("Musica") == "true") {
				Habilitada = true;
				MiAudioSource.Play();
			} else if(PlayerPrefs.GetString("Musica") == "false") {
				Habilitada = false;
			}
		} else {
			Habilitada = true;
			PlayerPrefs.SetString("Musica","true");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Restarts silent music while enabled, unless a PLATO object exists whose PlatoScript
		// reports muriendo.
		if (Habilitada && !GetComponent<AudioSource> ().isPlaying) {
			if (GameObject.Find ("PLATO") == null) {
				MiAudioSource.Play ();
			} else if (!GameObject.Find ("PLATO").GetComponent<PlatoScript> ().muriendo) {
				MiAudioSource.Play ();
			}
		}
		if (!Habilitada) {
			GetComponent<AudioSource>().Stop();
		}
	}

	void OnLevelWasLoaded(int level)
	{
		MiAudioSource = GetComponent<AudioSource> ();
		MiAudioSource.volume = 0.2f;
		string SceneActual = SceneManager.GetActiveScene().name;
		// Names containing Menu are checked first; any other name is matched on its second
		// character, so a name whose second character is '2' gets MusicaP2.
		if (SceneActual.Contains("Menu"))
		{
			if (MiAudioSource.clip != transform.parent.GetComponent<Control_MUSIC_FX>().MusicaMenu)
			{
				MiAudioSource.clip = transform.parent.GetComponent<Control_MUSIC_FX>().MusicaMenu;
			}
		}else if (SceneActual[1] == '1')
		{
			if (MiAudioSource.clip != transform.parent.GetComponent<Control_MUSIC_FX>().MusicaP1)
			{
				MiAudioSource.clip = transform.parent.GetComponent<Control_MUSIC_FX>().MusicaP1;
			}
		}
		else if (SceneActual[1] == '2')
		{
			if (MiAudioSource.clip != transform.parent.GetComponent<Control_MUSIC_FX>().MusicaP2)
			{
				MiAudioSource.clip = transform.parent.GetComponent<Control_MUSIC_FX>().MusicaP2;
			}
		}
		else if (SceneActual[1] == '3')
		{
			if (MiAudioSource.clip != transform.parent.GetComponent<Control_MUSIC_FX>().MusicaP3)
			{
				MiAudioSource.clip = transform.parent.GetComponent<Control_MUSIC_FX>().MusicaP3;
			}
		}
	}
}
