/*
 * Grows one set of transforms from zero size and slides another toward x = 3 while the Fades
 * component on _Scripts reports Animar. Start stores a random speed in each transform's z scale, 3
 * to 5 for growth and 1 to 3 for sliding, and shifts the sliding ones 2 units right. Update uses
 * that z times deltaTime as the lerp rate, so each item eases in at its own pace.
 */
using UnityEngine;

public class AnimoCosas : MonoBehaviour {

    public Transform[] TransformsTamanio;
    public Transform[] TransformsPos;

    Fades FaderScript;

	// Use this for initialization
	void Start () {
        if (TransformsTamanio != null)
        {
            foreach (Transform _transform in TransformsTamanio)
            {
                _transform.localScale = new Vector3(0,0,UnityEngine.Random.Range(3f,5f));
            }
        }
        if (TransformsPos != null)
        {
            foreach (Transform _transform in TransformsPos)
            {
                _transform.localScale = new Vector3(1,1,UnityEngine.Random.Range(1f, 3f));
                _transform.position = new Vector3(_transform.position.x+2, _transform.position.y);
            }
        }


        FaderScript = GameObject.Find("_Scripts").GetComponent<Fades>();
    }
	
	// Update is called once per frame
	void Update () {
        if (FaderScript.Animar)
        {
            foreach (Transform _transform in TransformsTamanio)
            {
                // The z component carries the stored speed and is kept unchanged, while only x and
                // y grow.
                float Scalita = Mathf.Lerp(_transform.localScale.x, 1,_transform.localScale.z*Time.deltaTime);
                _transform.localScale = new Vector3(Scalita,Scalita,_transform.localScale.z);
            }
            foreach (Transform _transform in TransformsPos)
            {
                float PosSum = Mathf.Lerp(_transform.position.x, 3, _transform.localScale.z * Time.deltaTime);
                _transform.position = new Vector3(PosSum, _transform.position.y,_transform.position.z);
            }
        }




            
    }
}
