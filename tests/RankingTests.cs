/*
 * Tests the RANKING scene in its local and leaderboard modes, and the saving of the player's ship
 * on a separately started game server. Each test first seeds a profile through StartProfile, then
 * adds leaderboard scores and loads RANKING, which it drives by calling ARMADO_RANKING with a mode
 * and, for the new leaderboard mode, a friends flag. Server tests call StartServer before anything
 * else so GAME_SERVER_URL is set when the game reads it. In finally they stop the process and
 * clear the variable, so later tests run without a server address. WaitFor polls frames because
 * server replies arrive in real time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The RANKING scene, Play Games and the ship on the game server.
/// The main menu signs in on the first start; scores of other players come from the stand-in.</summary>
public class RankingTests : GameTest
{
	/// <summary>
	/// Every score the tests add or report goes to this board, and the level-finish test expects
	/// the P1N1 time to be reported here too.
	/// </summary>
	const string Board = "LEADERBOARD_ID_P1_01";

	/// <summary>A seeded profile, the player "Ana" with ship 5, and the main menu's first start, signed in or not.</summary>
	void StartProfile(bool signIn)
	{
		Boot();
		// One second lets the boot's new-profile seeding finish, as StartTests checks after the
		// same wait, so the name and ship written next come after it.
		Host.Wait(1);
		PlayerPrefs.SetString("PlayerName", "Ana");
		PlayerPrefs.SetInt("PlayerPortrait", 5);
		if (signIn) PlayGamesPlatform.SetStandInUser("u1", "Ana");
		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
	}

	static void LoadRanking() { Host.Load("RANKING"); Host.Wait(0.1f); }
	static Text Txt(string name) => GameObject.Find(name).GetComponent<Text>();
	/// <summary>
	/// The null-conditional returns null instead of throwing for a row with no sprite; Tint reads
	/// the row background alpha, which the assertions expect at 0.5 for the player's row and 0 for
	/// others.
	/// </summary>
	static string Ship(int row) => GameObject.Find("Piloto_chico_" + row).GetComponent<SpriteRenderer>().sprite?.name;
	static float Tint(int row) => GameObject.Find("Lista" + row).GetComponent<Image>().color.a;

	/// <summary>Runs frames until the condition holds (the game server answers in real time).</summary>
	static void WaitFor(Func<bool> done)
	{
		// Caps the wait at 300 frames, 5 seconds at 60 fps; the final assert fails the test if the
		// condition never held.
		for (int i = 0; i < 300 && !done(); i++) Host.Wait(1 / Host.Fps);
		Assert.True(done());
	}

	/// <summary>Starts the built server stand-in on a free loopback port and points GAME_SERVER_URL at it.</summary>
	static Process StartServer()
	{
		// The first line the server writes contains its URL, so everything from "http" onward
		// becomes GAME_SERVER_URL.
		var p = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GameServer.dll") + "\" 0") { RedirectStandardOutput = true });
		string line = p.StandardOutput.ReadLine();
		// Draining the rest of the redirected output keeps the pipe from filling up and blocking
		// the server process.
		p.StandardOutput.ReadToEndAsync();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", line.Substring(line.IndexOf("http")));
		return p;
	}

	static void StopServer(Process p)
	{
		p.Kill();
		// Waiting for exit guarantees the server is really gone before a test checks how the game
		// handles it being down.
		p.WaitForExit();
	}

	[Fact]
	public void LocalRankingShowsSeededPilotsAndThePlayerTinted()
	{
		StartProfile(false);
		string slot = "HighScore_P1N1_Pos";
		// Copies slots 2..9 into 3..10, dropping old slot 10, so slot 3 is free; counting down
		// copies each slot before it is overwritten.
		for (int k = 10; k > 2; k--) PlayerPrefs.SetString(slot + k, PlayerPrefs.GetString(slot + (k - 1)));
		// Entries read "time,ship,name": 10.5 shows as 00:10:50 and ship 5 as Plato_5.
		PlayerPrefs.SetString(slot + 3, "10.5,5,Ana");
		// Set to nonzero so the last assert proves that loading the ranking resets it to 0.
		PlayerPrefs.SetFloat("checkpoint_x", 3);
		LoadRanking();

		// Row 1 comes from the seeded best entry "08.71,16,", shown as 00:08:71 with ship
		// Plato_16.
		Assert.Equal("Kepler - 1 - Kepler entry", Txt("LevelNameTxt").text);
		Assert.Equal("Local Ranking", Txt("TITULORANKING").text);
		Assert.Equal("MC Queen", Txt("NombreCompetidor1Txt").text);
		Assert.Equal("00:08:71", Txt("Tiempo1Txt").text);
		Assert.Equal("Plato_16", Ship(1));
		Assert.Equal(0, Tint(1));
		Assert.Equal("Ana", Txt("NombreCompetidor3Txt").text);
		Assert.Equal("00:10:50", Txt("Tiempo3Txt").text);
		Assert.Equal("Plato_5", Ship(3));
		Assert.Equal(0.5f, Tint(3));
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Txt("Tiempo10Txt").text);
		Assert.Null(GameObject.Find("ButtonRkgGoogle"));
		Assert.Null(GameObject.Find("ButtonRkgGoogleAll"));
		Assert.Equal(0, PlayerPrefs.GetFloat("checkpoint_x"));
	}

	[Fact]
	public void GoogleRankingListsAllPlayersThenFriendsBestFirst()
	{
		StartProfile(true);
		// Scores are milliseconds: 9000 shows 00:09:00 and 72346 shows 01:12:35. Ana's 10600 sorts
		// between Carl's 10100 and Dora.
		PlayGamesPlatform.AddPlayerScore(Board, "b2", "Bea", 9000, true);
		PlayGamesPlatform.AddPlayerScore(Board, "c3", "Carl", 10100, false);
		PlayGamesPlatform.AddPlayerScore(Board, "d4", "Dora", 72346, true);
		Social.ReportScore(10600, Board, null);
		LoadRanking();
		Assert.NotNull(GameObject.Find("ButtonRkgGoogleFriends"));

		Host.Call("ARMADO_RANKING", "RANKING_GOOGLE_NUEVO", "false");
		Assert.Equal("Galaxy Ranking", Txt("TITULORANKING").text);
		// Only four scores exist, so row 5 is left blank.
		Assert.Equal(new[] { "Bea", "Carl", "Ana", "Dora", "" }, new[] { 1, 2, 3, 4, 5 }.Select(i => Txt("NombreCompetidor" + i + "Txt").text));
		Assert.Equal("00:09:00", Txt("Tiempo1Txt").text);
		Assert.Equal("01:12:35", Txt("Tiempo4Txt").text);
		Assert.Equal(0.5f, Tint(3));
		Assert.Equal(0, Tint(2));

		// Friends: Carl's row drops out, so Ana moves to row 2 with her own picture and ship.
		Host.Call("ARMADO_RANKING", "RANKING_GOOGLE_NUEVO", "true");
		Assert.Equal("Friends Ranking", Txt("TITULORANKING").text);
		Assert.Equal(new[] { "Bea", "Ana", "Dora", "" }, new[] { 1, 2, 3, 4 }.Select(i => Txt("NombreCompetidor" + i + "Txt").text));
		Assert.Equal(0.5f, Tint(2));
		Assert.Equal("image of u1", GameObject.Find("RawImage_2").GetComponent<RawImage>().texture.name);
		// Ana's ship appears only after a frame delay; no server is running here, so it falls back
		// to Plato_0 and a warning is logged.
		Host.Wait(0.1f);
		Assert.Equal("Plato_0", Ship(2));
		Assert.Contains(Engine.Log, l => l.StartsWith("Warning: "));

		Host.Call("ARMADO_RANKING", "RANKING_LOCAL");
		Assert.Equal("Local Ranking", Txt("TITULORANKING").text);
		Assert.Equal("MC Queen", Txt("NombreCompetidor1Txt").text);
	}

	[Fact]
	public void FriendsAfterTheFirstLoadReachScoresPastTheEleventh()
	{
		StartProfile(true);
		// Eleven scores from 1000 to 11000, all better than Ana's 60000, push her to 12th overall;
		// the friends list must still reach her and Bea's 90000 (01:30:00).
		for (int i = 1; i <= 11; i++) PlayGamesPlatform.AddPlayerScore(Board, "p" + i, "P" + i, 1000 * i, false);
		PlayGamesPlatform.AddPlayerScore(Board, "b2", "Bea", 90000, true);
		Social.ReportScore(60000, Board, null);
		LoadRanking();
		// Loads the plain leaderboard first, then switches to friends.
		Host.Call("ARMADO_RANKING", "RANKING_GOOGLE");
		Host.Call("ARMADO_RANKING", "RANKING_GOOGLE_NUEVO", "true");
		Assert.Equal(new[] { "Ana", "Bea" }, new[] { 1, 2 }.Select(i => Txt("NombreCompetidor" + i + "Txt").text));
		Assert.Equal("01:30:00", Txt("Tiempo2Txt").text);
	}

	[Fact]
	public void ShipIsSavedOnTheServerAndShownInTheRanking()
	{
		Process server = StartServer();
		try
		{
			StartProfile(true);
			SQLPHPHandler php = GameObject.Find("_VARIABLES").GetComponent<SQLPHPHandler>();
			// Starts at 9 so that logging "MiPlato: 0" proves LoadPlato replaced it with the
			// server's answer for a user with nothing saved yet.
			php.MiPlato = 9;
			Host.Call("_VARIABLES", "LoadPlato");
			WaitFor(() => Engine.Log.Contains("MiPlato: 0"));

			// Saves the profile's ship 5; the reload afterwards must return 5 for user u1.
			Host.Call("_VARIABLES", "PHPSavePlato");
			WaitFor(() => Engine.Log.Contains("Saved."));
			Host.Call("_VARIABLES", "LoadPlato");
			WaitFor(() => Engine.Log.Contains("MiPlato: 5"));
			Assert.Equal("u1", php.UserId);

			PlayGamesPlatform.AddPlayerScore(Board, "b2", "Bea", 9000, false);
			Social.ReportScore(10600, Board, null);
			LoadRanking();
			Host.Call("ARMADO_RANKING", "RANKING_GOOGLE");
			// Bea saved no ship, so she shows 0; Ana in row 2 shows her saved 5, with no warning
			// while the server answers.
			WaitFor(() => Ship(1) == "Plato_0" && Ship(2) == "Plato_5");
			Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Warning: "));
		}
		finally { StopServer(server); Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }
	}

	/// <summary>A level's finish: the time goes to the level's board in milliseconds, then the ship to the
	/// server; the first medal reports its achievement; MuestroRanking shows the board.</summary>
	[Fact]
	public void AFinishedLevelReportsItsTimeAndFirstMedalThenSavesTheShip()
	{
		Process server = StartServer();
		try
		{
			StartProfile(true);
			PlayLevel("P1N1");
			Fly(StartToFinish);
			Host.Wait(1.5f);
			// Slot 1 is taken as this run's time and converted to whole milliseconds, for example
			// 7.5 s to 7500.
			float time = float.Parse(PlayerPrefs.GetString("HighScore_P1N1_Pos1").Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);
			long ms = (long)Mathf.Round(time * 1000);
			int reported = Engine.Log.IndexOf("Play Games: score " + ms + " reported to " + Board);
			Assert.True(reported >= 0);
			// "Saved." must come after the score report, so the ship is saved only once the time
			// has gone out.
			WaitFor(() => Engine.Log.IndexOf("Saved.") > reported);
			Assert.Equal(100, PlayGamesPlatform.Achievements["ACHIEVEMENT_ID_1"]);
			Host.Call("PLATO", "MuestroRanking");
			// MuestroRanking writes the board's rows to the log, and its last line must be Ana
			// with the same millisecond score.
			Assert.Equal("  1. Ana " + ms, Engine.Log[^1]);
			Host.Call("_VARIABLES", "LoadPlato");
			WaitFor(() => Engine.Log.Contains("MiPlato: 5"));
		}
		finally { StopServer(server); Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }
	}

	[Fact]
	public void StoppedServerLogsTheErrorAndShowsShip0()
	{
		Process server = StartServer();
		try
		{
			StartProfile(true);
			Host.Call("_VARIABLES", "PHPSavePlato");
			WaitFor(() => Engine.Log.Contains("Saved."));
			// Stopping after the save makes the ranking's ship lookup fail.
			StopServer(server);

			Social.ReportScore(10600, Board, null);
			LoadRanking();
			Host.Call("ARMADO_RANKING", "RANKING_GOOGLE");
			WaitFor(() => Ship(1) == "Plato_0");
			Assert.Contains(Engine.Log, l => l.StartsWith("Warning: "));
		}
		finally { if (!server.HasExited) StopServer(server); Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }
	}
}
