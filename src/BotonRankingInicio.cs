using UnityEngine;

public class BotonRankingInicio : MonoBehaviour
{

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void BtnRanking()
    {
        // Opens the leaderboard UI when signed in. Otherwise it only signs in, and the user must
        // press again.
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {
            });

        }

    }
}
