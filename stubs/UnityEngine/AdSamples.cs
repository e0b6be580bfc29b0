// Stand-ins for the ad SDKs' sample scripts that the game finds on _VARIABLES. Outside code: each
// call goes to the ad stand-in (UnityEngine.Advertisements), which records and prints it.
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
	public void ShowRewardedAd(string zone)
	{
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = r => Debug.Log("Rewarded ad (" + zone + "): " + r) });
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void RequestBanner() { Advertisement.Shown.Add("banner"); Debug.Log("Ad requested: banner"); }
	public void RequestInterstitial() { Advertisement.Shown.Add("interstitial"); Debug.Log("Ad requested: interstitial"); }
}
