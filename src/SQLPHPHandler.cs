/*
 * Saves and fetches the player's Plato value on a web service keyed by the social platform's local
 * user id. WWW coroutines poll each frame until the request finishes or reports an error.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class SQLPHPHandler : MonoBehaviour {

	public string UserId;
	public int MiPlato;

	// Use this for initialization
	void Start()
	{
	}

	public void PHPSavePlato()
	{
        // Takes the saved PlayerPortrait preference and the signed-in user's id, then starts the
        // upload.
        MiPlato = PlayerPrefs.GetInt ("PlayerPortrait");
		UserId = Social.localUser.id;
		StartCoroutine(SavePlatoById(UserId, MiPlato));
	}

	public void LoadPlato()
	{
		// Uses whatever UserId currently holds, which is only set from the platform by
		// PHPSavePlato.
		StartCoroutine(GetPlato(UserId));
	}
	
	public IEnumerator SavePlatoById(string _UserId, int _Plato)
	{
		WWW www = new WWW("http://juegos.renrelia.example/spacerally/SavePlato.php?UserId=" + WWW.EscapeURL(_UserId ?? "") + "&Plato=" + _Plato);
		while(!www.isDone && string.IsNullOrEmpty(www.error))
		{
			yield return null;
		}
		
		if(string.IsNullOrEmpty(www.error))
		{
			print(www.text);
		}else{
			Debug.LogWarning(www.error);
		}
	}
	
	public IEnumerator GetPlato(string _UserId)
	{
        int PlatoDefault = 0;
		WWW www = new WWW("http://juegos.renrelia.example/spacerally/CheckPlato.php?UserId=" + WWW.EscapeURL(_UserId ?? ""));
		while(!www.isDone && string.IsNullOrEmpty(www.error))
		{
			yield return null;
		}
		
		if(string.IsNullOrEmpty(www.error))
		{
			// A reply of "No Id." falls back to 0; any other text is parsed as an integer.
			if (www.text != "No Id.") {
				MiPlato = int.Parse (www.text);
			} else {
                MiPlato = PlatoDefault;
			}
			print("MiPlato: " + MiPlato);
		}else{
			Debug.LogWarning(www.error);
		}
	}
}
