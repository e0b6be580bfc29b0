/*
 * UI-image counterpart of the portrait highlight: it tints the child "Portrait" Image and scales
 * this object by its world x distance from 0, copying the resize flag from the Selector once in
 * Start. The public habilitado flag decides the tint, and while it is false the image fades toward
 * black wherever it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortraitSelectorBhvrUI : MonoBehaviour {
    Transform             PortraitTransform;
    Image                 PortraitImage;
    Color                 GrisOscuro = new Color(0.2f, 0.2f, 0.2f, 1);
    public bool           habilitado = false;
    float                 Tamanio;

    bool                  ResizeOnSelect;
    Selector              Selector;

    void Start () {
        foreach (Transform child in GetComponentsInChildren<Transform>()) 
        if (child.name == "Portrait") {
            PortraitTransform = child;
        }
        PortraitImage = PortraitTransform.GetComponent<Image>();
        Selector = GameObject.Find("Selector").GetComponent<Selector>();
        ResizeOnSelect = Selector.ResizeOnSelect;
    }
    
    void Update () {
        // The centre band here is ±0.85, wider than the mesh version's ±0.7; inside it an enabled
        // portrait fades to white, outside it to dark grey, 20% of the remaining gap per frame.
        if ( (transform.position.x > -0.85f) && 
             (transform.position.x < 0.85f) ) {
                if (habilitado) { PortraitImage.color = Color.Lerp(PortraitImage.color, Color.white, 0.2f); }
                else { PortraitImage.color = Color.Lerp(PortraitImage.color, Color.black, 0.2f); }
            }
        else { if (habilitado) { PortraitImage.color = Color.Lerp(PortraitImage.color, GrisOscuro, 0.2f); }
               else { PortraitImage.color = Color.Lerp(PortraitImage.color, Color.black, 0.2f); } }

        if (ResizeOnSelect) {
            // Same curve as the mesh version: 1.4 at x = 0, reaching the 1.0 floor once |x| is
            // about 1.71.
            Tamanio = Mathf.Lerp(Tamanio, Mathf.Clamp(Mathf.Abs(transform.position.x) * -0.7f / 3 + 1.4f, 1f, 1.4f), 0.2f);
        } else { Tamanio = 1; }
        transform.localScale = new Vector3(Tamanio, Tamanio, Tamanio);
    }
}
