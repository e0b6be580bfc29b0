using UnityEngine;

/// <summary>
/// Runs in the editor too, so toggling FondoOscuro updates the sprite without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class colorCompactadora : MonoBehaviour
{
    public bool FondoOscuro;
    public GameObject Fondo;

    public Sprite Claro;
    public Sprite Oscuro;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if(FondoOscuro)
        {
            Fondo.GetComponent<SpriteRenderer>().sprite = Oscuro;
        }
        else
        {
            Fondo.GetComponent<SpriteRenderer>().sprite = Claro;
        }
        
       
    }
}
