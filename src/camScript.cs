/*
 * Keeps the camera centred on the plato and adds a decaying screen shake and an optional zoom-out
 * of the field of view. LateUpdate acts only while the level is not paused and plato is set, so
 * the camera follows after the plato has moved that frame. Other scripts start a shake by setting
 * Tiemblo.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class camScript : MonoBehaviour
{

    [HideInInspector] public GameObject plato;

    GameObject fondo;
    float miCamZ;
    public bool Zoom;
    public float FOVcerca;
    public float FOVlejos;

    [HideInInspector] public float Tiemblo;
    float TiembloX;
    float TiembloY;

    ControlNiveles ControlNiveles;

    // Use this for initialization
    void Start()
    {
        miCamZ = transform.position.z;
        ControlNiveles = GameObject.Find("_Scripts").GetComponent<ControlNiveles>();

        if (Zoom)
        {
            GetComponent<Camera>().fieldOfView = FOVcerca;
        }
    }


    // Update is called once per frame
    void LateUpdate()
    {
        if (!ControlNiveles.pausa && plato)
        {

            if (Tiemblo > 0)
            {
                // The phone only vibrates while the shake is at least 0.5 and the saved Vibrar
                // preference is the string "true".
                if (Application.isMobilePlatform && Tiemblo >= 0.5f && PlayerPrefs.GetString("Vibrar") == "true")
                {
                    Handheld.Vibrate();
                    Debug.Log("VIBROOOOO");
                }

                // Tiemblo loses 5% per frame and the offsets shrink with it; for example, 1.0
                // drops below 0.5 after about 14 frames.
                Tiemblo = Mathf.Lerp(Tiemblo, 0, 0.05f);
                TiembloX = Mathf.Lerp(TiembloX, Random.Range(-Tiemblo, Tiemblo), 0.5f);
                TiembloY = Mathf.Lerp(TiembloY, Random.Range(-Tiemblo, Tiemblo), 0.5f);
            }


            transform.position = new Vector3(plato.transform.position.x + TiembloX, plato.transform.position.y + 0.02f + TiembloY, miCamZ);

            if (Zoom && Time.time >= 2)
            {
               GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, FOVlejos, 0.03f);
            }

        }

    }

}
