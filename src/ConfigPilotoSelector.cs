/*
 * Every frame, also in the editor, puts the Portrait sprite on child SpriteRenderers named
 * "Portrait" and scales the MODELO child uniformly by TamanioMult/100.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ConfigPilotoSelector : MonoBehaviour {
	
	public Sprite Portrait;
	float Tamanio;

	public float TamanioMult = 100;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		foreach (SpriteRenderer s in GetComponentsInChildren<SpriteRenderer>()) 
		{
			if(s.name == "Portrait")
			{
				s.sprite = Portrait;
			}


		}
		// A multiplier of zero falls back to scale 1.
		if(TamanioMult != 0)
		{
			Tamanio = TamanioMult/100;
		}
		else
		{
			Tamanio = 1;
		}
			transform.FindChild("MODELO").localScale = new Vector3(Tamanio,Tamanio,Tamanio);
	}
}
