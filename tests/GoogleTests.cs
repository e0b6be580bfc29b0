using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>On the main menu: ConectoRankingGOOGLE signs in on the first start and keeps the
/// connect and disconnect buttons in step with the session; BT_Ranking shows the leaderboard.</summary>
public class GoogleTests : MenuTest
{
	static bool Connect => Active("BOTON_GooglePlayConnect");
	static bool Disconnect => Active("BOTON_GooglePlayDisconnect") && Active("FondoBotonGP");

	[Fact]
	public void FirstStartSignsInAndTheButtonsSignOutAndInAgain()
	{
		Menu("MenuPrincipal", () => PlayGamesPlatform.SetStandInUser("u1", "Ana"));
		Assert.Equal("true", PlayerPrefs.GetString("googleplay"));
		Assert.False(Connect);
		Host.Wait(1);
		Assert.True(Disconnect);
		Host.Call("BT_Ranking", "BtnRanking");
		Assert.Contains("Play Games: all leaderboards (0)", Engine.Log);

		Host.Call("GooglePlay", "BtnDisconnectGoogle");
		Assert.False(Social.localUser.authenticated);
		Assert.Equal("false", PlayerPrefs.GetString("googleplay"));
		Assert.True(Connect);
		Host.Wait(1);
		Assert.False(Disconnect);

		Host.Call("GooglePlay", "BtnConnectGoogle");
		Assert.Equal("true", PlayerPrefs.GetString("googleplay"));
		Host.Wait(1);
		Assert.True(Disconnect && !Connect);
	}

	[Fact]
	public void WithoutAUserSignInFailsAndTheRankingButtonTriesAgain()
	{
		Menu("MenuPrincipal");
		Assert.Equal("false", PlayerPrefs.GetString("googleplay"));
		Assert.True(Connect);
		Host.Call("BT_Ranking", "BtnRanking");
		Assert.Equal(2, Engine.Log.FindAll(l => l == "Play Games: sign-in failed").Count);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Play Games: leaderboard") || l.StartsWith("Play Games: all"));
	}

	/// <summary>Later starts do not sign in: the saved flag sets the connect button until the first check.</summary>
	[Fact]
	public void LaterStartsFollowTheSavedFlagUntilTheFirstCheck()
	{
		Menu("MenuPrincipal", () => PlayGamesPlatform.SetStandInUser("u1", "Ana"));
		Host.Call("GooglePlay", "BtnDisconnectGoogle");
		Menu("MenuPrincipal", () => PlayGamesPlatform.SetStandInUser("u1", "Ana"));
		Assert.True(Connect);
		Assert.False(Social.localUser.authenticated);

		PlayerPrefs.SetString("googleplay", "true");
		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
		Assert.False(Connect);
		Host.Wait(1);
		Assert.True(Connect);
	}
}
