using UnityEngine;
using UnityEngine.SceneManagement;

public class BtGoMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void GoMenu()
    {
        // Loads the main menu by scene name, so the name must match a scene in the build.
        SceneManager.LoadScene("MenuPrincipal");
    }
}
