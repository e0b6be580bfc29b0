using UnityEngine;

/// <summary>
/// Keeps the sprite in step with estado in edit mode as well as play mode.
/// </summary>
[ExecuteInEditMode]
public class swapSprite : MonoBehaviour {

    public bool estado;

    public Sprite spriteON;
	public Sprite spriteOFF;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (estado && GetComponent<SpriteRenderer>().sprite != spriteON)
        {
			GetComponent<SpriteRenderer>().sprite = spriteON;
        } else if (!estado && GetComponent<SpriteRenderer>().sprite == spriteON) {
			GetComponent<SpriteRenderer>().sprite = spriteOFF;
		}
	}

    /// <summary>
    /// Sets estado and the sprite at once, so Update keeps the new sprite.
    /// </summary>
    public void cambioSprite(bool estado)
    {
        this.estado = estado;
        if (estado == true)
		{
			GetComponent<SpriteRenderer>().sprite = spriteON;
        }
        else
        {
			GetComponent<SpriteRenderer>().sprite = spriteOFF;
        }
    }
}
