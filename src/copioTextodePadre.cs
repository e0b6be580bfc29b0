using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the text of the nearest Text found from the parent upward, then removes itself.
/// </summary>
public class copioTextodePadre : MonoBehaviour {

	// Use this for initialization
	void Start () {
        print(gameObject.transform.parent.GetComponentInParent<Text>().text);

    }
	
	// Update is called once per frame
	void Update () {
		// The copy happens on the first frame the texts differ; the component is then destroyed,
		// so later changes are not followed.
		if (GetComponent<Text>().text != gameObject.transform.parent.GetComponentInParent<Text>().text) {
			GetComponent<Text>().text = gameObject.transform.parent.GetComponentInParent<Text>().text;
			Destroy(this);
		}
	}
}
