/*
 * Same per-frame, editor-time setup for UI: child Images named "Portrait" get the Portrait sprite
 * and MODELO is scaled by TamanioMult/100, so 50 gives 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ConfigPilotoSelectorUI : MonoBehaviour {

	public Sprite Portrait;
	float Tamanio;
	
	public float TamanioMult = 100;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Image s in GetComponentsInChildren<Image>()) 
		{
			if(s.name == "Portrait")
			{
				s.sprite = Portrait;
			}	
		}
		// Zero is treated as full size.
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
