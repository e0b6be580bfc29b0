using UnityEngine;

/// <summary>
/// Exploto() moves the tag from PLANTA to PLANTAEXPLOTANDO, and to PLANTAEXPLOTADO once TiempoExplosion has passed.
/// </summary>
public class ExplotoPlanta : MonoBehaviour {

	public float TiempoExplosion = 0.5f;

	public void Exploto () {
		gameObject.tag = "PLANTAEXPLOTANDO";
		Invoke("Explotado", TiempoExplosion);
	}

	void Explotado () {
		gameObject.tag = "PLANTAEXPLOTADO";
	}
}
