using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches a gift's Image between its on and off sprites.
/// </summary>
public class swapImage : MonoBehaviour {

	public Sprite RegaloON;
	public Sprite RegaloOFF;

	public void RegaloOn () {
		GetComponent<Image>().sprite = RegaloON;
	}

	public void RegaloOff () {
		GetComponent<Image>().sprite = RegaloOFF;
	}
}
