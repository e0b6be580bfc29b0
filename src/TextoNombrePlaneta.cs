using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[ExecuteInEditMode]
public class TextoNombrePlaneta : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Reads the sixth character of the scene name, so scene names shorter than six characters
        // throw here.
        GetComponent<Text>().text = "Planet " + PlayerPrefs.GetString("planeta" + SceneManager.GetActiveScene().name[5]);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
