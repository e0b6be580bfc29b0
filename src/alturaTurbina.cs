using UnityEngine;

/// <summary>
/// On the parent of a TURBINA trigger: how hard the turbine lifts the ship.
/// </summary>
public class alturaTurbina : MonoBehaviour {

	public float Altura = 5;
}
