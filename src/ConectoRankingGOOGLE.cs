using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class ConectoRankingGOOGLE : MonoBehaviour {
	

	GameObject BT_GP;
	GameObject BT_HELP;
	GameObject BT_GP_off;
	GameObject BT_GP_off_bg;

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate ();
		BT_GP = GameObject.Find ("BOTON_GooglePlayConnect");
		BT_GP_off = GameObject.Find ("BOTON_GooglePlayDisconnect");
		BT_GP_off_bg = GameObject.Find ("FondoBotonGP");
		// Hides the pause canvas at menu start; Find returns only active objects, so this throws
		// if it is already inactive.
		GameObject.Find("Canvas_PAUSE").SetActive(false); //Fix por el popup nativo que no desaparece mas 
		
		//first start game ?
		if (PlayerPrefs.HasKey ("Played") != true)
		{
			PlayerPrefs.SetInt ("Played", 1);
			//Conecta con Google Play Services
			PlayGamesPlatform.Instance.Authenticate( (bool success) => {
				if (success) {
					// AUTENTICACION EXITOSA
					Debug.Log ("Authentication successful");
					// Built only for the log; the fields come from the platform's local user after
					// authentication.
					string userInfo = "Username: " + Social.localUser.userName + 
						"\nUser ID: " + Social.localUser.id + 
							"\nIsUnderage: " + Social.localUser.underage;
					Debug.Log (userInfo);

					//Desactiva el boton de conectar a Google Play
					BT_GP.SetActive(false);
					PlayerPrefs.SetString("googleplay", "true");
				}
				else
				{
					// LA AUTENTICACION FALLO
					Debug.Log("Authentication failed");
					PlayerPrefs.SetString("googleplay", "false");
					
					//Activa el boton de conectar a Google Play
					BT_GP.SetActive(true);
				}
			});
		}
		else
		{
			// A saved "true" hides the connect button even when the session is not authenticated
			// right now.
			if(PlayGamesPlatform.Instance.IsAuthenticated () == true || PlayerPrefs.GetString("googleplay") == "true")
			{
				//Desactiva el boton activado si esta conectado
				BT_GP.SetActive(false);

			}
			else
			{
				//Activa el boton de conectar a Google Play
				BT_GP.SetActive(true);
			}

		}

		// Polls sign-in state every second and overrides whatever the branches above set, so the
		// buttons follow the live session.
		InvokeRepeating ("chckBtGP", 1, 1);
		
	}

	void chckBtGP()
	{
		if(PlayGamesPlatform.Instance.IsAuthenticated () == true)
		{
			BT_GP.SetActive(false);
			BT_GP_off.SetActive(true);
			BT_GP_off_bg.SetActive(true);
		}
		else
		{
			BT_GP.SetActive(true);
			BT_GP_off.SetActive(false);
			BT_GP_off_bg.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Activate must run before Authenticate so Social calls route to Play Games.
	/// </summary>
	public void BtnConnectGoogle() //Para el boton
	{
			PlayGamesPlatform.Activate ();
			//Conecta con Google Play Services
			PlayGamesPlatform.Instance.Authenticate( (bool success) => {
				if (success) {
					// AUTENTICACION EXITOSA
					Debug.Log ("Authentication successful");
					string userInfo = "Username: " + Social.localUser.userName + 
						"\nUser ID: " + Social.localUser.id + 
							"\nIsUnderage: " + Social.localUser.underage;
					Debug.Log (userInfo);
					
					//Desactiva el boton de conectar a Google Play
					BT_GP.SetActive(false);
					PlayerPrefs.SetString("googleplay", "true");
				}
				else
				{
					// LA AUTENTICACION FALLO
					Debug.Log("Authentication failed");
					PlayerPrefs.SetString("googleplay", "false");
					
					//Activa el boton de conectar a Google Play
					BT_GP.SetActive(true);
				}
			});
			


	}

	public void BtnDisconnectGoogle() //Para el boton
	{
		// The saved flag is cleared too, otherwise the start-up check would keep the connect
		// button hidden.
		PlayGamesPlatform.Instance.SignOut ();
		PlayerPrefs.SetString ("googleplay", "false");
		BT_GP.SetActive (true);
	}
}
