/*
 * Horizontal carousel for choosing a pilot: item i rests at world x = -5·i, and SeleccionActual
 * moves by swipes on mobile or by the nav buttons, with the carousel easing to the slot. Start
 * restores the index from PlayerPrefs and caches UI objects by name; Update then shows either the
 * locked panel or the unlocked name, driven by the "Pilotos" string with one character per item.
 * Both unlock methods rewrite that string and reload the scene so Start reads it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Selector : MonoBehaviour {

    Touch touch;
    Vector3 NuevaPos;
    float NuevaX;
    float lerpSpeed = 0.1f;
    /// <summary>
    /// Index of the last item: the stored item count minus one.
    /// </summary>
    [HideInInspector] public int TOTAL;
    string EstadoSelector;
    [HideInInspector] public int SeleccionActual;
    Variables Variables;
    public bool ResizeOnSelect;
    [HideInInspector] public bool seleccionable;
    Animator LOCK_anim;
    Animator NAME_anim;
    Text NombrePilotoTEXT;
    Text NombrePilotoTEXT_ON;
    Text ReqTEXT;
    Text PriceTEXT;
    Button BtBuy;
    Image LuzArriba;
    string PilotosDesbloqueados;


    // Use this for initialization
    void Start () {
        TOTAL = PlayerPrefs.GetInt("CantidadPlatos") -1;
        PilotosDesbloqueados = PlayerPrefs.GetString("Pilotos");

        if (GameObject.Find("_VARIABLES") != null) {
            Variables = GameObject.Find("_VARIABLES").GetComponent<Variables>();
        }
        NuevaX = transform.position.x;

        // A nonzero NuevoPortrait is consumed once: it wins over PlayerPortrait, is passed to
        // Variables and reset to 0, so the next load falls back to PlayerPortrait.
        if (PlayerPrefs.GetInt("NuevoPortrait") != 0) {
            SeleccionActual = PlayerPrefs.GetInt("NuevoPortrait");
            Variables.PortraitUsuario = SeleccionActual;
            PlayerPrefs.SetInt("NuevoPortrait", 0);
        } else if (PlayerPrefs.HasKey("PlayerPortrait")) {
            SeleccionActual = PlayerPrefs.GetInt("PlayerPortrait"); } else { SeleccionActual = 0; }
        // Jumps straight to the slot without easing, e.g. index 3 puts the carousel at x = -15.
        NuevaX = -SeleccionActual * 5;
        
        NuevaPos = new Vector3(NuevaX, transform.position.y, transform.position.z);
        transform.position = NuevaPos;

        LOCK_anim = GameObject.Find("LOCK_group").GetComponent<Animator>();
        NAME_anim = GameObject.Find("NAME_group").GetComponent<Animator>();
        NombrePilotoTEXT = GameObject.Find("NombrePilotoTEXT").GetComponent<Text>();
        NombrePilotoTEXT_ON = GameObject.Find("NombrePilotoTEXT_ON").GetComponent<Text>();
        ReqTEXT = GameObject.Find("ReqTEXT").GetComponent<Text>();
        PriceTEXT = GameObject.Find("PriceTEXT").GetComponent<Text>();
        BtBuy = GameObject.Find("BT_buy").GetComponent<Button>();

        Debug.Log("Selector... SeleccionActual: " + SeleccionActual);
    }
	
    void Update() {
        // Buttons are refreshed every frame because swipes change SeleccionActual without going
        // through SiguienteItm or AnteriorItm.
        if (SeleccionActual == TOTAL)
            { GameObject.Find("BT_Nav_Der").GetComponent<Button>().interactable = false; }
        else { GameObject.Find("BT_Nav_Der").GetComponent<Button>().interactable = true; }

        if (SeleccionActual == 0)
            { GameObject.Find("BT_Nav_Izq").GetComponent<Button>().interactable = false; }
        else { GameObject.Find("BT_Nav_Izq").GetComponent<Button>().interactable = true; }

        if (Application.isMobilePlatform) {
            if (Input.touchCount > 0) {
                touch = Input.touches[0];
                if (touch.phase == TouchPhase.Moved) {
                    EstadoSelector = "moviendo";
                    // Dragging moves the carousel directly, one unit per 40 pixels, overshooting
                    // either end by at most 0.2.
                    NuevaX = transform.position.x + touch.deltaPosition.x / 40;
                    NuevaX = Mathf.Clamp(NuevaX, - TOTAL * 5 - 0.2f, 0.2f);
                    lerpSpeed = 0.1f;
                    NuevaPos = new Vector3(NuevaX, transform.position.y, transform.position.z);
                    transform.position = NuevaPos;

                } else if (touch.phase == TouchPhase.Ended) {
                    // EstadoSelector is "moviendo" only if a Moved phase came first; it starts
                    // null, so a touch that never moved is handled as a tap.
                    if (EstadoSelector == "moviendo") {
                        // Snaps to the nearest slot, e.g. x = -7.6 gives 1.52, index 2, target x =
                        // -10.
                        SeleccionActual = Mathf.Clamp(Mathf.RoundToInt(-transform.position.x / 5), 0, TOTAL);
                        NuevaX = -SeleccionActual * 5;
                        lerpSpeed = 0.1f;
                        EstadoSelector = "quieto";
                        Variables.PortraitUsuario = SeleccionActual;
                    } else {
                        // seleccionando
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        // A tap destroys the GameObject of the first collider hit by a ray from
                        // the main camera.
                        if (Physics.Raycast(ray, out hit)) {
                            if (hit.collider != null) {
                                Destroy(hit.collider.gameObject);
                            }
                        }
                    }
                }
            } else {
                // Between touches, and on every non-mobile platform, the carousel eases 10% of the
                // way to NuevaX each frame.
                float posX = Mathf.Lerp(transform.position.x, NuevaX, lerpSpeed);
                NuevaPos = new Vector3(posX, transform.position.y, transform.position.z);
                transform.position = NuevaPos;
            }
        } else {
            float posX = Mathf.Lerp(transform.position.x, NuevaX, lerpSpeed);
            NuevaPos = new Vector3(posX, transform.position.y, transform.position.z);
            transform.position = NuevaPos;
        }

        // The unlock string is indexed directly, so it needs at least TOTAL + 1 characters; 'f'
        // shows name, requirement and price with the lock group, anything else shows the name in
        // the other text.
        if (PilotosDesbloqueados[SeleccionActual] == 'f') {
            seleccionable = false;
            NombrePilotoTEXT.text = Variables.NOMBRESPILOTOS[SeleccionActual];
            ReqTEXT.text = Variables.REQUISITOS[SeleccionActual];
			      PriceTEXT.text = "or buy for " + Variables.PRECIOS[SeleccionActual];
			      // Holding exactly the price is enough to buy.
			      if (Variables.PRECIOS[SeleccionActual] <= Currency.SpaceCredits) {
				     BtBuy.interactable = true; } else { BtBuy.interactable = false; }
            LOCK_anim.SetBool ("Visible", true);
            NAME_anim.SetBool ("Visible", false);
        } else {
            seleccionable = true;
            NombrePilotoTEXT_ON.text = Variables.NOMBRESPILOTOS[SeleccionActual];
            LOCK_anim.SetBool ("Visible", false);
            NAME_anim.SetBool ("Visible", true);
        }

    } // UPDATE;

    /// <summary>
    /// Stepping past TOTAL is prevented only by the right button being non-interactable there; only
    /// the target changes here and Update eases toward it.
    /// </summary>
    public void SiguienteItm() {
        SeleccionActual++;
        if (SeleccionActual == TOTAL)
            { GameObject.Find("BT_Nav_Der").GetComponent<Button>().interactable = false; }
        GameObject.Find("BT_Nav_Izq").GetComponent<Button>().interactable = true;
        NuevaX = -SeleccionActual * 5;
        Variables.PortraitUsuario = SeleccionActual;
    }

    public void AnteriorItm() {
        SeleccionActual--;
        if (SeleccionActual == 0)
            { GameObject.Find("BT_Nav_Izq").GetComponent<Button>().interactable = false; }
        GameObject.Find("BT_Nav_Der").GetComponent<Button>().interactable = true;
        NuevaX = -SeleccionActual * 5;
        Variables.PortraitUsuario = SeleccionActual;
    }


    // COMPRA VS VIDEO:

    public void DesbloqueoPLATO() {
        // Marks the current item unlocked by replacing its character with 't', saves it as the
        // player's portrait, sets NUEVO_PLATO and reloads the scene.
        string pilotos = PlayerPrefs.GetString("Pilotos");
        pilotos = pilotos.Remove(SeleccionActual, 1);
        pilotos = pilotos.Insert(SeleccionActual, "t");
        PlayerPrefs.SetString("Pilotos", pilotos);
        PlayerPrefs.SetInt("PlayerPortrait", SeleccionActual);
        PlayerPrefs.SetInt("NUEVO_PLATO", 1);
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
    }
	
	public void ComproPlato() {
		// Same unlock steps as DesbloqueoPLATO, after passing the negated price of the current
		// item to the currency object.
		Currency.Curr.SpaceCredit2(-Variables.PRECIOS[SeleccionActual]);
		string pilotos = PlayerPrefs.GetString("Pilotos");
		pilotos = pilotos.Remove(SeleccionActual, 1);
		pilotos = pilotos.Insert(SeleccionActual, "t");
		PlayerPrefs.SetString("Pilotos", pilotos);
		PlayerPrefs.SetInt("PlayerPortrait", SeleccionActual);
        PlayerPrefs.SetInt("NUEVO_PLATO", 1);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
}
