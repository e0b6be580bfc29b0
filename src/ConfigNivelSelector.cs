/*
 * Configures one level button in a level-select scene from saved progress. Start reads the
 * planet's unlock string and leaderboard entries from PlayerPrefs and finds the best stored
 * position and time. It then sets the picture, number, time text, medal or trophy icon and whether
 * the button can be pressed. A level that is reached but not beaten sets the scene's
 * SelectorNiveles NivelActual to itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[ExecuteInEditMode]
public class ConfigNivelSelector : MonoBehaviour {

	bool DEMO;

	public bool LiveEdit;
	public Sprite Imagen;
	public string NumNivel;
	public bool DESBLOQUEADO;
	float Tamanio;
	float MejorTiempoEste;
	/// <summary>
	/// Best leaderboard position, 1 to 11; each search first sets 12, so a level with no filled
	/// entry falls to the switch's default case, as does 0 when no search runs.
	/// </summary>
	int PosicionEste;
	Text TextoPos;
	bool miReloj;
	bool escuelita;
	string NombreEscena;

	// Use this for initialization
	void Start () {
	
		

		NombreEscena = SceneManager.GetActiveScene().name;

		DEMO = false;
		if(GameObject.Find("_VARIABLES") != null)
		{
			if(GameObject.Find("_VARIABLES").GetComponent<Variables>().DEMO == true)
			{
				DEMO = true;
			}
		}

		if(NombreEscena != "LogoLoco")
		{
			// The sixth character of the scene name is used as the planet digit in every key
			// below; '0' marks escuelita, which later shows trophies instead of position medals.
			if(NombreEscena[5] == '0')
			{
				escuelita = true;
			}

			// For example, planet digit '1' and NumNivel "4" read character 4 of the string stored
			// under "P1"; 't' means the level is unlocked.
			if(PlayerPrefs.GetString ("P" + NombreEscena[5])[int.Parse(NumNivel)] == 't')
			{
				DESBLOQUEADO = true;
				if(escuelita == false)
				{
					if(DEMO == false)
					{
						if( int.Parse(NumNivel) < 15)
						{
							// The best position is looked up only once the following level is
							// unlocked; otherwise this level is the one still in progress and
							// becomes the selector's NivelActual.
							if(PlayerPrefs.GetString("P"+NombreEscena[5])[int.Parse(NumNivel)+1] == 't')
							{
								PosicionEste = 12;
								//Buscar mejor Posicion e ingresarla en PosicionEste
								string GetLevel = "P"+NombreEscena[5]+"N"+NumNivel; //Ejemplo P1N1
								// Scans positions 1 to 11 in order and stops at the first entry
								// whose third comma field is not empty, taking its first field as
								// the time; with positions 1–3 empty and 4 filled, PosicionEste
								// becomes 4.
								for (int J = 1; J <= 11; J++)
								{
							
									if(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[2] != string.Empty)
									{
										MejorTiempoEste = float.Parse(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[0]);	
										PosicionEste = J;
										break;
									}
								}
							}
							else
							{
								GameObject.Find("Selector").GetComponent<SelectorNiveles>().NivelActual = int.Parse(NumNivel); //Asigno el nivel en el que se quedo.
							}
						}
						else
						{
							// Level 15 and above check the next planet instead: for digit '1' that
							// is character 1 of "P2". Planet '3' skips that check and always
							// searches.
							if(NombreEscena[5] != '3')
							{
								if(PlayerPrefs.GetString("P"+(int.Parse(NombreEscena[5].ToString())+1))[1] == 't')
								{
						
									PosicionEste = 12;
									//Buscar mejor Posicion e ingresarla en PosicionEste
									string GetLevel = "P"+NombreEscena[5]+"N"+NumNivel; //Ejemplo P1N1
									for (int J = 1; J <= 11; J++)
									{
									
										if(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[2] != string.Empty)
										{
											MejorTiempoEste = float.Parse(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[0]);	
											PosicionEste = J;
											break;
										}
									}
								}
							}
							else
							{
								PosicionEste = 12;
								//Buscar mejor Posicion e ingresarla en PosicionEste
								string GetLevel = "P"+NombreEscena[5]+"N"+NumNivel; //Ejemplo P1N1
								for (int J = 1; J <= 11; J++)
								{
								
									if(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[2] != string.Empty)
									{
										MejorTiempoEste = float.Parse(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[0]);	
										PosicionEste = J;
										break;
									}
								}
							}
						}
					}
					else
					{
						// In demo mode any unlocked level below 15 searches whether or not the
						// next is unlocked, and NivelActual is set when the next character is 'f';
						// levels 15 and above stay at position 0.
						if( int.Parse(NumNivel) < 15)
						{
							PosicionEste = 12;
							//Buscar mejor Posicion e ingresarla en PosicionEste
							string GetLevel = "P"+NombreEscena[5]+"N"+NumNivel; //Ejemplo P1N1
							for (int J = 1; J <= 11; J++)
							{
								
								if(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[2] != string.Empty)
								{
									MejorTiempoEste = float.Parse(PlayerPrefs.GetString ("HighScore_"+GetLevel+"_Pos"+J).Split(',')[0]);	
									PosicionEste = J;
									break;
								}
							}

							if(PlayerPrefs.GetString("P"+NombreEscena[5])[int.Parse(NumNivel)+1] == 'f')
							{

								GameObject.Find("Selector").GetComponent<SelectorNiveles>().NivelActual = int.Parse(NumNivel); //Asigno el nivel en el que se quedo.

							}

						}
					}
				}


			}
			else
			{
				DESBLOQUEADO=false;
			}



			//Cambiar imagen interior
			foreach (Image i in GetComponentsInChildren<Image>()) 
			{
				if(i.name == "Imagen")
				{
					i.sprite = Imagen;
				}
			}
			foreach (Text t in GetComponentsInChildren<Text>()) 
			{
				if(t.name == "NumeroNivel")
				{
					t.text = NumNivel;
				}
				if(t.name == "TxtTiempo")
				{
					// MejorTiempoEste stays 0 when no search ran or nothing was found, which shows
					// "GO!" and, through miReloj, hides the Relojito icon.
					if(MejorTiempoEste != 0)
					{
						t.text = FormatTimer(MejorTiempoEste);
						t.lineSpacing = 1;
						t.fontSize = 30;

						miReloj = true;
					}
					else
					{
						miReloj = false;
						t.text = "GO!  ";
						t.lineSpacing = 0.91f;
						t.fontSize = 70;
					}
				}

				// TextoPos is captured here and used in the Image loop below, so this Text loop
				// has to run first.
				if(t.name == "TxtPosicion")
				{
					TextoPos = t;
				}
			}

			//Desbloqueado Sí o No
			if(DESBLOQUEADO == true)
			{
				foreach (Image i in GetComponentsInChildren<Image>()) 
				{
					if(i.name == "FrameOff")
					{
						i.enabled = false;
					}
					if(i.name == "ICONO")
					{
						// The position text starts hidden and only the matched switch cases show
						// it again.
						TextoPos.enabled = false;
						if(escuelita==false)
						{

							TextoPos.color = Color.yellow;
							TextoPos.fontSize = 40;
							i.enabled = true;



							// Positions 1–3 get sprite 3 with an ordinal suffix, 4–6 sprite 2,
							// 7–10 sprite 1, and 11 sprite 0 with "unseeded".
							switch ( PosicionEste )
							{
								
							case 1:
								TextoPos.enabled = true;
								TextoPos.text = PosicionEste.ToString() + "st";
								i.sprite = Resources.LoadAll<Sprite>("COPAS/Estrellitas")[3];
								i.SetNativeSize();
								break;
								
							case 2:
								TextoPos.enabled = true;
								TextoPos.text = PosicionEste.ToString() + "nd";
								TextoPos.fontSize = 35;
								i.sprite = Resources.LoadAll<Sprite>("COPAS/Estrellitas")[3];
								i.SetNativeSize();
								break;
								
							case 3:
								TextoPos.enabled = true;
								TextoPos.text = PosicionEste.ToString() + "rd";
								TextoPos.fontSize = 35;
								i.sprite = Resources.LoadAll<Sprite>("COPAS/Estrellitas")[3];
								i.SetNativeSize();
								break;
								
							case 4:
							case 5:
							case 6:		
								TextoPos.color = Color.white;
								TextoPos.fontSize = 30;
								i.sprite = Resources.LoadAll<Sprite>("COPAS/Estrellitas")[2];
								i.SetNativeSize();
								TextoPos.enabled = true;
								TextoPos.text = PosicionEste.ToString() + "th";
								break;
								
							case 7:
							case 8:
							case 9:	
							case 10:
								TextoPos.color = Color.white;
								TextoPos.fontSize = 30;
								i.sprite = Resources.LoadAll<Sprite>("COPAS/Estrellitas")[1];
								i.SetNativeSize();
								TextoPos.enabled = true;
								TextoPos.text = PosicionEste.ToString() + "th";
								break;
								
							case 11:
								i.sprite = Resources.LoadAll<Sprite>("COPAS/Estrellitas")[0];
								TextoPos.enabled = true;
								TextoPos.color = Color.cyan;
								TextoPos.fontSize = 15;
								TextoPos.text = "unseeded";
								break;
								
							// Reached with 12 (no entry found) or 0 (no search): icon and text are
							// hidden and this level becomes the selector's NivelActual.
							default:
								
								i.enabled = false;
								i.SetNativeSize();
								TextoPos.enabled = false;
								GameObject.Find("Selector").GetComponent<SelectorNiveles>().NivelActual = int.Parse(NumNivel); //Asigno el nivel en el que se quedo.
								break;
								
							} //CIERRE SWITCH
						}
						else //Espacial
						{
							// In escuelita the last level, or one whose next level is still
							// locked, gets trophy sprite 7; a level whose next level is unlocked
							// gets sprite 8.
							if(int.Parse(NumNivel) == PlayerPrefs.GetString("P"+NombreEscena[5]).Length-1)
							{							
								i.sprite = Resources.LoadAll<Sprite>("COPAS/trofeos")[7];
							}
							else
							{
								if(PlayerPrefs.GetString("P"+NombreEscena[5])[int.Parse(NumNivel)+1] == 't')
								{
									i.sprite = Resources.LoadAll<Sprite>("COPAS/trofeos")[8];
								}
								else
								{
									i.sprite = Resources.LoadAll<Sprite>("COPAS/trofeos")[7];
								}
							}
						}
					}
					// The clock icon ends enabled exactly when a best time was displayed.
					if(i.name == "Relojito")
					{
						i.enabled = true;
						if(miReloj==false)
						{
							i.enabled = false;
						}
						else
						{
							i.enabled = true;
						}
					}

				}
				GetComponent<Button>().interactable = true;		
			}
			else
			{
				foreach (Image i in GetComponentsInChildren<Image>()) 
				{
					if(i.name == "FrameOff")
					{
						i.enabled = true;
					}
				}
				GetComponent<Button>().interactable = false;
			}
		}


	}
	
	// Update is called once per frame
	void Update () {

		// With ExecuteInEditMode this also runs in the editor; LiveEdit re-applies only the
		// picture, number and the public DESBLOQUEADO lock state.
		if (LiveEdit == true)
		{
			foreach (Image i in GetComponentsInChildren<Image>()) 
			{
				if(i.name == "Imagen")
				{
					i.sprite = Imagen;
				}
			}
			foreach (Text t in GetComponentsInChildren<Text>()) 
			{
				if(t.name == "NumeroNivel")
				{
					t.text = NumNivel;
				}
			}
			if(DESBLOQUEADO == true)
			{
				foreach (Image i in GetComponentsInChildren<Image>()) 
				{
					if(i.name == "FrameOff")
					{
						i.enabled = false;
					}
				}
				GetComponent<Button>().interactable = true;
			}
			else
			{
				foreach (Image i in GetComponentsInChildren<Image>()) 
				{
					if(i.name == "FrameOff")
					{
						i.enabled = true;
					}
				}
				GetComponent<Button>().interactable = false;
			}
		}


	}


	/// <summary>
	/// Splits seconds into minutes, seconds and hundredths, each floored and padded to two digits:
	/// 125.678 gives 2, 5 and floor(0.678·100)=67, so "02:05:67".
	/// </summary>
	string FormatTimer(float tiempo)
	{
		float minutos = Mathf.Floor(tiempo/60);
		float segundos =  Mathf.Floor(tiempo%60);
		float centesimas = Mathf.Floor((tiempo-(minutos*60)-segundos)*100);
		string mTime = minutos.ToString("00")+":"+segundos.ToString("00")+":"+centesimas.ToString("00");
		return mTime;
	}
}
