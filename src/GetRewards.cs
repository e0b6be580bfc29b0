/*
 * Manages three rewards on the rewards screen, each flagged in PlayerPrefs by the string "true"
 * under Reward_A, Reward_B or Reward_C. Start disables the buttons of claimed rewards. The video
 * reward also stores a deadline two hours ahead in Reward_A_timer, and RegaloTimer counts down to
 * it and reopens that reward when it passes. The two sharing rewards pay 500 credits through
 * Currency.Curr. The video reward unlocks plate 4 through DesbloqueoPLATOnum, or pays 200 credits
 * when that plate is already owned.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class GetRewards : MonoBehaviour {

    DateTime TiempoRegalo;
    int Compare;
    double dif;

    Text TimerText;

    // Use this for initialization
    void Start () {

        TimerText = GameObject.Find("Regalo1").transform.FindChild("TimerText").GetComponent<Text>();

        if (PlayerPrefs.GetString("Reward_A") == "true")
        {
            GameObject.Find("BT_VideoAd").GetComponent<Button>().interactable = false;
            GameObject.Find("Regalo1").GetComponent<swapImage>().RegaloOff();
            // Keeps an existing deadline, so reloading the scene doesn't restart the two hours.
            if (!PlayerPrefs.HasKey("Reward_A_timer"))
            {
                string TiempoBase = DateTime.Now.AddHours(2).ToString();
                PlayerPrefs.SetString("Reward_A_timer", TiempoBase);
            }
            StartCoroutine("RegaloTimer");
        }
        if (PlayerPrefs.GetString("Reward_B") == "true")
        {
            GameObject.Find("BT_Sharing").GetComponent<Button>().interactable = false;
            GameObject.Find("Regalo2").GetComponent<swapImage>().RegaloOff();

        }
        if (PlayerPrefs.GetString("Reward_C") == "true")
        {
            GameObject.Find("BT_ShareTweet").GetComponent<Button>().interactable = false;
            GameObject.Find("Regalo3").GetComponent<swapImage>().RegaloOff();
        }
	}
	// Update is called once per frame
	void Update () {
	    
	}

    public void RegaloTimerFn()
    {
        StartCoroutine("RegaloTimer");

    }

    IEnumerator RegaloTimer()
    {
        TimerText.gameObject.SetActive(true);

        // The deadline is stored as a DateTime string, and dif is the remaining time in days; an
        // unparsable value leaves dif not positive, so the reward reopens at once.
        DateTime.TryParse(PlayerPrefs.GetString("Reward_A_timer"), out TiempoRegalo);
        dif = TiempoRegalo.ToOADate() - DateTime.Now.ToOADate();
        while (dif >0)
        {
            Debug.Log("TIMER: " + DateTime.FromOADate(dif).Hour +":" + DateTime.FromOADate(dif).Minute.ToString("00") + ":" + DateTime.FromOADate(dif).Second.ToString("00"));
            // FromOADate turns the day fraction into a time of day: a dif of 0.0625 is 1.5 hours
            // and shows as 1:30:00.
            TimerText.text = DateTime.FromOADate(dif).Hour + ":" + DateTime.FromOADate(dif).Minute.ToString("00") + ":" + DateTime.FromOADate(dif).Second.ToString("00");
            dif = TiempoRegalo.ToOADate() - DateTime.Now.ToOADate();
            yield return null;
        }
        TimerText.gameObject.SetActive(false);
        GameObject.Find("BT_VideoAd").GetComponent<Button>().interactable = true;
        GameObject.Find("Regalo1").GetComponent<swapImage>().RegaloOn();
        PlayerPrefs.SetString("Reward_A", "false");
    }

    public void videoAd()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            GameObject.Find("_VARIABLES").GetComponent<UnityAdsExample>().ShowRewardedAd("Boton");
            GameObject.Find("BT_VideoAd").GetComponent<Button>().interactable = false;
            GameObject.Find("Regalo1").GetComponent<swapImage>().RegaloOff();
            string TiempoBase = DateTime.Now.AddHours(2).ToString();
            PlayerPrefs.SetString("Reward_A_timer", TiempoBase);

            PlayerPrefs.SetString("Reward_A", "true");

            // Stopping first means only one countdown runs, and it reads the fresh deadline.
            StopCoroutine("RegaloTimer");
            StartCoroutine("RegaloTimer");

            // The plate is granted in this same call, right after the ad is requested.
            DesbloqueoPLATOnum(4);
        }
    }
    public void shareFB()
    {
        Application.OpenURL("https://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.RenreLia.SpaceRally&t=SpaceRally");
        GameObject.Find("BT_Sharing").GetComponent<Button>().interactable = false;
        Currency.Curr.SpaceCredit(500);
        GameObject.Find("Regalo2").GetComponent<swapImage>().RegaloOff();
        // No timer resets Reward_B or Reward_C, so Start keeps these buttons disabled on later
        // visits.
        PlayerPrefs.SetString("Reward_B", "true");
    }

    public void shareTweet()
    {
        Application.OpenURL("https://twitter.com/home?status=https%3A//play.google.com/store/apps/details?id=com.RenreLia.SpaceRally");

        GameObject.Find("BT_ShareTweet").GetComponent<Button>().interactable = false;
        Currency.Curr.SpaceCredit(500);
        GameObject.Find("Regalo3").GetComponent<swapImage>().RegaloOff();
        PlayerPrefs.SetString("Reward_C", "true");
    }

    /// <summary>
    /// Edits the same 't'/'f' "Pilotos" string the collection screen reads: with "ttfff" and
    /// NumPlato 4 it saves "ttfft", records 4 in NuevoPortrait, sets NUEVO_PLATO to 1 and fades in
    /// the new-plate popup; an owned plate gives 200 credits instead.
    /// </summary>
    public void DesbloqueoPLATOnum(int NumPlato)
    {
        string miShipCollection = PlayerPrefs.GetString("Pilotos");
        if (miShipCollection[NumPlato] == 'f')
        {
            miShipCollection = miShipCollection.Remove(NumPlato , 1);
            miShipCollection = miShipCollection.Insert(NumPlato, "t");
            PlayerPrefs.SetString("Pilotos", miShipCollection);
            PlayerPrefs.SetInt("NuevoPortrait", NumPlato);
            PlayerPrefs.SetInt("NUEVO_PLATO", 1);

            GameObject.Find("PopUpNewPlato").GetComponent<Animator>().SetTrigger("FadeIn");
        }
        else {
            Currency.Curr.SpaceCredit(200);
        }
    }
}
