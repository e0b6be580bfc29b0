/*
 * Spins the object about its local z axis by velocidad/100 degrees each frame, so 5 gives 0.05°.
 */
using UnityEngine;

public class RotacionPropia : MonoBehaviour {
	public float velocidad = 5f;

	void Start () {	
	}
	
	void Update () {
        transform.Rotate(Vector3.forward, velocidad / 100);
    }
}
