/*
 * Shows or hides collection slots from the saved "Pilotos" string once, in Start: the child named
 * "Plato" plus index i stays active only when character i is 't'.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollectionCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {

        string miShipCollection = PlayerPrefs.GetString("Pilotos");

        Debug.Log("platos.Length: " + miShipCollection.Length);
        Debug.Log("transform.childCount: " + this.transform.childCount);
        // With "tft" and five children, Plato0 and Plato2 stay visible, while Plato1 and the slots
        // past the string's end, Plato3 and Plato4, are hidden.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (i < miShipCollection.Length)
            {
                if (miShipCollection[i] == 't')
                {
                   
                }
                else {

                    this.transform.FindChild("Plato" + i).gameObject.SetActive(false);
                }
            }
            else {

                this.transform.FindChild("Plato" + i).gameObject.SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
