using UnityEngine;

/// <summary>
/// Sets the mesh sorting order every frame, in edit mode too, so the inspector value takes effect.
/// </summary>
[ExecuteInEditMode]
public class orderMat : MonoBehaviour {

	public int Orden;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<MeshRenderer>().sortingOrder = Orden;
	}
}
