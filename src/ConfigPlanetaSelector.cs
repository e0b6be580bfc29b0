/*
 * Sets up one planet card from the string saved under "P" plus NumeroPlaneta: its first character
 * unlocks the planet and the rest mark its levels. Start fills the name, planet and cloud sprites,
 * the lock label, button state and frame through the myGroup references, plus a cleared-track
 * count and a star total from leaderboard entries. Update keeps the MODELO child scaled by
 * TamanioMult/100.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable, ExecuteInEditMode]
public class myGroup
{
	public GameObject PlanetaLockedGO;
	public GameObject PlanetaGO;
	public Text NumPistas;
	public Text NombrePlanetaText;
	public Image ImagenFRAME;
	public Sprite TexturaFrameUNLOCKED;
	public Sprite TexturaFrameLOCKED;
}

[ExecuteInEditMode]
public class ConfigPlanetaSelector : MonoBehaviour {

	public string NombrePlaneta;
	public string NumeroPlaneta;
	public Sprite Planeta;
	public Sprite Nubes;
	public bool Desbloqueado;
	float Tamanio;
	int CantTotal;
	int CantDesbl;

	/// <summary>
	/// Scene references switched between the locked and unlocked look in Start.
	/// </summary>
	public myGroup Lockeado;

	public float TamanioMult = 100;
	// Use this for initialization
	void Start () {

		string CadenaPlaneta = PlayerPrefs.GetString ("P"+NumeroPlaneta);

		Desbloqueado = false;
		if(CadenaPlaneta[0] == 't')
		{
			Desbloqueado = true;
		}
		// With "ttttf", CantTotal is 4 and CantDesbl is 3.
		CantTotal = CadenaPlaneta.Length - 1;
		CantDesbl = 0;
		for (int b = 1; b<=CantTotal; b++ )
		{
			if(CadenaPlaneta[b] == 't')
			{
				CantDesbl++;
			}
		}

		// The highest unlocked track counts only if its position-11 entry has a non-empty first
		// field; with "ttttf" on planet 1 and "HighScore_P1N3_Pos11" empty, the card shows 2/4.
		string Recordero = PlayerPrefs.GetString("HighScore_P"+NumeroPlaneta+"N"+CantDesbl+"_Pos11");
		if(Recordero.Split(',')[0].Length == 0 && CantDesbl>0)
		{
			CantDesbl--;
		}

		Lockeado.NombrePlanetaText.text = NombrePlaneta;

		foreach (SpriteRenderer s in GetComponentsInChildren<SpriteRenderer>()) 
		{
			if(s.name == "Planeta")
			{
				s.sprite = Planeta;
			}
			else if (s.name == "Nubes")
			{
				s.sprite = Nubes;
			}
		}
		foreach (Text t in GetComponentsInChildren<Text>()) 
		{
			if(t.name == "LockedText")
			{
				if (Desbloqueado == true)
				{
					t.text = "UNLOCKED";
					t.color = Color.green;
					GetComponent<Button>().interactable = true;

					Lockeado.PlanetaLockedGO.SetActive(false);
					Lockeado.PlanetaGO.SetActive(true);
					Lockeado.NumPistas.color = Color.white;
					Lockeado.ImagenFRAME.sprite = Lockeado.TexturaFrameUNLOCKED;
				}
				else
				{
					t.text = "LOCKED";
					t.color = Color.red;
					GetComponent<Button>().interactable = false;

					Lockeado.PlanetaLockedGO.SetActive(true);
					Lockeado.PlanetaGO.SetActive(false);
					Lockeado.NumPistas.color = Color.grey;
					Lockeado.ImagenFRAME.sprite = Lockeado.TexturaFrameLOCKED;

				}
			}

			if(t.name == "NumPistas")
			{
				t.text = CantDesbl + "/" + CantTotal;
			}

			if(t.name == "NumEstrellas")
			{
				int CantidadEstrellas = 0;

				string LvlNow;
				LvlNow =  "P" +NumeroPlaneta+"N";

				// Tracks 1 to 15 are always scanned, whatever CantTotal is; each adds the value of
				// its first filled position.
				for(int I = 1; I <=15; I++)
				{
					//Del 1 al 3 vale 3 
					//Del 4 al 6 vale 2 
					//Del 7 al 10 vale 1 
					//Del 11 vale nada 
					
					for (int J = 1; J <= 11; J++)
					{
						string datosPos = PlayerPrefs.GetString ("HighScore_"+LvlNow+I+"_Pos"+J);
						
						// Only the first filled position counts per track; a position-11 entry
						// adds nothing, and neither does a position with no entry stored.
						if(datosPos.Split(',').Length > 2 && datosPos.Split(',')[2] != string.Empty)
						{					
							
							if(J < 4 )
							{
								CantidadEstrellas +=3;
							}
							else if (J > 6 && J < 11)
							{
								CantidadEstrellas +=1;
							}
							else if (J <= 6)
							{
								CantidadEstrellas +=2;
							}
							else
							{
								break;
							}
							
							break;
						}
					}		
				}

				// The maximum shown is three stars per track in the planet string.
				t.text = CantidadEstrellas + "/" + (CantTotal*3);
			}


		}

	}
	
	// Update is called once per frame
	void Update () {
	
		// A TamanioMult of 0 falls back to scale 1; 150 gives 1.5.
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
