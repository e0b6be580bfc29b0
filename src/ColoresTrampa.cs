/*
 * Each frame, in edit mode as well as play, tints the child sprites named "vivoA" and "vivoB" with
 * the two colors. Children are gathered once at Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColoresTrampa : MonoBehaviour {

	SpriteRenderer[] MisSprites;

	public Color ColorVivoA = new Color(1,1,1,1);
	public Color ColorVivoB = new Color(1,1,1,1);

	void Start () {
		MisSprites = this.GetComponentsInChildren<SpriteRenderer> ();
	}
	
	void Update () {

		foreach (SpriteRenderer x in MisSprites) {

			if (x.gameObject.name == "vivoA")
				x.color = ColorVivoA;
			else if (x.gameObject.name == "vivoB")
				x.color = ColorVivoB;

		}
	
	}




}
