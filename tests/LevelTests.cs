/*
 * Plays levels end to end through the menus with a chosen name and pilot, and checks fuel,
 * checkpoint, timer, pause, death, the high-score table, rewards, unlocks and the scenes the level
 * buttons load. The profile carries over between scene loads within a test, so later parts see
 * what earlier finishes saved. Most tests fly the shared phases from GameTest and then wait, so
 * the positions and values checked depend on those timings.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static PlatoScript Ship => GameObject.Find("PLATO").GetComponent<PlatoScript>();
	static Rigidbody2D Body => GameObject.Find("PLATO").GetComponent<Rigidbody2D>();
	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	/// <summary>
	/// First throws when no object has the name; the hazard tests' Any returns null instead.
	/// </summary>
	static GameObject Any(string name) => Engine.AllObjects().First(o => o.name == name);
	static Animator Anim(string name) => Any(name).GetComponent<Animator>();
	/// <summary>
	/// Reads the saved credits key directly, after the finish has written it.
	/// </summary>
	static float Credits => PlayerPrefs.GetFloat("SpaceCredits");

	/// <summary>Starts the game, picks the name and pilot as the menus do, and goes to the level through the menus.</summary>
	void StartLevel(string level, int pilot = 3)
	{
		Boot();
		Host.Wait(0.2f);
		PlayerPrefs.SetString("PlayerName", "Ana");
		PlayerPrefs.SetInt("PlayerPortrait", pilot);
		// Name and pilot are written after boot but before the menus load, so the level shows the
		// chosen pilot; the default 3 gives the Piloto_chico_3 portrait and the ",3,Ana" score
		// rows.
		PlayLevel(level);
	}


	static void Boost() { Host.Key("Space", true); Host.Wait(1 / Host.Fps); Host.Key("Space", false); }

	[Fact]
	public void FlyingBurnsFuelAndTheFuelPadRefillsAndSavesTheCheckpoint()
	{
		StartLevel("P1N1");
		// Every run of P1N1 starts at (0, -0.06); the death and reset checks below expect the ship
		// back at this spot.
		Assert.Equal(new Vector2(0, -0.06f), Body.position);
		Assert.Equal("Piloto_chico_3", GameObject.Find("Portrait").GetComponent<Image>().sprite.name);
		Assert.Equal("00:00:00", Text("timerGUI"));
		// The pad's sprite keeps what a call sets; an earlier checkpoint at the pad's height doesn't stop it saving.
		SpriteRenderer pad = GameObject.Find("plat_RECARGA").GetComponent<SpriteRenderer>();
		Host.Call("plat_RECARGA", "cambioSprite", "true");
		// The sprite is read one frame after the call.
		Host.Wait(1 / Host.Fps);
		Assert.Equal("Niveles/recarga_on", pad.sprite.name);
		Host.Call("plat_RECARGA", "cambioSprite", "false");
		PlayerPrefs.SetFloat("checkpoint_y", -0.66f);

		// Only the first phase, both arrows for 0.8 s: enough to climb above 0.3, burn fuel below
		// 80 and start the timer.
		Fly(ToFuelPad.Take(1).ToArray());
		Assert.True(Body.position.y > 0.3f && Ship.combustible < 80);
		Assert.NotEqual("00:00:00", Text("timerGUI"));
		Assert.True(GameObject.Find("PulgarIzq").GetComponent<Image>().enabled);
		// The camera follows the ship 0.02 above it, compared to three decimals.
		Assert.Equal(Body.position.y + 0.02f, GameObject.Find("Main Camera").transform.position.y, 3);
		Fly(ToFuelPad.Skip(1).Take(1).ToArray());
		// The left arrow alone tilts the ship to a negative rotation and drifts it right.
		Assert.True(Body.rotation < -2 && Body.velocity.x > 0.5f);

		Fly(ToFuelPad.Skip(2).ToArray());
		Host.Wait(0.5f);
		Assert.True(Ship.combustible < 30);
		Assert.True(Anim("LowFuel").GetBool("Visible"));
		Host.Wait(3.5f);
		// About 4 s on the pad refills the fuel to its full 80, hides the low-fuel warning and
		// saves x 5 as the checkpoint.
		Assert.Equal(80, Ship.combustible);
		Assert.False(Anim("LowFuel").GetBool("Visible"));
		Assert.Equal(5, PlayerPrefs.GetFloat("checkpoint_x"));
		Assert.Equal(-0.66f, PlayerPrefs.GetFloat("checkpoint_y"));
		Assert.True(PlayerPrefs.GetFloat("TiempoCheckpoint") > 4);
		Assert.Equal("Niveles/recarga_on", pad.sprite.name);

		Boost();
		// The brake counter shows x2 after the first boost and still after a second one 0.3 s
		// later.
		Assert.Equal("x2", Text("FrenoCargas"));
		Assert.True(Body.velocity.y > 5);
		Host.Wait(0.3f);
		Boost();
		Assert.Equal("x2", Text("FrenoCargas"));

		Host.Call("_Scripts", "PausoJuego");
		Host.Wait(0.5f);
		Vector2 held = Body.position;
		string timer = Text("timerGUI");
		Host.Wait(0.5f);
		// While paused, position and timer hold and the velocity reads zero; one frame after
		// resuming, the ship rises faster than 3 again.
		Assert.Equal(held, Body.position);
		Assert.Equal(Vector2.zero, Body.velocity);
		Assert.Equal(timer, Text("timerGUI"));
		Host.Call("_Scripts", "PausoJuego");
		Host.Wait(1 / Host.Fps);
		Assert.True(Body.velocity.y > 3);

		Fly(("LR", 1));
		Assert.True(Ship.combustible < 70);
		// FUEL_Emergencia refills to 80 at once, without the pad.
		Ship.FUEL_Emergencia();
		Assert.Equal(80, Ship.combustible);
	}

	[Fact]
	public void LandingOnTheFinishPadPlacesTheTimeAndOpensTheNextLevel()
	{
		StartLevel("P1N1");
		// Positions 1 to 11 are read before the run so the shift below can be checked.
		string[] before = Enumerable.Range(1, 11).Select(i => PlayerPrefs.GetString("HighScore_P1N1_Pos" + i)).ToArray();
		float credits = Credits;
		Fly(StartToFinish);
		Host.Wait(1.5f);

		string row = PlayerPrefs.GetString("HighScore_P1N1_Pos1");
		// A row is "time,pilot,name"; this run wins first place with pilot 3 and the name Ana.
		Assert.EndsWith(",3,Ana", row);
		float time = float.Parse(row.Split(',')[0], CultureInfo.InvariantCulture);
		Assert.InRange(time, 3, 8.7f);
		// Each earlier row moves down one place: old row 1 becomes row 2, up to old row 10
		// becoming row 11, and old row 11 is gone.
		for (int i = 2; i <= 11; i++) Assert.Equal(before[i - 2], PlayerPrefs.GetString("HighScore_P1N1_Pos" + i));
		Assert.Equal(Text("timerGUI"), Text("bestTime"));
		Assert.Equal("tttfffffffffffff", PlayerPrefs.GetString("P1"));
		Assert.Equal("P1N2", PlayerPrefs.GetString("NivelActual"));
		// First place pays 300 credits and one medal.
		Assert.Equal(credits + 300, Credits);
		Assert.Equal(1, PlayerPrefs.GetInt("Medals"));
		Assert.True(GameObject.Find("Cong_A").activeSelf);
		Assert.Equal("1st PLACE", Text("TxtPosition"));
		Assert.Equal(Text("timerGUI"), Text("TxtYourTime"));
		Assert.Contains("FadeIn", Anim("PopUpCongrats").triggers);
		// Nobody signed in on the main menu: the finish reports nothing and still completes.
		Assert.Contains("Play Games: sign-in failed", Engine.Log);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Play Games: score"));

		string shown = Text("TxtYourTime");
		Host.Call("_Scripts", "NextLEVEL");
		Host.Wait(0.1f);
		// NextLEVEL loads the following level of the same planet.
		Assert.Equal("P1N2", Scene);
		// Back on the level menu, the first tile shows the run and the second is open.
		Host.Call("_Scripts", "VOLVER_SELECCION_NIVEL");
		Host.Wait(0.1f);
		Assert.Equal(shown, GameObject.Find("Nivel1").transform.Find("TxtTiempo").GetComponent<Text>().text);
		Assert.Equal("1st", GameObject.Find("Nivel1").transform.Find("TxtPosicion").GetComponent<Text>().text);
		Assert.True(GameObject.Find("Nivel2").GetComponent<Button>().interactable);
	}

	[Fact]
	public void AFinishOnADeviceWithADecimalCommaStoresTimesWithAPoint()
	{
		CultureInfo device = CultureInfo.CurrentCulture;
		try
		{
			// Under a culture with a decimal comma, a time must still be saved with a point, so
			// the row format and parsing above keep working.
			CultureInfo.CurrentCulture = new CultureInfo("es-ES");
			StartLevel("P1N1");
			Fly(StartToFinish);
			Host.Wait(1.5f);
			Assert.Matches(@"^\d+\.\d+,3,Ana$", PlayerPrefs.GetString("HighScore_P1N1_Pos1"));
			// The table's former first row moves down to row 2 unchanged.
			Assert.Equal("08.71,16,", PlayerPrefs.GetString("HighScore_P1N1_Pos2"));
			Assert.Equal("1st PLACE", Text("TxtPosition"));
		}
		finally { CultureInfo.CurrentCulture = device; }
	}

	[Fact]
	public void HittingTheCeilingCostsTheLifeAndReloadsTheLevel()
	{
		StartLevel("P1N1");
		AudioSource music = GameObject.Find("_MUSIC").GetComponent<AudioSource>();
		Boost();
		// A boost and 1.6 s of full thrust from the start reach the ceiling.
		Fly(("LR", 1.6f));
		Assert.True(Ship.muriendo);
		Assert.Null(GameObject.Find("MODELO"));
		Assert.NotNull(GameObject.Find("NaveExplosion(Clone)"));
		// The explosion scatters from 5 to 8 pieces.
		Assert.InRange(Engine.AllObjects().Count(o => o.name == "PiezasExplosion(Clone)"), 5, 8);
		Assert.False(music.isPlaying);
		Assert.Contains("Out", Anim("GUI_container").triggers);
		Host.Wait(1.2f);
		// 1.2 s after the crash the credits text is hidden.
		Assert.False(GameObject.Find("_VARIABLES").transform.Find("CreditsCounter/Canvas/CreditsTxt").gameObject.activeSelf);

		Host.Wait(0.5f);
		// At 1.7 s the level has reloaded: the ship is back at the start, no longer dying, and no
		// popup is open.
		Assert.Equal("P1N1", Scene);
		Assert.False(Ship.muriendo);
		Assert.Equal(new Vector2(0, -0.06f), Body.position);
		Assert.False(Any("Canvas_POPUPS").activeSelf);
	}

	[Fact]
	public void ACrashAfterTheCheckpointAsksAndRespawnsRightOfItWithASecondAdded()
	{
		StartLevel("P1N1");
		Fly(ToFuelPad);
		Host.Wait(2);
		float saved = PlayerPrefs.GetFloat("TiempoCheckpoint");
		Boost();
		Fly(("LR", 1.6f));
		Host.Wait(1.6f);
		Assert.Equal("P1N1", Scene);
		// With a checkpoint saved, a crash does not reload at once: it opens the crash popup and
		// pauses the level.
		Assert.True(GameObject.Find("Canvas_POPUPS").activeSelf);
		Assert.Contains("Visible", Anim("PopUpCrash").triggers);
		Assert.True(GameObject.Find("_Scripts").GetComponent<ControlNiveles>().pausa);

		Host.Call("_Scripts", "ReseteoNivelChkPoint");
		Host.Wait(0.2f);
		// ReseteoNivelChkPoint respawns the ship one unit right of the checkpoint, x 5 + 1 = 6,
		// and adds one second to the saved time.
		Assert.Equal(new Vector2(6, -0.06f), Body.position);
		Assert.Equal(saved + 1, PlayerPrefs.GetFloat("TiempoCheckpoint"));
		Assert.Contains("Visible", Anim("Penalizacion").triggers);
		Host.Wait(1);
		Fly(("LR", 0.2f));
		// The level timer carries on from the saved time plus the penalty.
		Assert.True(Ship.TiempoNivel > saved + 1);

		Host.Call("_Scripts", "BT_resetGame");
		Host.Wait(1 / Host.Fps);
		Assert.Contains("Visible", Anim("PopUpCrash").triggers);
		Host.Call("_Scripts", "ReseteoNivel");
		Host.Wait(0.2f);
		// ReseteoNivel restarts from the start and clears both the checkpoint x and its time.
		Assert.Equal(new Vector2(0, -0.06f), Body.position);
		Assert.Equal(0, PlayerPrefs.GetFloat("checkpoint_x"));
		Assert.Equal(0, PlayerPrefs.GetFloat("TiempoCheckpoint"));
		Host.Call("_Scripts", "BT_resetGame");
		Host.Wait(0.1f);
		// With the checkpoint cleared, the same reset button no longer raises the crash popup.
		Assert.False(Any("Canvas_POPUPS").activeSelf);
		Assert.DoesNotContain("Visible", Anim("PopUpCrash").triggers);
	}

	[Fact]
	public void AFirstPlaceOnP1N3OpensPilot2AfterPlayingAnotherPlanet()
	{
		StartLevel("P2N1");
		// PlayLevel goes back through the main menu and the planet menu, so P1N3 is reached after
		// playing P2N1.
		PlayLevel("P1N3");
		Fly(StartToFinish);
		Host.Wait(1.5f);
		Assert.StartsWith("ttt", PlayerPrefs.GetString("Pilotos"));
		Assert.Equal(2, PlayerPrefs.GetInt("NuevoPortrait"));
		Assert.Contains("FadeIn", Anim("PopUpNewPlato").triggers);
		Assert.True(GameObject.Find("_Scripts").GetComponent<ControlNiveles>().pausa);
	}

	[Fact]
	public void Level10OpensTheNextPlanetOnceButNoPlanetPastTheLastAndASlowerRunThanTheOwnBestIsNotSeeded()
	{
		StartLevel("P1N10");
		float credits = Credits;
		Fly(StartToFinish);
		Host.Wait(1.5f);
		Assert.StartsWith("ttf", PlayerPrefs.GetString("P2"));
		// Finishing level 10 opens the next planet's level 1 and pays a 500 bonus on top of the
		// 300 for first place.
		Assert.Equal(credits + 500 + 300, Credits);
		Assert.Equal("Natur", Text("TxtPlaneta"));
		Assert.Equal("PLANETAS/02", GameObject.Find("Planeta").GetComponent<Image>().sprite.name);
		string[] table = Enumerable.Range(1, 11).Select(i => PlayerPrefs.GetString("HighScore_P1N10_Pos" + i)).ToArray();

		Host.Load("P1N10");
		Host.Wait(1.1f);
		// A short thrust and a second of idling before the same flight make this run slower than
		// the saved best.
		Fly(("LR", 0.1f), ("", 1));
		Fly(StartToFinish);
		Host.Wait(1.5f);
		Assert.Equal(table, Enumerable.Range(1, 11).Select(i => PlayerPrefs.GetString("HighScore_P1N10_Pos" + i)));
		Assert.Equal("Not seeded", Text("TxtPosition"));
		Assert.True(GameObject.Find("Cong_D").activeSelf);
		// A slower run changes no table row, pays nothing and adds no medal.
		Assert.Equal(credits + 800, Credits);
		Assert.Equal(1, PlayerPrefs.GetInt("Medals"));

		// Planet 3 is the last: its level 10 pays the place alone, its level 15 stays the current level.
		PlayLevel("P3N10");
		Fly(StartToFinish);
		Host.Wait(1.5f);
		Assert.Equal("1st PLACE", Text("TxtPosition"));
		Assert.Equal(credits + 800 + 300, Credits);
		Assert.Equal('t', PlayerPrefs.GetString("P3")[11]);
		PlayLevel("P3N15");
		Fly(StartToFinish);
		Host.Wait(1.5f);
		// P3N15 is planet 3's last level, so the finish leaves it as the current level.
		Assert.Equal("P3N15", PlayerPrefs.GetString("NivelActual"));
	}

	[Fact]
	public void TheLastLessonIsApprovedWithItsTickAndOpensPlanet1()
	{
		StartLevel("P0N4");
		// Lessons hide the level timer, and their ticks show which lessons are already passed.
		Assert.False(GameObject.Find("timerGUI").GetComponent<Text>().enabled);
		Assert.True(GameObject.Find("Tick3").GetComponent<Image>().enabled);
		Assert.False(GameObject.Find("Tick4").GetComponent<Image>().enabled);
		Fly(StartToFinish);
		Host.Wait(1);
		Assert.Equal("Lesson 4 APPROVED", Text("TxtNivelEscuela"));
		Assert.Contains("Visible", Anim("PopUpEscuela").triggers);
		Assert.True(GameObject.Find("Tick4").GetComponent<Image>().enabled);
		Assert.Equal("Kepler", Text("TxtPlaneta"));
		Assert.Equal("P1N1", PlayerPrefs.GetString("NivelActual"));
	}

	[Fact]
	public void TheLevelButtonsLoadTheNextLevelPlanetMenuOrFinal()
	{
		Boot();
		Host.Wait(0.2f);
		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
		// Loading levels directly skips the menus: a mid-planet level leads to its next level,
		// planet 1's last level to planet 2's menu, planet 3's last level to FINAL, and the last
		// lesson to planet 1's menu.
		foreach (var (level, next) in new[] { ("P2N4", "P2N5"), ("P1N15", "MenuP2"), ("P3N15", "FINAL"), ("P0N4", "MenuP1") })
		{
			Host.Load(level);
			Host.Wait(0.1f);
			Host.Call("_Scripts", "NextLEVEL");
			Host.Wait(0.1f);
			Assert.Equal(next, Scene);
		}
		Host.Load("P1N7");
		Host.Wait(0.1f);
		Host.Call("_Scripts", "VOLVER_SELECCION_NIVEL");
		Host.Wait(0.1f);
		Assert.Equal("MenuP1", Scene);
		// Going back from a level loads its planet's menu with the planet's name.
		Assert.Equal("Planet Kepler", Text("TextoNombrePlaneta"));
	}
}
