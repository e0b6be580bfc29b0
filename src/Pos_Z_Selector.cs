/*
 * Once at start, sets this object's local z from the screen's width-to-height ratio rounded to two
 * decimals; a ratio matching none of the four cases leaves z unchanged.
 */
using UnityEngine;

public class Pos_Z_Selector : MonoBehaviour {

	void Start () {
        // E.g. 1280 by 800 gives 1.6, which takes the 440 branch.
        float Ratio = Mathf.Round(Mathf.Floor(Screen.width) / Mathf.Floor(Screen.height) * 100) / 100;
        Debug.Log("Ratio: " + Ratio);
        // Round(177.77…) / 100 evaluates to 1.78 and the last case to 1.33, so every case compares
        // against a two-decimal value.
        if ( Mathf.Approximately( Ratio, Mathf.Round(177.77777777777782f) / 100) ) {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 180);
        } else if ( Mathf.Approximately( Ratio, Mathf.Round(160f) / 100) ) {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 440);
        } else if ( Mathf.Approximately( Ratio, 1.5f ) ) {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 630);
        } else if ( Mathf.Approximately( Ratio, Mathf.Round(133.33333333333331f) / 100) ) {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 630);
        }
	}

	void Update () {
	}
}
