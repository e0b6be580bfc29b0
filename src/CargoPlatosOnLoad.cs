/*
 * On Start, adds one child per the stored "CantidadPlatos" count, loading PLATO0, PLATO1 and so on
 * from Resources and laying them in a row; a name already present as a child is skipped.
 */
using UnityEngine;

public class CargoPlatosOnLoad : MonoBehaviour {

	int CantidadPlatos;

	// Use this for initialization
	void Start () {
		CantidadPlatos = (PlayerPrefs.GetInt ("CantidadPlatos"));

		for (int i = 0; i <= CantidadPlatos - 1; i++)
		{
			if(transform.FindChild("PLATO"+i) == null)
			{
				GameObject myPLATO = Instantiate( Resources.Load("PLATOS_MENU/PLATO"+i)) as GameObject;
				myPLATO.name = "PLATO" + i;
				myPLATO.transform.SetParent(transform);
				// Each plate sits 5 units further along x, so index 3 lands at local x 15.
				myPLATO.transform.localPosition = new Vector3(i*5,-1.06f,0f);
				myPLATO.transform.localScale = new Vector3(2f,2f,2f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
