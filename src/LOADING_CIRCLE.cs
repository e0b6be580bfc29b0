using UnityEngine;

/// <summary>
/// Loading indicator on the object LOADING. LOADING() is called just before a scene load and shows it.
/// </summary>
public class LOADING_CIRCLE : MonoBehaviour {

	public GameObject Circulo;

	public void LOADING () {
		Circulo.SetActive(true);
	}
}
