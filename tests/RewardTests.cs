/*
 * Tests the main menu's rewards: the rewarded video ad, the two share links, the gift timers
 * stored in PlayerPrefs, and the credits counter with its animation and limits. Menu, On, Sprite,
 * Text and Get are helpers from the base class.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class RewardTests : MenuTest
{
	[Fact]
	public void VideoAdOpensPilotFourAndStartsTheCountdown()
	{
		Menu("MenuPrincipal");
		Host.Call("GetRewards", "videoAd");
		// With no ad ready, nothing is shown and the button stays on.
		Assert.Empty(Advertisement.Shown);
		Assert.True(On("BT_VideoAd"));

		Advertisement.SetReady("rewardedVideo", true);
		Host.Call("GetRewards", "videoAd");
		Host.Wait(0.05f);
		Assert.Equal(new[] { "rewardedVideo" }, Advertisement.Shown);
		// Index 4 of Pilotos becomes 't', unlocking pilot four; the popup plays, the gift turns
		// off and a roughly two-hour countdown starts.
		Assert.Equal('t', PlayerPrefs.GetString("Pilotos")[4]);
		Assert.Equal(4, PlayerPrefs.GetInt("NuevoPortrait"));
		Assert.Contains("FadeIn", Get<Animator>("PopUpNewPlato").triggers);
		Assert.False(On("BT_VideoAd"));
		Assert.Equal("UI/Regalo_Off", Sprite("Regalo1"));
		Assert.Equal("true", PlayerPrefs.GetString("Reward_A"));
		Assert.Matches(@"^1:59:\d\d$", Text("Regalo1/TimerText"));
	}

	[Fact]
	public void AnAdWithPilotFourOwnedPays200()
	{
		// The first five pilots are already owned, so the ad pays 200 credits on top of the
		// starting 100 instead of a pilot.
		Menu("MenuPrincipal", () => PlayerPrefs.SetString("Pilotos", "ttttt" + new string('f', 17)));
		Advertisement.SetReady("rewardedVideo", true);
		Host.Call("GetRewards", "videoAd");
		Assert.Equal(300f, PlayerPrefs.GetFloat("SpaceCredits"));
		Assert.Equal(0, PlayerPrefs.GetInt("NuevoPortrait"));
	}

	[Fact]
	public void SharesCreditAndStayOffAfterARestart()
	{
		Menu("MenuPrincipal");
		Host.Call("GetRewards", "shareFB");
		Host.Call("GetRewards", "shareTweet");
		// Starting from 100, the two shares add 1000 between them.
		Assert.Equal(1100f, PlayerPrefs.GetFloat("SpaceCredits"));
		Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL: https://www.facebook.com/sharer.php"));
		Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL: https://twitter.com/home?status="));

		Boot();
		Host.Wait(2.1f);
		Assert.Equal("MenuPrincipal", Scene);
		Assert.False(On("BT_Sharing") || On("BT_ShareTweet"));
		Assert.Equal("UI/Regalo_Off", Sprite("Regalo2"));
		Assert.Equal("UI/Regalo_Off", Sprite("Regalo3"));
		Assert.True(On("BT_VideoAd"));
		Assert.Equal("UI/Regalo_On", Sprite("Regalo1"));
	}

	[Fact]
	public void APassedDeadlineGivesTheGiftBackAndOneAheadCountsDown()
	{
		Menu("MenuPrincipal", () =>
		{
			PlayerPrefs.SetString("Reward_A", "true");
			// The deadline is stored as text in the current culture and lies one minute in the
			// past, so loading resets Reward_A to false.
			PlayerPrefs.SetString("Reward_A_timer", DateTime.Now.AddMinutes(-1).ToString());
		});
		Assert.True(On("BT_VideoAd"));
		Assert.Equal("UI/Regalo_On", Sprite("Regalo1"));
		Assert.False(Active("TimerText"));
		Assert.Equal("false", PlayerPrefs.GetString("Reward_A"));

		PlayerPrefs.SetString("Reward_A", "true");
		PlayerPrefs.SetString("Reward_A_timer", DateTime.Now.AddMinutes(30).ToString());
		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
		Assert.False(On("BT_VideoAd"));
		// With 30 minutes left, the timer reads 0:30:00 or 0:29:ss depending on how much time
		// passed since it was set.
		Assert.Matches(@"^0:(29:\d\d|30:00)$", Text("Regalo1/TimerText"));
	}

	[Fact]
	public void CreditsAreAddedCountedShownAndKept()
	{
		Boot();
		Host.Wait(2.5f);
		Assert.Equal(100f, Currency.SpaceCredits);
		Assert.Equal(true, Host.Call("CreditsCounter", "SpaceCredit", "50"));
		Assert.Equal(150f, PlayerPrefs.GetFloat("SpaceCredits"));
		Text creditos = Get<Text>("CreditsTxt");
		// The display counts up toward 150 while enlarged and reaches it, back at normal scale,
		// after two seconds, when the "+50" clone is gone.
		Assert.Equal("110", creditos.text);
		Assert.True(creditos.transform.localScale.x > 1.3f);
		Assert.Equal("+50", Text("ImgTxt(Clone)/Numero"));
		Host.Wait(2);
		Assert.Equal("150", creditos.text);
		Assert.Equal(1f, creditos.transform.localScale.x, 2);
		Assert.Null(GameObject.Find("ImgTxt(Clone)"));

		Boot();
		Host.Wait(2.5f);
		Assert.Equal("150", Text("CreditsTxt"));
	}

	[Fact]
	public void SpendsBelowZeroOrOfZeroAreRefused()
	{
		Menu("MenuPrincipal");
		// A spend larger than the balance of 100, or a zero change, is refused and changes
		// nothing; -100, which lands exactly on 0, is accepted.
		Assert.Equal(false, Host.Call("CreditsCounter", "SpaceCredit", "-101"));
		Assert.Equal(false, Host.Call("CreditsCounter", "SpaceCredit", "0"));
		Assert.Equal(100f, Currency.SpaceCredits);
		Assert.Equal(100f, PlayerPrefs.GetFloat("SpaceCredits"));
		Assert.Null(GameObject.Find("ImgTxt(Clone)"));
		Assert.Equal(true, Host.Call("CreditsCounter", "SpaceCredit", "-100"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("SpaceCredits"));
		Assert.Equal("-100", Text("ImgTxt(Clone)/Numero"));
	}

	[Fact]
	public void TheCounterSlidesOutOnOtherScenesAndBackInOnMenus()
	{
		Menu("MenuPrincipal");
		// AllObjects is used because the counter is inactive on some scenes, where GameObject.Find
		// would not return it.
		GameObject creditos = Engine.AllObjects().First(o => o.name == "CreditsTxt");
		Assert.True(creditos.activeSelf);
		Host.Load("MenuP1");
		Host.Wait(1.5f);
		Assert.False(creditos.activeSelf);
		Host.Load("MenuSeleccionPlato");
		Host.Wait(0.02f);
		Assert.True(creditos.activeSelf);
		// On a menu scene it starts off to the right and slides in to x = -110.
		Assert.True(creditos.GetComponent<Text>().rectTransform.anchoredPosition.x > 100);
		Host.Wait(1.5f);
		Assert.Equal(-110f, creditos.GetComponent<Text>().rectTransform.anchoredPosition.x);
	}
}
