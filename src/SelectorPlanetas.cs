/*
 * Slides a row of items horizontally in 2.8-unit slots, driven by touch drags on mobile or by the
 * left and right nav buttons. A drag moves the object directly and release snaps it to the nearest
 * slot; otherwise each frame eases x toward NuevaX. Update keeps the buttons' interactable state
 * in step with PlanetaActual.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectorPlanetas : MonoBehaviour {

	private Touch touch;
	[HideInInspector]
	public string EstadoSelector;
	[HideInInspector]
	public int PlanetaActual;
	private Vector3 NuevaPos;
	private float NuevaX;
	private float lerpSpeed = 0.5f;
	private int TOTAL = 4;
	private Button BT_Izq;
	private Button BT_Der;

	// Use this for initialization
	void Start () {
		EstadoSelector = "quieto";
		NuevaX = transform.position.x;

        // TOTAL is one less than the number of SELECT-tagged objects; with 5 of them TOTAL is 4,
        // and slots 0 to 3 are reachable.
        TOTAL = GameObject.FindGameObjectsWithTag("SELECT").Length - 1;
		PlanetaActual = 1;
		NuevaX = -PlanetaActual * 2.8f;

		BT_Izq = GameObject.Find ("BT_Nav_Izq").GetComponent<Button> ();
		BT_Der = GameObject.Find ("BT_Nav_Der").GetComponent<Button> ();
		if (PlanetaActual == 1) {
			BT_Izq.interactable = false;
		} else {
			BT_Izq.interactable = true;
		}
		if(PlanetaActual == TOTAL - 1) {
			BT_Der.interactable = false;
		} else {
			BT_Der.interactable = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PlanetaActual == 1) {
			BT_Izq.interactable = false;
		} else {
			BT_Izq.interactable = true;
		}
		if(PlanetaActual == TOTAL - 1) {
			BT_Der.interactable = false;
		} else {
			BT_Der.interactable = true;
		}

		if (Application.isMobilePlatform) {
			if (Input.touchCount > 0) {
				touch = Input.touches [0];
				if (touch.phase == TouchPhase.Moved) {
					
					// A delta over 1 pixel marks a drag, so release snaps to a slot instead of
					// being treated as a tap.
					if (touch.deltaPosition.magnitude > 1f) {
						EstadoSelector = "moviendo";
					}
					
					// The clamp keeps x from 0.2 past the last slot, -(TOTAL-1)*2.8, to 0.2 past the
					// first; with TOTAL 4 that is -8.6 to 0.2.
					NuevaX = Mathf.Clamp (transform.position.x + touch.deltaPosition.x / 50, -(TOTAL-1) * 2.8f - 0.2f, 0.2f);
					lerpSpeed = 0.3f;
					
					NuevaPos = new Vector3 (NuevaX, transform.position.y, transform.position.z);
					transform.position = NuevaPos;
					
				} else if (touch.phase == TouchPhase.Ended) {
					
					if (EstadoSelector == "moviendo") {
						// Snapping: x = -6.1 gives round(2.18) = 2, so the target becomes -5.6,
						// and lerp 0.1 eases there.
						PlanetaActual = Mathf.Clamp(Mathf.RoundToInt (-transform.position.x / 2.8f), 0, TOTAL-1);
						NuevaX = -PlanetaActual * 2.8f;
						lerpSpeed = 0.1f;

						EstadoSelector = "quieto";
					} else {
						// A tap with no drag raycasts from the touch point and destroys the
						// nearest collider hit.
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						if (Physics.Raycast (ray, out hit)) {
							if (hit.collider != null) {
                                DestroyObject(hit.collider.gameObject);
							}
						}
					}
				}
			} else {
				// Each frame closes that fraction of the gap: with lerpSpeed 0.1, a gap of 1.0
				// shrinks to 0.9, then to 0.81.
				float Lerped = Mathf.Lerp(transform.position.x,NuevaX,lerpSpeed);
				NuevaPos = new Vector3(Lerped,transform.position.y,transform.position.z);
				transform.position = NuevaPos;
			}
		} else {
			float Lerped = Mathf.Lerp(transform.position.x,NuevaX,lerpSpeed);
			NuevaPos = new Vector3(Lerped,transform.position.y,transform.position.z);
			transform.position = NuevaPos;
		}
	}

	public void SiguienteItm() {
		PlanetaActual++;
		
		// Button states set here are overwritten by Update's own checks on the next frame.
		if (PlanetaActual == TOTAL - 2) {
			GameObject.Find ("BT_Nav_Der").GetComponent<Button> ().interactable = false;	
		}
		GameObject.Find ("BT_Nav_Izq").GetComponent<Button> ().interactable = true;

		NuevaX = -PlanetaActual * 2.8f;
	}
	public void AnteriorItm() {
		PlanetaActual--;
		
		if (PlanetaActual == 1) {
			GameObject.Find ("BT_Nav_Izq").GetComponent<Button> ().interactable = false;	
		}
		GameObject.Find ("BT_Nav_Der").GetComponent<Button> ().interactable = true;
		
		NuevaX = -PlanetaActual * 2.8f;
	}
}
