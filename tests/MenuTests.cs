/*
 * MenuTest boots a profile with the name Ana set, runs an optional hook that writes more profile
 * keys before the scene loads, and offers helpers that read UI state by object path. MenuTests
 * uses these to check the name and pilot picker, buying and unlocking pilots, the main menu's
 * buttons and settings switches, quitting and data deletion, and the planet and level selectors.
 * The helpers look objects up on every call, so they see the current scene after a reload.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Menu tests start from a seeded first-launch profile with a player name, then load the menu.</summary>
public abstract class MenuTest : GameTest
{
	protected void Menu(string scene, Action prefs = null)
	{
		Boot();
		Host.Wait(0.05f);
		PlayerPrefs.SetString("PlayerName", "Ana");
		// The hook runs after boot and before the load, so the menu reads the seeded keys when it
		// starts.
		prefs?.Invoke();
		Host.Load(scene);
		Host.Wait(0.05f);
	}

	/// <summary>The active object named by the path's first part, then its children along the rest.</summary>
	protected static T Get<T>(string path)
	{
		// Splits at the first slash only: "Selector/Nivel1/TxtTiempo" finds Selector and then the
		// child path "Nivel1/TxtTiempo" under it.
		string[] p = path.Split('/', 2);
		Transform t = GameObject.Find(p[0]).transform;
		return (p.Length > 1 ? t.Find(p[1]) : t).GetComponent<T>();
	}
	protected static string Text(string path) => Get<Text>(path).text;
	/// <summary>
	/// Gives the override sprite's name, or null when no override is set.
	/// </summary>
	protected static string Sprite(string path) => Get<Image>(path).overrideSprite?.name;
	protected static bool On(string path) => Get<Button>(path).interactable;
	/// <summary>
	/// Checks activeInHierarchy on an object from Engine.AllObjects, so it can answer false where
	/// GameObject.Find would find nothing; First throws if the name is missing.
	/// </summary>
	protected static bool Active(string name) => Engine.AllObjects().First(o => o.name == name).activeInHierarchy;
}

public class MenuTests : MenuTest
{
	[Fact]
	public void NameAndPilotAreSavedAndTheNextStartGoesToTheMainMenu()
	{
		Boot();
		Host.Wait(2.5f);
		// A profile with no name starts on the pilot picker, where OK stays off and saving an
		// empty name writes nothing.
		Assert.Equal("MenuSeleccionPlato", Scene);
		Assert.False(On("BT_OK"));
		Host.Call("InputNombre", "GuardoNombre");
		Assert.False(PlayerPrefs.HasKey("PlayerName"));

		Host.Type("InputNombre", "Ana");
		Host.Call("Selector", "SiguienteItm");
		Host.Wait(0.1f);
		Assert.True(On("BT_OK"));
		// One SiguienteItm moves from pilot 0 to pilot 1, and that index is saved as
		// PlayerPortrait.
		Assert.Equal("Betty Boost", Text("NombrePilotoTEXT_ON"));
		Host.Call("InputNombre", "GuardoNombre");
		Assert.Equal("Ana", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerPortrait"));

		Boot();
		Host.Wait(2.5f);
		// With a name saved, the next start goes straight to the main menu.
		Assert.Equal("MenuPrincipal", Scene);
		Assert.Equal("Ana", Text("TextoNombre"));
	}

	[Fact]
	public void NavButtonsStopAtTheEndsOnlyOwnedShipsShowAndALockedPilotIsNotSaved()
	{
		Menu("MenuSeleccionPlato");
		Assert.Equal("Ana", Get<InputField>("InputNombre").text);
		Assert.False(On("BT_Nav_Izq"));
		// Twenty-one steps reach the last pilot; further presses stop there and leave the right
		// button off.
		for (int i = 0; i < 21; i++) Host.Call("Selector", "SiguienteItm");
		Host.Wait(0.05f);
		Assert.False(On("BT_Nav_Der"));
		Assert.True(On("BT_Nav_Izq"));
		Assert.Equal("The Spy", Text("NombrePilotoTEXT"));
		Host.Type("InputNombre", "Bea");
		Host.Call("InputNombre", "GuardoNombre");
		Assert.Equal("Bea", PlayerPrefs.GetString("PlayerName"));
		// Saving while a locked pilot is shown stores the name but no portrait.
		Assert.False(PlayerPrefs.HasKey("PlayerPortrait"));
		Assert.True(Active("Plato1"));
		Assert.False(Active("Plato2"));
	}

	[Fact]
	public void BuyingALockedPilotNeedsItsPriceAndOpensIt()
	{
		Menu("MenuSeleccionPlato");
		// The menu profile starts with 100 credits, as the main menu test shows, so adding 999
		// gives 1099, one short of the 1100 price; adding 1 more enables Buy.
		Host.Call("CreditsCounter", "SpaceCredit", "999");
		Host.Call("Selector", "SiguienteItm");
		Host.Call("Selector", "SiguienteItm");
		Host.Wait(0.05f);
		Assert.Equal("Mr. Spark", Text("NombrePilotoTEXT"));
		Assert.Equal("Best time in Level 3 of planet Kepler", Text("ReqTEXT"));
		Assert.Equal("or buy for 1100", Text("PriceTEXT"));
		Assert.False(On("BT_buy"));
		Host.Call("CreditsCounter", "SpaceCredit", "1");
		Host.Wait(0.05f);
		Assert.True(On("BT_buy"));

		Host.Call("Selector", "ComproPlato");
		Host.Wait(0.05f);
		// Buying spends the whole 1100, opens the pilot's flag, saves it as the portrait and
		// selects it.
		Assert.Equal(0f, PlayerPrefs.GetFloat("SpaceCredits"));
		Assert.Equal("ttt", PlayerPrefs.GetString("Pilotos").Substring(0, 3));
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerPortrait"));
		Assert.Equal(2, Get<Selector>("Selector").SeleccionActual);
		Assert.Equal("Mr. Spark", Text("NombrePilotoTEXT_ON"));
		Assert.True(Active("Plato2"));
	}

	[Fact]
	public void AnUnlockedPilotIsShownFirstOnce()
	{
		Menu("MenuSeleccionPlato");
		Host.Call("DesbloqueoPlato", "DesbloqueoPLATOnum", "5");
		Assert.Equal('t', PlayerPrefs.GetString("Pilotos")[5]);
		Host.Load("MenuSeleccionPlato");
		Host.Wait(0.05f);
		// A newly opened pilot is shown first on the next load, and NuevoPortrait is cleared to 0
		// so this happens only once.
		Assert.Equal(5, Get<Selector>("Selector").SeleccionActual);
		Assert.Equal(0, PlayerPrefs.GetInt("NuevoPortrait"));
		Assert.Equal("Clutch Richards", Text("NombrePilotoTEXT_ON"));
		Assert.True(Active("Plato5"));
	}

	[Fact]
	public void MainMenuShowsNameContinuePilotCreditsAndPictures()
	{
		Menu("MenuPrincipal", () => { PlayerPrefs.SetString("NivelActual", "P1N3"); PlayerPrefs.SetInt("NuevoPortrait", 4); });
		// A saved current level swaps the lone START for start, continue and pilot buttons; the
		// pending new portrait sets the pilot button's Estado.
		Assert.False(Active("BT_START"));
		Assert.True(Active("BT_STARTB") && Active("BT_CONTINUAR") && Active("BT_Personaje"));
		Assert.True(Get<Animator>("BT_Personaje").GetBool("Estado"));
		Assert.Equal("Ana", Text("TextoNombre"));
		Assert.Equal("100", Text("CreditsTxt"));
		Assert.Equal(0f, GameObject.Find("Logo").transform.localScale.x);
		Host.Wait(3);
		// The logo grows from scale 0 to above 0.95 within 3 s.
		Assert.True(GameObject.Find("Logo").transform.localScale.x > 0.95f);
		Assert.True(GameObject.Find("Botonera").transform.position.x > 2.9f);

		// Five calls cycle the start planet round to P1_planeta.
		for (int i = 0; i < 5; i++) Host.Call("PlanetaInicio", "SwitchPlaneta");
		Assert.Equal("P1_planeta", Sprite("PlanetaInicio/PLANETA"));
		Host.Call("EspacioEstrellado", "SwitchEspacio");
		Assert.Equal("Space01_fondo", Sprite("EspacioEstrellado/Fondo"));
		Assert.Equal("Space00_nubes", Sprite("EspacioEstrellado/Nubes"));
		Host.Call("BT_Banner", "BTNBanner");
		Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL: market://details?q=pname:"));
	}

	[Fact]
	public void NewGameShowsStartAloneAndNoPilotButtonWithoutName()
	{
		Boot();
		Host.Wait(0.05f);
		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
		Assert.True(Active("BT_START"));
		Assert.False(Active("BT_STARTB") || Active("BT_CONTINUAR") || Active("BT_Personaje"));
		Assert.Equal("Player", Text("TextoNombre"));
	}

	[Fact]
	public void SwitchesFlipTheSettingsAndShowThemAtTheNextStart()
	{
		Menu("MenuPrincipal");
		AudioSource musica = Get<AudioSource>("_MUSIC");
		Assert.True(musica.isPlaying);
		Host.Call("Swtch_music", "BtDown");
		// BtDown shows the pressed sprite; the switch flips only on BtPressed followed by the
		// setting's call.
		Assert.Equal("UI/Switch_On_Down", Sprite("Swtch_music"));
		Host.Call("Swtch_music", "BtPressed");
		Host.Call("_Scripts", "MusicaOnOff");
		Assert.Equal("UI/Switch_Off", Sprite("Swtch_music"));
		Host.Call("_Scripts", "SonidosOnOff");
		Host.Call("_Scripts", "VibracionOnOff");
		Host.Wait(0.05f);
		Assert.False(musica.isPlaying);
		Assert.False(Get<SonidosHabilitados>("_SFX").Habilitado);
		// Each setting is saved as the string "false", not as a bool.
		foreach (string k in new[] { "Musica", "Sonidos", "Vibrar" }) Assert.Equal("false", PlayerPrefs.GetString(k));

		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
		foreach (string s in new[] { "Swtch_music", "Swtch_SFX", "Swtch_vibr" }) Assert.Equal("UI/Switch_Off", Sprite(s));
		Host.Call("_Scripts", "MusicaOnOff");
		Host.Wait(0.05f);
		// The same music source from before the reload starts playing again when music is turned
		// back on.
		Assert.True(musica.isPlaying);
	}

	[Fact]
	public void ASwitchPressLeftOutsideChangesNothing()
	{
		Menu("MenuPrincipal");
		Host.Call("Swtch_vibr", "BtDown");
		Host.Call("Swtch_vibr", "BtOut");
		Host.Call("Swtch_vibr", "BtPressed");
		// Pressing down and moving out before release leaves the switch on.
		Assert.Equal("UI/Switch_On", Sprite("Swtch_vibr"));
	}

	[Fact]
	public void EscapeQuitsOnlyFromTheMainMenuAndDeletingDataQuits()
	{
		Menu("MenuP1");
		Host.Key("Escape", true);
		Host.Wait(0.05f);
		// Escape does nothing on a planet menu and quits only on the main menu.
		Assert.False(Engine.QuitRequested);
		Host.Key("Escape", false);
		Host.Load("MenuPrincipal");
		Host.Key("Escape", true);
		Host.Wait(0.05f);
		Assert.True(Engine.QuitRequested);

		Menu("MenuPrincipal");
		Host.Call("BT_BorroDatos", "BorroPlayerPrefs");
		Assert.True(Engine.QuitRequested);
		// Deleting data empties the profile and quits.
		Assert.Empty(PlayerPrefs.All());
	}

	[Fact]
	public void PlanetCardsShowLockTracksAndStars()
	{
		Menu("MenuPrincipal", () =>
		{
			PlayerPrefs.SetString("P1", "ttt" + new string('f', 13));
			PlayerPrefs.SetString("P2", "t" + new string('f', 15));
			PlayerPrefs.SetString("HighScore_P1N1_Pos2", "10.00,1,Ana");
			PlayerPrefs.SetString("HighScore_P1N2_Pos7", "30.00,1,Ana");
			PlayerPrefs.SetString("HighScore_P1N2_Pos11", "40.00,2,");
		});
		Assert.Equal("UNLOCKED", Text("Planeta1/LockedText"));
		// Only levels with saved rows count as tracks: P1N1 and P1N2 give 2 of 15, and their stars
		// add to 4 of 45.
		Assert.Equal("2/15", Text("Planeta1/NumPistas"));
		Assert.Equal("4/45", Text("Planeta1/NumEstrellas"));
		Assert.Equal("UNLOCKED", Text("Planeta2/LockedText"));
		Assert.Equal("0/15", Text("Planeta2/NumPistas"));
		// Planet 3 has no saved flags, so its card is locked and its button off.
		Assert.Equal("LOCKED", Text("Planeta3/LockedText"));
		Assert.False(On("Planeta3"));
		Assert.Equal("0/4", Text("Planeta0/NumPistas"));

		Assert.False(On("BT_Nav_Izq"));
		Host.Call("SelectorPlanetas", "SiguienteItm");
		Host.Wait(0.5f);
		Assert.True(On("BT_Nav_Izq"));
		Assert.True(On("BT_Nav_Der"));
		// Each step moves the selector 2.8 left: -5.6 after one step and -8.4 after two, where the
		// right button turns off.
		Assert.Equal(-5.6f, GameObject.Find("SelectorPlanetas").transform.position.x, 1);
		Host.Call("SelectorPlanetas", "SiguienteItm");
		Host.Wait(0.5f);
		Assert.False(On("BT_Nav_Der"));
		Assert.Equal(-8.4f, GameObject.Find("SelectorPlanetas").transform.position.x, 1);
	}

	[Fact]
	public void LevelTilesShowResultsAndOpenAtTheLevelReached()
	{
		Menu("MenuP1", () =>
		{
			PlayerPrefs.SetString("P1", "tttttt" + new string('f', 10));
			PlayerPrefs.SetString("HighScore_P1N1_Pos2", "09.50,1,Ana");
			PlayerPrefs.SetString("HighScore_P1N2_Pos11", "30.00,1,Ana");
		});
		Assert.Equal("Planet Kepler", Text("TextoNombrePlaneta"));
		// A saved "09.50" is shown as "00:09:50"; second place gives "2nd" and three stars.
		Assert.Equal("00:09:50", Text("Selector/Nivel1/TxtTiempo"));
		Assert.Equal("2nd", Text("Selector/Nivel1/TxtPosicion"));
		Assert.Equal("Estrellitas_3", Sprite("Selector/Nivel1/ICONO"));
		Assert.True(Get<Image>("Selector/Nivel1/Relojito").enabled);
		// A row at position 11 counts as unseeded, with no stars.
		Assert.Equal("unseeded", Text("Selector/Nivel2/TxtPosicion"));
		Assert.Equal("Estrellitas_0", Sprite("Selector/Nivel2/ICONO"));
		Assert.Equal("GO!  ", Text("Selector/Nivel5/TxtTiempo"));
		Assert.False(Get<Image>("Selector/Nivel5/ICONO").enabled);
		Assert.True(On("Nivel5"));
		Assert.True(Get<Image>("Selector/Nivel6/FrameOff").enabled);
		// As in the level tests, the character at index n opens level n, so six 't's open tiles 1
		// to 5 and leave Nivel6 locked.
		Assert.False(On("Nivel6"));
		Assert.Equal(3, Get<SelectorNiveles>("Selector").NivelActual);
		Host.Call("Selector", "SiguienteItm");
		Host.Wait(1);
		// The position is compared to whole units only.
		Assert.Equal(-3 * 38.3f, GameObject.Find("Selector").transform.position.x, 0);

		Host.Call("BtGoMenu", "GoMenu");
		Host.Wait(0.05f);
		Assert.Equal("MenuPrincipal", Scene);
		Host.Load("MenuP1");
		Host.Call("_Scripts", "CargarNivel", "P1N3");
		// The loading circle shows at once, before the level scene replaces the menu.
		Assert.True(Active("Circulo"));
		Host.Wait(0.05f);
		Assert.Equal("P1N3", Scene);
		Assert.NotNull(GameObject.Find("PLATO"));
	}

	[Fact]
	public void LessonTilesShowTrophies()
	{
		Menu("MenuP0", () => PlayerPrefs.SetString("P0", "tttff"));
		// Lesson tiles show trophy sprites instead of stars and hide the position text; with
		// "tttff" the third lesson stays locked.
		Assert.Equal("trofeos_8", Sprite("Selector/Nivel1/ICONO"));
		Assert.Equal("trofeos_7", Sprite("Selector/Nivel2/ICONO"));
		Assert.False(Get<Text>("Selector/Nivel1/TxtPosicion").enabled);
		Assert.False(On("Nivel3"));
	}
}
