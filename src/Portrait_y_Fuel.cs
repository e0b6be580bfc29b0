/*
 * Shows the pilot portrait picked in saved preferences and drives a fuel bar from a PlatoScript's
 * fuel every frame. Start finds both child images by name, and PlatoScript has to be assigned by
 * other code before Update runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Portrait_y_Fuel : MonoBehaviour
{
    UnityEngine.UI.Image[] ImagenPortrait;
    UnityEngine.UI.Image FuelMeter;
    [HideInInspector]
    public PlatoScript PlatoScript;
    float FillAmount;

    // Start is called before the first frame update
    void Start()
    {
        ImagenPortrait = gameObject.GetComponentsInChildren<UnityEngine.UI.Image>();
        foreach(UnityEngine.UI.Image imagen in ImagenPortrait)
        {
            if(imagen.name == "Portrait")
                imagen.sprite = Resources.Load<Sprite>("Piloto_chico_" + PlayerPrefs.GetInt("PlayerPortrait"));
			
			if(imagen.name == "BARRA")
                FuelMeter = imagen.GetComponent<UnityEngine.UI.Image>();
        } 
    }

    // Update is called once per frame
    void Update()
    {
        // Maps the fuel fraction onto 0.1 to 0.85 of the bar; for example, half a tank gives 0.5 *
        // 0.75 + 0.1 = 0.475.
        FillAmount = PlatoScript.combustible / PlatoScript.combustibleMaximo * 0.75f + 0.1f;
        FuelMeter.fillAmount = FillAmount;
    }
}
