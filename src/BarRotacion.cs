using UnityEngine;

public class BarRotacion : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Fixed 0.1 degrees per frame, so the speed depends on frame rate.
        transform.Rotate(Vector3.up, 0.1f);
    }


}
