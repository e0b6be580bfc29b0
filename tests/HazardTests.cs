using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HazardTests : GameTest
{
	static PlatoScript Ship => GameObject.Find("PLATO").GetComponent<PlatoScript>();
	static GameObject Any(string name) => Engine.AllObjects().FirstOrDefault(o => o.name == name);
	static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;
	static float Shake => GameObject.Find("Main Camera").GetComponent<camScript>().Tiemblo;
	static ControlNiveles Control => GameObject.Find("_Scripts").GetComponent<ControlNiveles>();

	void StartLevel(string level)
	{
		Boot();
		Host.Wait(0.2f);
		Host.Load(level);
		Host.Wait(1.1f);
	}

	static void Fly(params (string keys, float time)[] phases)
	{
		foreach (var (keys, time) in phases)
		{
			Host.Key("LeftArrow", keys.Contains('L'));
			Host.Key("RightArrow", keys.Contains('R'));
			Host.Wait(time);
		}
		Host.Key("LeftArrow", false);
		Host.Key("RightArrow", false);
	}
	static readonly (string, float)[] ToFuelPad = { ("LR", 0.8f), ("L", 0.5f), ("LR", 1.0f), ("R", 0.7f), ("LR", 0.4f), ("L", 0.5f), ("LR", 0.2f) };
	static readonly (string, float)[] ToLeftPad = ToFuelPad.Select(p => (p.Item1 == "L" ? "R" : p.Item1 == "R" ? "L" : p.Item1, p.Item2)).ToArray();
	static void Boost() { Host.Key("Space", true); Host.Wait(1 / 60f); Host.Key("Space", false); }

	[Fact]
	public void TheHazardsAboveTheFuelPadReactToTheShip()
	{
		StartLevel("P1N4");
		Assert.True(GameObject.Find("Compuerta").GetComponent<Animator>().GetBool("Apreto"));
		Fly(ToFuelPad);
		Host.Wait(1.5f);
		Assert.Equal("5", GameObject.Find("Mina1").GetComponentInChildren<Text>().text);
		Assert.Equal("12", GameObject.Find("Mina2").GetComponentInChildren<Text>().text);
		Assert.False(GameObject.Find("Compuerta").GetComponent<Animator>().GetBool("Apreto"));
		Host.Wait(2);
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

		Fly(("LR", 1.2f));
		Assert.False(GameObject.Find("Hojas").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(GameObject.Find("PLATO").GetComponent<Rigidbody2D>().velocity.y > 4);
		Fly(("LR", 1.6f));
		Assert.False(Shown("planeta01_atlas_entorno_78"));
		Assert.False(GameObject.Find("planeta01_atlas_entorno_79").GetComponent<PolygonCollider2D>().enabled);
		Assert.True(GameObject.Find("VOLCAN").activeSelf);
		Assert.Equal(0, GameObject.Find("TRAMPA_LAVA").GetComponent<TrampaLava>().VelocidadSubida);
		Assert.True(Ship.muriendo);
		Assert.Equal("ttffffffffffffffffffff", PlayerPrefs.GetString("Pilotos"));
	}
}
