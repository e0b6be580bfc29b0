using UnityEngine;

public class DebugOFF : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Removes this object and its children outside development builds.
        if (!Debug.isDebugBuild)
        {
            Destroy(this.gameObject);
        }
    }


    // Update is called once per frame
    void Update () {
	
	}
}
