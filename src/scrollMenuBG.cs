/*
 * Moves every BG_menu-tagged object right by velScroll each frame, wrapping any at x ≥ 7.99 back
 * to -7.99 and pinning y and z to 0.
 */
using UnityEngine;

public class scrollMenuBG : MonoBehaviour {

	public float velScroll;

    private GameObject[] BG_menu_GO;

	void Start()
	{
        BG_menu_GO = GameObject.FindGameObjectsWithTag("BG_menu");
    }

	void Update()
	{
        for (int i = 0; i < BG_menu_GO.Length; i++)
        {
            if (BG_menu_GO[i].transform.position.x >= 7.99f)
            {
                BG_menu_GO[i].transform.position = new Vector2(-7.99f, 0);
            }

            BG_menu_GO[i].transform.position = new Vector2(BG_menu_GO[i].transform.position.x + velScroll, 0);
        }
    }
}
