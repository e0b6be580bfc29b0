/*
 * Whenever the Animator's layer-0 clip changes, swaps in a random sprite at native size, resets
 * rotation and gives the sibling RotacionPropia a random speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SateliteRandom : MonoBehaviour {
    public Sprite[] MisSprites;

    Animator MiAnimator;
    AnimationClip ClipViejo;
    
	// Use this for initialization
	void Start () {
        MiAnimator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
	    // ClipViejo starts null, so the first frame triggers; it is updated after the check, so
	    // each change fires once.
	    if (MiAnimator.GetCurrentAnimatorClipInfo(0)[0].clip != ClipViejo) {
            GetComponent<Image>().sprite = MisSprites[Random.Range(0, MisSprites.Length)];
            GetComponent<Image>().SetNativeSize();
            transform.rotation = Quaternion.identity;
            // The int overload of Random.Range excludes its upper bound, so speeds run from -15 to
            // 14.
            GetComponent<RotacionPropia>().velocidad = Random.Range(-15, 15);
        }
        ClipViejo = MiAnimator.GetCurrentAnimatorClipInfo(0)[0].clip;
 	}
}
