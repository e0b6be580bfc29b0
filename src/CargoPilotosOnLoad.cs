/*
 * Builds one selector entry per sprite under Resources/PILOTOS except the first, places entries 3
 * units apart and puts each sprite on the entry's Portrait image. Entries 1 to 4 are enabled and
 * later ones disabled. Selector.TOTAL gets the entry count, so 7 sprites give 6 entries at x = 3
 * to 18 and TOTAL 6.
 */
using UnityEngine;
using UnityEngine.UI;


public class CargoPilotosOnLoad : MonoBehaviour {
    public GameObject PILOTO_UI;
    Image MiImagen;

    void Start ()
    {
        Sprite[] SpritesArr = Resources.LoadAll<Sprite>("PILOTOS");
        int c = 0;
        foreach (Sprite spryImage in SpritesArr)
        {
            if(c > 0) {
                GameObject g = Instantiate(PILOTO_UI);
                g.transform.parent = this.transform;
                g.transform.localPosition = new Vector2(c * 3, 0);

                Image[] MisImagenes = g.GetComponentsInChildren<Image>();
                foreach (Image imagen in MisImagenes)
                {
                    if (imagen.name=="Portrait") {
                        imagen.overrideSprite = spryImage;
                        if (c > 4) {
                             g.GetComponent<PortraitSelectorBhvrUI>().habilitado = false;
                        }else {
                            g.GetComponent<PortraitSelectorBhvrUI>().habilitado = true;
                        }
                    }
                }
            }
            c++;

        }
        // c ends equal to the sprite count, so with no sprites TOTAL becomes -1.
        gameObject.GetComponent<Selector>().TOTAL = c - 1;
    }

	void Update ()
    {
	   
	}
}
