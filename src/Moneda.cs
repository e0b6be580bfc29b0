using UnityEngine;

/// <summary>
/// A coin (tag MONEDITA). The ship that hits it is credited ValorMoneda.
/// </summary>
public class Moneda : MonoBehaviour {

	public float ValorMoneda = 10;
}
