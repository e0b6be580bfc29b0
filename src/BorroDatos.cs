using UnityEngine;

public class BorroDatos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Wipes every saved preference, including progress and name, and then quits.
    /// </summary>
    public void BorroPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
        Debug.Log("borro datos!");
        Application.Quit();
    }
}
