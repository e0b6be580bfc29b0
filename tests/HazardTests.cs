/*
 * Drives levels P1N4, P3N12 and P2N13 through the menus with a fixed random seed, flies the ship
 * with timed arrow-key phases, and then checks scene objects, tags, animator flags, camera shake
 * and saved profile keys. The static accessors look objects up by name on every access, so after a
 * reload they return the new scene's objects. Each assertion relies on the phases and waits before
 * it, so changing one duration shifts where the ship is when the later checks run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HazardTests : GameTest
{
	/// <summary>
	/// Found again on every access; GameObject.Find gives null when PLATO is missing, so
	/// GetComponent then throws instead of returning a value.
	/// </summary>
	static PlatoScript Ship => GameObject.Find("PLATO").GetComponent<PlatoScript>();
	static GameObject Any(string name) => Engine.AllObjects().FirstOrDefault(o => o.name == name);
	/// <summary>
	/// Reads only whether the sprite is drawn: the object stays active and findable while hidden,
	/// which is how the cone's stages are told apart.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
	/// <summary>
	/// The camera script's current shake amount; the mine and compactor tests compare it before and
	/// after an event.
	/// </summary>
	static float Shake => GameObject.Find("Main Camera").GetComponent<camScript>().Tiemblo;
	static ControlNiveles Control => GameObject.Find("_Scripts").GetComponent<ControlNiveles>();

	/// <summary>The rocks and pieces fall at random: a fixed seed makes each run the same.</summary>
	void StartLevel(string level)
	{
		Boot();
		Host.Wait(0.2f);
		// The seed is set after the planet menu has loaded and just before the level call, so the
		// level's random falls start from the same state on every run.
		PlayLevel(level, () => Random.InitState(1));
	}

	/// <summary>
	/// Mirrors ToFuelPad by swapping the single-key phases and keeping "LR" and every duration,
	/// e.g. ("R", 0.7f) becomes ("L", 0.7f), so the ship flies the mirror image of that path.
	/// </summary>
	static readonly (string, float)[] ToLeftPad = ToFuelPad.Select(p => (p.Item1 == "L" ? "R" : p.Item1 == "R" ? "L" : p.Item1, p.Item2)).ToArray();
	/// <summary>
	/// Holds Space for exactly one frame, 1 / Host.Fps seconds, then releases it.
	/// </summary>
	static void Boost() { Host.Key("Space", true); Host.Wait(1 / Host.Fps); Host.Key("Space", false); }

	[Fact]
	public void TheHazardsAboveTheFuelPadReactToTheShip()
	{
		StartLevel("P1N4");
		// The gate's Apreto flag starts true; it must read false once the ship has sat on the fuel
		// pad.
		Assert.True(GameObject.Find("Compuerta").GetComponent<Animator>().GetBool("Apreto"));
		Fly(ToFuelPad);
		Host.Wait(1.5f);
		// The fuse texts are compared with exact values, so they hold only for this seed, this
		// flight and the 1.5 s wait.
		Assert.Equal("5", GameObject.Find("Mina1").GetComponentInChildren<Text>().text);
		Assert.Equal("12", GameObject.Find("Mina2").GetComponentInChildren<Text>().text);
		Assert.False(GameObject.Find("Compuerta").GetComponent<Animator>().GetBool("Apreto"));
		Host.Wait(2);
		// Credits are read just before the climb through the coin, which must add exactly 10.
		float credits = Currency.SpaceCredits;
		Fly(("LR", 2.3f));
		Assert.True(GameObject.Find("Hojas").GetComponent<ParticleSystem>().isPlaying);
		Fly(("LR", 0.5f));
		Host.Wait(0.1f);
		Assert.Null(GameObject.Find("Moneda"));
		Assert.Equal(credits + 10, Currency.SpaceCredits);
		Assert.Null(GameObject.Find("Mina1"));
		Assert.Null(GameObject.Find("Mina2"));
		Assert.NotNull(GameObject.Find("MinaExplosion(Clone)"));

		// The next climb leaves the leaf particles and must push the ship upward faster than 4.
		Fly(("LR", 1.2f));
		Assert.False(GameObject.Find("Hojas").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(GameObject.Find("PLATO").GetComponent<Rigidbody2D>().velocity.y > 4);
		// The last climb hides one scenery sprite and turns off the collider of the next, shows
		// the volcano, stops the lava and kills the ship.
		Fly(("LR", 1.6f));
		Assert.False(Shown("planeta01_atlas_entorno_78"));
		Assert.False(GameObject.Find("planeta01_atlas_entorno_79").GetComponent<PolygonCollider2D>().enabled);
		Assert.True(GameObject.Find("VOLCAN").activeSelf);
		Assert.Equal(0, GameObject.Find("TRAMPA_LAVA").GetComponent<TrampaLava>().VelocidadSubida);
		Assert.True(Ship.muriendo);
		// Only the first two pilot flags are set, so this flight unlocks no pilot, unlike the
		// crate test below where index 6 turns to 't'.
		Assert.Equal("ttffffffffffffffffffff", PlayerPrefs.GetString("Pilotos"));
	}

	[Fact]
	public void AMineFuseHoldsWhilePausedThenItsBlastKillsTheShipAndSetsOffItsNeighbour()
	{
		StartLevel("P1N4");
		Assert.Null(GameObject.Find("MinaTopa"));
		Assert.Null(GameObject.Find("Mina3"));
		Fly(ToFuelPad);
		Host.Wait(1.5f);
		// PausoJuego toggles: this call pauses and the matching call below resumes.
		Host.Call("_Scripts", "PausoJuego");
		string left = GameObject.Find("Mina1").GetComponentInChildren<Text>().text;
		Host.Wait(4);
		Assert.NotNull(GameObject.Find("Mina1"));
		// Four paused seconds leave the fuse text as it was.
		Assert.Equal(left, GameObject.Find("Mina1").GetComponentInChildren<Text>().text);
		Host.Call("_Scripts", "PausoJuego");
		Host.Wait(3);
		Assert.NotNull(GameObject.Find("Mina1"));
		Host.Wait(2);
		// The mine is still there 3 s after resuming and gone 5 s after, so it blows inside that
		// window and takes Mina2 with it.
		Assert.Null(GameObject.Find("Mina1"));
		Assert.Null(GameObject.Find("Mina2"));
		Assert.True(Shake > 0);
		Assert.True(Ship.muriendo);
	}

	[Fact]
	public void TheSecretCrateOnP1N4BreaksUnderTheShipAndOpensPilot6()
	{
		StartLevel("P1N4");
		// The mirrored flight lands on the secret crate instead of the fuel pad.
		Fly(ToLeftPad);
		Host.Wait(2.5f);
		Assert.Null(GameObject.Find("CAJA_SECRETO"));
		Assert.NotNull(GameObject.Find("astillasCont(Clone)"));
		Assert.Equal("ttfffftfffffffffffffff", PlayerPrefs.GetString("Pilotos"));
		Assert.Equal(6, PlayerPrefs.GetInt("NuevoPortrait"));
		// Opening a pilot pauses the level, as the P1N3 pilot test also checks.
		Assert.True(Control.pausa);
	}

	[Fact]
	public void RisingLavaHoldsWhilePausedAndKillsTheShip()
	{
		StartLevel("P3N12");
		// The same mirrored flight on P3N12 changes no pilot flag; the check is about the lava.
		Fly(ToLeftPad);
		Host.Wait(3);
		Assert.Null(GameObject.Find("CAJA_SECRETO"));
		Assert.Equal("ttffffffffffffffffffff", PlayerPrefs.GetString("Pilotos"));
		Transform lava = GameObject.Find("TRAMPA_LAVA").transform;
		float y = lava.position.y;
		Assert.True(y > -4);
		Host.Call("_Scripts", "PausoJuego");
		Host.Wait(1);
		// While paused the lava keeps its height.
		Assert.Equal(y, lava.position.y);
		Host.Call("_Scripts", "PausoJuego");
		Host.Wait(2);
		Assert.True(Ship.muriendo);
		Assert.Equal(0, lava.GetComponent<TrampaLava>().VelocidadSubida);
		Assert.NotEmpty(lava.GetComponentsInChildren<FuegoLava>());
	}

	[Fact]
	public void TheBarrelAndThePlantExplodeAndPushTheShipAway()
	{
		StartLevel("P1N4");
		Fly(("R", 0.1f));
		// A 0.1 s nudge right sets off the barrel first, which throws the ship right; 0.1 s later
		// the plant goes off and throws it back left.
		Assert.Equal("BARRILEXPLOTANDO", GameObject.Find("Barril").tag);
		Assert.True(GameObject.Find("PLATO").GetComponent<Rigidbody2D>().velocity.x > 1);
		Host.Wait(0.1f);
		Assert.Equal("PLANTAEXPLOTANDO", GameObject.Find("Planta").tag);
		Assert.True(GameObject.Find("PLATO").GetComponent<Rigidbody2D>().velocity.x < 0);
		Host.Wait(0.5f);
		// Both tags step from EXPLOTANDO to EXPLOTADO and the ship survives both blasts.
		Assert.Equal("BARRILEXPLOTADO", GameObject.Find("Barril").tag);
		Assert.Equal("PLANTAEXPLOTADO", GameObject.Find("Planta").tag);
		Assert.False(Ship.muriendo);
	}

	[Fact]
	public void HardHitsStepTheConeThroughItsTwoStages()
	{
		StartLevel("P1N4");
		Host.Key("LeftArrow", true);
		Host.Key("RightArrow", true);
		Host.Wait(0.3f);
		// Both arrows stay held through the waits below, and the boost makes the hit hard enough
		// to move the cone from Conito to estado1.
		Boost();
		Host.Wait(0.6f);
		Assert.True(Shown("estado1") && !Shown("Conito"));
		Host.Wait(3.4f);
		// An empty key string holds neither arrow, so this releases both for 0.3 s before the
		// second boost moves the cone on to estado2.
		Fly(("", 0.3f));
		Boost();
		Host.Wait(0.2f);
		Assert.True(Shown("estado2") && !Shown("estado1"));
		Assert.Equal("ttffffffffffffffffffff", PlayerPrefs.GetString("Pilotos"));
	}

	[Fact]
	public void TheElectricTrapKillsTheShipAndItsPiecesTakeTheTrapColour()
	{
		StartLevel("P1N4");
		// Same phases as StartToFinish, but on P1N4 they end at the electric trap.
		Fly(("LR", 0.8f), ("L", 0.7f), ("LR", 0.9f), ("R", 0.5f), ("LR", 1.0f), ("L", 0.3f));
		Host.Wait(1);
		Assert.True(Ship.muriendo);
		Assert.Equal(GameObject.Find("Rayo").GetComponent<SpriteRenderer>().color, GameObject.Find("Electrocutado_sprite").GetComponent<SpriteRenderer>().color);
		Assert.Null(GameObject.Find("Tiznado(Clone)"));
	}

	[Fact]
	public void TheCompactorShakesTheCameraOnlyWithin25Units()
	{
		StartLevel("P1N4");
		Assert.Equal("Niveles/compactadora_oscuro", GameObject.Find("Compactadora").transform.Find("Fondo").GetComponent<SpriteRenderer>().sprite.name);
		float shake = Shake;
		// The far compactor's call leaves the shake as it was; the near one sets it to the passed
		// 0.5.
		Host.Call("CompactadoraLejos", "TiembloPantalla", "0.5");
		Assert.Equal(shake, Shake);
		Host.Call("Compactadora", "TiembloPantalla", "0.5");
		Assert.Equal(0.5f, Shake);
	}

	[Fact]
	public void BreakingEveryYellowLampOnP2N13OpensPilot9()
	{
		StartLevel("P2N13");
		Fly(ToFuelPad);
		Host.Wait(3.5f);
		Fly(("LR", 4.2f));
		Assert.Equal(9, PlayerPrefs.GetInt("NuevoPortrait"));
		Assert.Equal('t', PlayerPrefs.GetString("Pilotos")[9]);
		Assert.Equal('f', PlayerPrefs.GetString("Pilotos")[19]);
	}

	[Fact]
	public void RocksFallInBurstsShatterOnTheBumperFadeAndBurnInTheLava()
	{
		StartLevel("P2N13");
		Host.Wait(1);
		GameObject[] burst = Engine.AllObjects().Where(o => o.name == "ROCA_INICIAL").ToArray();
		// After 1 s the first burst holds two rocks; they are kept so the fade check below can
		// test them.
		Assert.Equal(2, burst.Length);
		float seen = Time.time;
		Transform goma = GameObject.Find("Goma").transform;
		float squash = 1;
		bool shattered = false;
		// Each burst's sizes are random: wait up to three bursts for a big rock to shatter.
		for (int i = 0; i < 60 && !(squash < 0.9f && shattered); i++)
		{
			// Up to 60 polls of 0.1 s, about 6 s; the bumper's smallest x scale is kept so a brief
			// squash still counts after it springs back.
			Host.Wait(0.1f);
			squash = Mathf.Min(squash, goma.localScale.x);
			shattered |= GameObject.Find("Humito(Clone)") != null;
		}
		Assert.True(squash < 0.9f && shattered);
		// Rocks fade out 4 to 5 s after they fall.
		Host.Wait(Mathf.Max(3, seen + 5.4f - Time.time));
		Assert.All(burst, r => Assert.True(r == null));
		Assert.NotEmpty(GameObject.Find("TRAMPA_LAVA").GetComponentsInChildren<FuegoLava>());
	}
}
