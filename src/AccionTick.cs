/*
 * Shows one progress tick per level and animates the tick for the current level when checkTick is
 * called. Start reads the tick number from the fifth character of the object name and the level
 * from the fourth character of the active scene name. Ticks below the level start visible and
 * done, and the rest start hidden. checkTick shows the current level's tick at zero scale, and
 * Update then grows it.
 */
using UnityEngine;

public class AccionTick : MonoBehaviour {

    int TickNumber;
    int Nivel;
    bool Tickeado;
	// Use this for initialization
	void Start () {
        TickNumber = int.Parse("" + gameObject.name[4]);
        Nivel = int.Parse("" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name[3]);

        // For example, in level 3 ticks 1 and 2 show while 3 and 4 stay hidden with Tickeado
        // false.
        if (Nivel <= TickNumber)
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            Tickeado = false;
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().enabled = true;
            Tickeado = true;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
        if (GetComponent<UnityEngine.UI.Image>().enabled && !Tickeado)
        {
            if (GetComponent<RectTransform>().localScale.x<0.99f)
            {
                if (TickNumber==4)
                {
                    gameObject.GetComponentInChildren<RectTransform>().localScale = Vector3.Lerp(gameObject.GetComponentInChildren<RectTransform>().localScale, new Vector3(1, 1, 1), 0.1f);
                }

                // Each frame closes 10% of the gap to full scale. From 0 this reaches 0.85 on the
                // 19th frame, where the scale snaps to 1 and Tickeado ends the animation.
                GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(1, 1, 1), 0.1f);

                if (GetComponent<RectTransform>().localScale.x>=0.85f)
                {
                    Tickeado = true;
                    GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                }
            }
        }
	
	}

    public void checkTick()
    {
        // The tick for the current level starts hidden with Tickeado false, so enabling it here at
        // zero scale is what starts the growth in Update.
        if(Nivel==TickNumber) {
            GetComponent<RectTransform>().localScale = Vector3.zero;
            GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
            
        if (TickNumber==4)
        {
            gameObject.GetComponentInChildren<RectTransform>().localScale = Vector3.zero;
        }

    }
}
