/*
 * A lava bubble that can move to a random x within 3 units of its parent, rescale itself uniformly
 * between 0.8 and 1.2, or destroy itself.
 */
using UnityEngine;

public class BurbujaLava : MonoBehaviour {

	float MinX;
	float MaxX;
	
	void Start () {
		// The bounds are fixed at Start, so later parent moves do not shift them.
		MinX = transform.parent.position.x-3;
		MaxX = transform.parent.position.x+3;
	}
	
	void Update () {
	
	}

	void NuevaPos(){
		transform.position = new Vector2(Random.Range(MinX,MaxX), transform.position.y);
		float ran = Random.Range (.8f, 1.2f);
		transform.localScale = new Vector2 (ran,ran);
	}

	void DestruyoBubble(){
		Destroy (gameObject);
	}

}
