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
    /// The parameter hides the field, so this does not update estado and Update may switch the
    /// sprite back on the next frame.
    /// </summary>
    public void cambioSprite(bool estado)
    {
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
