/*
 * Scrolling level picker with inertia: level n, counted from 1, rests at x = (1 - n)·38.3. On
 * mobile a drag adds momentum to the target NuevaX, which keeps gliding and decaying after release
 * until it drops below 0.2 and the picker snaps to the nearest level. The object eases toward
 * NuevaX every frame on any platform, and the nav buttons step one level and hide at either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectorNiveles : MonoBehaviour {
    public bool onScreenDebug;
    public GUIStyle textStyle;
    
    Touch touch;
    Vector3 NuevaPos;
    float NuevaX;
    float InerciaTouch;
    float lerpSpeed = 0.1f;

    Button BTN_DER, BTN_IZQ;
    int TOTAL = 4;
    [HideInInspector] public int NivelActual;
    [HideInInspector] public string EstadoSelector = "quieto";
    string NivelActualString;
    float Touchinicia;

    void Start() {
        NuevaX = transform.position.x;
        // The count of objects tagged SELECT sets the scroll range; the right button hides at
        // level TOTAL - 4.
        TOTAL = GameObject.FindGameObjectsWithTag("SELECT").Length;
        BTN_IZQ = GameObject.Find("BT_Nav_Izq").GetComponent<Button>();
        BTN_DER = GameObject.Find("BT_Nav_Der").GetComponent<Button>();
        // Values below 3 become level 1, 3 to 13 shift down by two (5 becomes 3), and larger
        // values are left to the clamp in Update.
        if (NivelActual < 3) { NivelActual = 1; }
            else if (NivelActual >= 3 && NivelActual <=13) { NivelActual = NivelActual - 2; }
        NuevaX = (-NivelActual + 1) * 38.3f;
    }
	
	void Update () {
        // Clamped to 1–11 every frame, whatever TOTAL is.
        NivelActual = Mathf.Clamp(NivelActual, 1, 11);
        if (NivelActual == 1) { BTN_IZQ.gameObject.SetActive(false); } 
            else { BTN_IZQ.gameObject.SetActive(true); }
        if (NivelActual == TOTAL - 4) { BTN_DER.gameObject.SetActive(false); } 
            else { BTN_DER.gameObject.SetActive(true); }
        
       if (Application.isMobilePlatform) {
           if (GameObject.Find("TxtAYUDA") != null) { GameObject.Find("TxtAYUDA").GetComponent<Text>().text = "InerciaTouch: " + InerciaTouch.ToString(".00"); }
           if (Input.touchCount > 0) {
                touch = Input.touches[0];
                if (touch.phase == TouchPhase.Began) {
                    Touchinicia = touch.position.x;
                    NuevaX = transform.position.x;
                    EstadoSelector = "quieto";
                    InerciaTouch = 0;
                } else if (touch.phase == TouchPhase.Moved) {
                    if (Mathf.Abs(touch.deltaPosition.x) > 0.2f) { EstadoSelector = "mueve"; }
                    // Drags count only if they began within the middle eight tenths of the screen
                    // width; Screen.width / 10 is integer division.
                    if (Touchinicia > (Screen.width / 10) && Touchinicia < (Screen.width / 10)*9) {
                        InerciaTouch = touch.deltaPosition.x / 2.3f;
                        // Each frame's finger movement divided by 2.3 becomes both the momentum
                        // and an immediate shift of the target, which may overshoot either end by
                        // 10 units.
                        NuevaX = Mathf.Clamp(NuevaX + InerciaTouch, - (TOTAL - 5) * 38.3f - 10, 10);
                        lerpSpeed = 0.5f;
                    }
                } else if (touch.phase == TouchPhase.Ended) {
                    if (Mathf.Abs(InerciaTouch) > 0.2f) {
                        NuevaX = Mathf.Clamp(NuevaX + InerciaTouch, - (TOTAL - 5) * 38.3f - 10, 10);
                    } else {
                        // A release without momentum picks the level nearest the target, e.g.
                        // NuevaX = -80 gives -2.09 - 1, rounded to -3, so level 3.
                        NivelActual =  - Mathf.RoundToInt((NuevaX / 38.3f) - 1);
                    }
                }
            } else {
                // Momentum loses 10% per frame; while it lasts the target keeps moving, now
                // without the 10-unit overshoot, and the level follows it.
                InerciaTouch = Mathf.Lerp(InerciaTouch, 0, 0.1f);
                if (Mathf.Abs(InerciaTouch) > 0.2f) {
                    NuevaX = Mathf.Clamp(NuevaX + InerciaTouch, - (TOTAL - 5) * 38.3f, 0);
                    NivelActual =  - Mathf.RoundToInt((NuevaX / 38.3f) - 1);
                    lerpSpeed = Mathf.Lerp(lerpSpeed, 0.1f, 0.5f);
                } else {
                    EstadoSelector = "quieto";
                    // Once momentum is gone, the target snaps to the current level's exact slot.
                    NuevaX = (-NivelActual + 1) * 38.3f;
                    lerpSpeed = Mathf.Lerp(lerpSpeed, 0.1f, 0.5f);
                    InerciaTouch = 0;
                }
            } 
        } else { if (GameObject.Find("TxtAYUDA") != null) { GameObject.Find("TxtAYUDA").SetActive(false); } }
        
        NuevaPos = new Vector3(NuevaX, transform.position.y, transform.position.z);
        transform.position = Vector3.Lerp( transform.position, NuevaPos, lerpSpeed);
    } // UPDATE;

    /// <summary>
    /// Clearing momentum lets Update's idle branch hold the target on the new level; the upper
    /// bound comes from Update's clamp and the hidden right button.
    /// </summary>
    public void SiguienteItm() { //  <=====================  BOTON #
        InerciaTouch = 0;
        NivelActual++;
        BTN_IZQ.gameObject.SetActive(true);
        NuevaX = (-NivelActual + 1) * 38.3f;
    }
    public void AnteriorItm() {
        InerciaTouch = 0;
        NivelActual--;
        BTN_DER.gameObject.SetActive(true);
        NuevaX = (-NivelActual + 1) * 38.3f;
    }

    void OnGUI() {
        if (onScreenDebug == true) {
            GUI.Label(new Rect(10, 20, 30, 30), "NivelActual: " + NivelActual, textStyle);
        }
    }

    public void AcomodoScroll () {

    }
}
