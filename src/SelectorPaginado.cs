/*
 * Swipe pager: page p rests at x = -10·p, and on mobile a drag moves the object directly while a
 * release snaps it to the nearest page between 0 and TOTAL. Outside mobile platforms Update does
 * nothing, so the pager stays where it was placed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectorPaginado : MonoBehaviour {
    Touch touch;
    Vector3 NuevaPos;
    float NuevaX;
    float lerpSpeed = 0.5f;
    int TOTAL = 2;
    [HideInInspector] public int PagActual;
    string EstadoSelector;

    void Start() {
        NuevaX = transform.position.x;
        // Last page index, from the count of objects tagged PAGINA.
        TOTAL = GameObject.FindGameObjectsWithTag("PAGINA").Length - 1;
        // PagActual starts at 1 without moving the object; the position follows pages only after a
        // swipe.
        PagActual = 1;
    }

    void Update () {
        if (Application.isMobilePlatform) {
            if (Input.touchCount > 0) {
                touch = Input.touches[0];
                if (touch.phase == TouchPhase.Moved) {
                    EstadoSelector = "moviendo";
                    NuevaX = transform.position.x + touch.deltaPosition.x / 40;
                    lerpSpeed = 0.3f;
                    NuevaPos = new Vector3 (NuevaX, transform.position.y, transform.position.z);
                    transform.position = NuevaPos; }
                else if (touch.phase == TouchPhase.Ended) {
                    if (EstadoSelector == "moviendo") {
                        // E.g. x = -14 gives 1.4, page 1, target x = -10.
                        PagActual = Mathf.Clamp(Mathf.RoundToInt(-transform.position.x / 10), 0, TOTAL);
                        NuevaX = -PagActual * 10;
                        lerpSpeed = 0.1f;
                        EstadoSelector = "quieto"; } else {
                            // seleccionando
                            Ray ray = Camera.main.ScreenPointToRay(touch.position);
                            RaycastHit hit;
                            // A touch released without a drag destroys the GameObject of the first
                            // collider hit by a ray from the main camera.
                            if (Physics.Raycast(ray, out hit)) {
                                if (hit.collider != null) {
                                    Destroy(hit.collider.gameObject); } }} }
            } else { float posX = Mathf.Lerp(transform.position.x, NuevaX, lerpSpeed);
                     NuevaPos = new Vector3(posX, transform.position.y, transform.position.z);
                     transform.position = NuevaPos; }
        }
    }
}
