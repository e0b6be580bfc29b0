using UnityEngine;

/// <summary>
/// Exploto() moves the tag from BARRIL to BARRILEXPLOTANDO, and to BARRILEXPLOTADO once TiempoExplosion has passed.
/// </summary>
public class ExplotoBarril : MonoBehaviour {

	public float TiempoExplosion = 0.5f;

	public void Exploto () {
		gameObject.tag = "BARRILEXPLOTANDO";
		Invoke("Explotado", TiempoExplosion);
	}

	void Explotado () {
		gameObject.tag = "BARRILEXPLOTADO";
	}
}
