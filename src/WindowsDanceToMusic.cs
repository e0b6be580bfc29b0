using UnityEngine;
using System.Collections;

/// <summary>
/// Flashes this mesh's shared material in time with the _MUSIC source, so every object using that
/// material changes colour.
/// </summary>
public class WindowsDanceToMusic : MonoBehaviour {

	private AudioSource MusicaSource;
	private float miSize;
	private int k;
	private int m;
	private float nSample;
	private Color myColor;
	
	// Use this for initialization
	void Start () {
		k = 0;
		MusicaSource = GameObject.Find("_MUSIC").GetComponent<AudioSource>();
		// The beat grid is 0.75 s per beat with half-beat steps; step m fires at sample 0.375 * m
		// * frequency.
		StartCoroutine("BEATS",0.75f);
	}
	
	// Update is called once per frame
	void Update () {

		if(MusicaSource.isPlaying) {

			// m == -1 marks that the music stopped; a new BEATS coroutine replaces the old one and
			// the step count resets to 0.
			if(m == -1) {
				StopCoroutine("BEATS");
				StartCoroutine("BEATS",0.75f);
				m = 0;
			}

			// Eases each channel toward 0.2 by 5% per frame between flashes.
			myColor = new Color(Mathf.Lerp(myColor[0],0.2f,0.05f),Mathf.Lerp(myColor[1],0.2f,0.05f),Mathf.Lerp(myColor[2],0.2f,0.05f));

			GetComponent<MeshRenderer>().sharedMaterial.color = myColor;

		} else {
			GetComponent<MeshRenderer>().sharedMaterial.color = new Color(1.0f,1.0f,1.0f);
			m = -1;
		}
	}

	IEnumerator BEATS(float dif) {

		while(k >= 0) {
			
			nSample = dif * 0.5f * m * MusicaSource.clip.frequency;
			
			while (MusicaSource.timeSamples < nSample) {
				yield return null; //wait until next frame, then continue execution from here (loop continues)
			}
			
			// now the music is playing at sample
			
			Accion(m);
			
			m++;
			k++;
		}
	}

	void Accion(int paso) {
		if (paso % 2 == 0) {

			bool siguienteEnUno = (Random.value > 0.5f);
			float valorCanal = Random.value;
			int canal = Random.Range(0,3);

			myColor[canal] = valorCanal;
			// Sets one channel to a random value, another to 1 and the third to 0, producing a
			// saturated colour.
			myColor[(canal + (siguienteEnUno ? 1 : 2)) % 3] = 1.0f;
			myColor[(canal + (siguienteEnUno ? 2 : 1)) % 3] = 0.0f; 
		} else {
			myColor = new Color(1.0f,1.0f,1.0f);
		}
	}
}
