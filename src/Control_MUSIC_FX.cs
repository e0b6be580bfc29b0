/*
 * Keeps a single music-clip holder alive across scene loads, destroying later copies in Awake.
 * MusicaVictoryPlay, run as a coroutine, waits 0.6 s and sets the child _MUSIC source to the
 * victory clip at volume 0.6, then to its loop clip.
 */
using UnityEngine;
using System.Collections;

public class Control_MUSIC_FX : MonoBehaviour
{
    private static Control_MUSIC_FX _instance;
    public AudioClip MusicaMenu;
    public AudioClip MusicaVictory;
    public AudioClip MusicaVictoryLoop;
    public AudioClip MusicaP1;
    public AudioClip MusicaP2;
    public AudioClip MusicaP3;

    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
    }

    public IEnumerator MusicaVictoryPlay() {
		yield return new WaitForSeconds (.6f);
		AudioSource MiSource = transform.FindChild ("_MUSIC").GetComponent<AudioSource> ();
		MiSource.volume = 0.6f;
		MiSource.clip = MusicaVictory;
		// Polls once per frame until playback is within half a second of the clip's end; a 3 s
		// clip switches when time reaches 2.5 s.
		while (MiSource.time < MusicaVictory.length-.5f)
			yield return null; // waits a frame
		MiSource.clip = MusicaVictoryLoop;
	}
}
