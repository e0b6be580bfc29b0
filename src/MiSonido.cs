using UnityEngine;

/// <summary>
/// Holds a clip reference only.
/// </summary>
public class MiSonido : MonoBehaviour {

	public AudioClip CLIP;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
