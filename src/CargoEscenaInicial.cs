/*
 * Loads MenuPrincipal in the background when a player name is saved, or MenuSeleccionPlato
 * otherwise. Activation is held for TiempoEspera seconds, then the LOADING object's animation
 * starts and the scene may switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class CargoEscenaInicial : MonoBehaviour {

    /// <summary>
    /// Seconds to hold the loaded scene before it activates.
    /// </summary>
    public float TiempoEspera = 2;

    IEnumerator Start()
    {

        if (PlayerPrefs.HasKey("PlayerName"))
        {
            AsyncOperation async = SceneManager.LoadSceneAsync("MenuPrincipal");
            async.allowSceneActivation = false;

            yield return new WaitForSeconds(TiempoEspera);
            GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
            async.allowSceneActivation = true;

        }
        else
        {
            AsyncOperation async = SceneManager.LoadSceneAsync("MenuSeleccionPlato");
            async.allowSceneActivation = false;

            yield return new WaitForSeconds(TiempoEspera);
            GameObject.Find("LOADING").GetComponent<LOADING_CIRCLE>().LOADING();
            async.allowSceneActivation = true;
        }




        
    }
	// Update is called once per frame
	void Update () {
	
	}
}
