/*
 * Checks what booting does on a fresh profile: defaults seeded into PlayerPrefs, the loading
 * circle hidden during LogoLoco, then pilot choice. A saved name leads to the main menu instead.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void NewProfileIsSeededAndGoesToPilotChoice()
	{
		Boot();
		GameObject circulo = GameObject.Find("LOADING").transform.Find("Circulo").gameObject;
		Host.Wait(1);
		// Two of the 22 pilot flags start unlocked.
		Assert.Equal("tt" + new string('f', 20), PlayerPrefs.GetString("Pilotos"));
		Assert.Equal("fffff", PlayerPrefs.GetString("P0"));
		Assert.Equal("tt" + new string('f', 14), PlayerPrefs.GetString("P1"));
		Assert.Equal(new string('f', 16), PlayerPrefs.GetString("P2"));
		Assert.Equal(new string('f', 16), PlayerPrefs.GetString("P3"));
		Assert.Equal("P1N1", PlayerPrefs.GetString("NivelActual"));
		Assert.Equal("08.71,16,", PlayerPrefs.GetString("HighScore_P1N1_Pos1"));
		// Slot 11 holds empty fields; slots 1 to 10 carry times that must strictly increase.
		Assert.Equal(",,", PlayerPrefs.GetString("HighScore_P1N1_Pos11"));
		float previous = 0;
		for (int i = 1; i <= 10; i++)
		{
			float t = float.Parse(PlayerPrefs.GetString("HighScore_P1N1_Pos" + i).Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);
			Assert.True(t > previous);
			previous = t;
		}
		Assert.Equal("true", PlayerPrefs.GetString("Musica"));
		Assert.Equal("true", PlayerPrefs.GetString("SFX"));
		Assert.Equal("true", PlayerPrefs.GetString("Vibrar"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("SpaceCredits"));
		// The circle stays hidden during LogoLoco and is shown once the next scene starts, about
		// two seconds after boot.
		Assert.False(circulo.activeSelf);
		Assert.Equal("LogoLoco", Scene);

		Host.Wait(1.1f);
		Assert.Equal("MenuSeleccionPlato", Scene);
		Assert.True(circulo.activeSelf);
		Assert.NotNull(GameObject.Find("_VARIABLES"));
	}

	[Fact]
	public void SavedNameGoesToMainMenu()
	{
		Profile(() => PlayerPrefs.SetString("PlayerName", "Ana"));
		Boot();
		Host.Wait(2.1f);
		Assert.Equal("MenuPrincipal", Scene);
	}
}
