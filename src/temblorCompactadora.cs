/*
 * Lets this object shake the camera script found on the object named Main Camera at Start.
 * TiembloPantalla sets the shake strength only when the camera is within 25 units.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class temblorCompactadora : MonoBehaviour
{
    camScript MiCamScript;


    // Use this for initialization
    void Start()
    {
        MiCamScript = GameObject.Find("Main Camera").GetComponent<camScript>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TiembloPantalla(float fuerza)
    {
        Debug.Log(Vector3.Distance(MiCamScript.transform.position, transform.position));

        if(Vector3.Distance(MiCamScript.transform.position, transform.position) < 25f)
            MiCamScript.Tiemblo = fuerza;
    }
}
