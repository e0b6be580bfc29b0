/*
 * Highlights and scales a portrait by how close this object sits to world x = 0, easing colour and
 * size a fixed fraction each frame. Start caches the child portrait's material and copies the
 * resize flag from the scene's Selector once, so later changes to that flag are not seen here.
 */
using UnityEngine;

public class PortraitSelectorBhvr : MonoBehaviour {
    Transform             PortraitTransform;
    Material              PortraitMaterial;
    Color                 GrisOscuro = new Color(0.2f, 0.2f, 0.2f, 1);
    float                 Tamanio;
    bool                  ResizeOnSelect;
    Selector              Selector;

    void Start () {
        // If several children are named "Portrait", the last one found is kept.
        foreach (Transform child in GetComponentsInChildren<Transform>()) 
        if (child.name == "Portrait") {
            PortraitTransform = child;
        }
        PortraitMaterial = PortraitTransform.gameObject.GetComponent<Renderer>().material;
        Selector = GameObject.Find("Selector").GetComponent<Selector>();
        ResizeOnSelect = Selector.ResizeOnSelect;
    }

    void Update () {
        // Inside ±0.7 of x = 0 the colour moves 20% of the remaining way to white each frame;
        // elsewhere it moves toward dark grey.
        if ( (transform.position.x > -0.7f) && 
             (transform.position.x < 0.7f) )
            { PortraitMaterial.color = Color.Lerp(PortraitMaterial.color, Color.white, 0.2f); }
        else { PortraitMaterial.color = Color.Lerp(PortraitMaterial.color, GrisOscuro, 0.2f); }

        if (ResizeOnSelect) {
            // Target size falls from 1.4 at x = 0 by 0.7/3 per unit of distance and is clamped to
            // 1–1.4, e.g. x = 0.6 gives 1.26; Tamanio starts at 0, so the portrait grows in over
            // the first frames.
            Tamanio = Mathf.Lerp(Tamanio, Mathf.Clamp(Mathf.Abs(transform.position.x) * -0.7f / 3 + 1.4f, 1f, 1.4f), 0.2f);
        } else { Tamanio = 1; }
        transform.localScale = new Vector3(Tamanio, Tamanio, Tamanio);
    }
}
