/*
 * Makes the x scale flicker randomly within 0.05 of its starting value, moving halfway to a new
 * random target each frame.
 */
using UnityEngine;

public class PropulsorbrillitoPiso : MonoBehaviour {
    float Xinicial;
    float NuX;

	void Start () {
        Xinicial = transform.localScale.x;
	}
	
	void Update () {
        NuX = Xinicial + Random.Range(-0.05f, 0.05f);
        transform.localScale = new Vector2(Mathf.Lerp(transform.localScale.x, NuX, 0.5f), transform.localScale.y); 
    }
}
