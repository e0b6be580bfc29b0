using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
	/// <summary>
	/// Looks up by name in the engine's full object list, so it also reaches objects that are
	/// inactive, such as GHOST before it appears; it gives null when no object has that name.
	/// </summary>
	static GameObject Any(string name) => Engine.AllObjects().FirstOrDefault(o => o.name == name);
	static AudioSource Sound(string name) => GameObject.Find(name).GetComponent<AudioSource>();
	/// <summary>
	/// Folds any angle into the range -180 up to 180: 350 gives (890 % 360) - 180 = -10, and 10
	/// stays 10.
	/// </summary>
	static float Angle(float a) => (a + 540) % 360 - 180;


	[Fact]
	public void ARecordedRunIsReplayedByTheGhostOnTheNextRunOfTheLevel()
	{
		// The finally block clears GHOST_RUN, so a failed assertion does not leave ghost loading
		// or saving switched on for the tests that follow.
		try
		{
			// No run of the level saved yet: no ghost and no error.
			Environment.SetEnvironmentVariable("GHOST_RUN", "load");
			Boot();
			Host.Wait(0.2f);
			PlayGamesPlatform.Activate();
			Host.Load("P1N1");
			Host.Wait(1.1f);
			Fly(StartToFinish.Take(1).ToArray());
			Assert.False(Any("GHOST").activeSelf);
			Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));

			Environment.SetEnvironmentVariable("GHOST_RUN", "save");
			Host.Load("P1N1");
			Host.Wait(1.1f);
			Fly(StartToFinish);
			Host.Wait(1.5f);
			// Each saved row holds four invariant-culture numbers; the checks below read the first
			// three as level time, x and y, and leave the fourth unchecked.
			float[][] rows = File.ReadAllLines(Path.Combine(DataPath, "ghostP1N1.txt"))
				.Select(l => l.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
			Assert.All(rows, r => Assert.Equal(4, r.Length));
			Assert.InRange(rows.Length, 12, 20);
			// Samples are about 0.3 s apart. The loop stops before the last row, because that row
			// is written at the finish with the level time and so can fall closer to the one
			// before it.
			for (int i = 1; i < rows.Length - 1; i++) Assert.InRange(rows[i][0] - rows[i - 1][0], 0.29f, 0.32f);
			float[] last = rows[rows.Length - 1];
			Assert.Equal(GameObject.Find("PLATO").GetComponent<PlatoScript>().TiempoNivel, last[0], 3);
			Assert.True(last[1] > 7 && rows[0][1] < 0.1f);

			// The next run replays the ghost and, recorded too, saves only itself.
			Environment.SetEnvironmentVariable("GHOST_RUN", "load");
			Host.Load("P1N1");
			// This run is recorded while a replay plays. The line count checked at the end shows
			// the file then holds only this run's rows, not the old run's rows plus the new ones.
			GameObject.Find("_PLATO_TODO").GetComponent<SaveGhost>().SaveRun = true;
			Host.Wait(1.1f);
			GameObject ghost = Any("GHOST");
			Assert.False(ghost.activeSelf);
			Fly(StartToFinish.Take(3).ToArray());
			Assert.True(ghost.activeSelf);
			Assert.InRange(ghost.transform.position.x, 1, 4);
			Fly(StartToFinish.Skip(3).ToArray());
			Host.Wait(1.5f);
			Assert.False(ghost.activeSelf);
			Assert.Equal(new Vector3(last[1], last[2], 0), ghost.transform.position);
			Assert.InRange(File.ReadAllLines(Path.Combine(DataPath, "ghostP1N1.txt")).Length, 12, 20);
		}
		finally { Environment.SetEnvironmentVariable("GHOST_RUN", null); }
	}

	[Fact]
	public void MusicFollowsTheScenesAndSwitchesAndSoundsPlayOnlyWhileSoundIsOn()
	{
		Boot();
		Host.Wait(2.5f);
		AudioSource music = Sound("_MUSIC");
		Host.Load("MenuPrincipal");
		Host.Wait(0.1f);
		Assert.Equal("MusicaMenu", music.clip.name);
		Host.Load("P2N3");
		Host.Wait(0.5f);
		AudioSource[] sfx = GameObject.Find("_SFX").GetComponents<AudioSource>();
		Assert.True(music.isPlaying && music.clip.name == "MusicaP2" && music.volume == 0.2f);
		Assert.True(sfx[6].isPlaying && sfx[6].clip.name == "Ambiente2");
		Material ventanas = GameObject.Find("Ventanas").GetComponent<MeshRenderer>().sharedMaterial;
		Assert.NotEqual(Color.white, ventanas.color);

		// The victory tune plays at volume 0.6, against the level music's 0.2, and within about 4
		// s it moves on to its loop clip.
		Host.Call("MUSIC_FX", "MusicaVictoryPlay");
		Host.Wait(0.7f);
		Assert.True(music.isPlaying && music.clip.name == "MusicaVictory" && music.volume == 0.6f);
		Host.Wait(3.5f);
		Assert.True(music.isPlaying && music.clip.name == "MusicaVictoryLoop");
		// MusicaOnOff toggles: the first call stops the music and turns the windows' material back
		// to white, and the second resumes playing.
		Host.Call("_Scripts", "MusicaOnOff");
		Host.Wait(0.1f);
		Assert.False(music.isPlaying);
		Assert.Equal(Color.white, ventanas.color);
		Host.Call("_Scripts", "MusicaOnOff");
		Host.Wait(0.1f);
		Assert.True(music.isPlaying);

		void PlayAll()
		{
			for (int i = 0; i < 6; i++) Host.Call("Alarma", "playSFX");
			Host.Call("_SFX", "BtnSFX");
			Host.Call("_SFX", "Btn2SFX");
			Host.Call("Maquina", "PLAY2");
			Host.Call("PuertaHangar", "PLAYme");
		}
		PlayAll();
		Assert.Equal(new[] { "BTclick1", "BTclick2" }, sfx[0].played);
		// The counts 2, 1, 1, 1, 1 on sources 1 to 5 add up to the six alarm calls.
		Assert.Equal(new[] { 2, 1, 1, 1, 1 }, sfx.Skip(1).Take(5).Select(a => a.played.Count));
		Assert.Equal(new[] { "Maquina2" }, Sound("Maquina").played);
		Assert.True(Sound("Motor").isPlaying);
		Host.Call("PuertaHangar", "STOPMe");
		Host.Call("_Scripts", "SonidosOnOff");
		PlayAll();
		// The total equals the first round's plays, so with sounds off the second round plays
		// nothing and the hangar motor stays stopped.
		Assert.Equal(10, sfx.Take(6).Sum(a => a.played.Count) + Sound("Maquina").played.Count + Sound("Motor").played.Count);
		Assert.False(Sound("Motor").isPlaying);

		Host.Load("MenuP2");
		Host.Wait(0.1f);
		// Leaving the level stops the ambient loop on the seventh _SFX source and brings back the
		// menu music at 0.2.
		Assert.False(sfx[6].isPlaying);
		Assert.True(music.isPlaying && music.clip.name == "MusicaMenu" && music.volume == 0.2f);
	}

	[Fact]
	public void SlowFramesTurnTheEffectsOffOnceAndPlanet3KeepsItsParticles()
	{
		Boot();
		Host.Wait(2.5f, 35);
		Host.Load("P1N1");
		Host.Wait(1, 35);
		Animator fondo = GameObject.Find("FondoAnimado").GetComponent<Animator>();
		Assert.True(fondo.enabled);
		Assert.True(GameObject.Find("Cascada").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Any("Particulas").activeSelf);
		Assert.Null(GameObject.Find("ParticulasIgnus"));
		// Frames run with the second Wait argument at 10 do not turn the background off in the
		// level already running. The next load, P3N1, shows it off but keeps ParticulasIgnus.
		Host.Wait(0.5f, 10);
		Assert.True(fondo.enabled);

		Host.Load("P3N1");
		Host.Wait(0.1f, 10);
		Assert.False(GameObject.Find("FondoAnimado").GetComponent<Animator>().enabled);
		Assert.NotNull(GameObject.Find("ParticulasIgnus"));
	}

	[Fact]
	public void TheSceneryMovesColoursAndRemovesItselfAsItsScriptsSay()
	{
		Boot();
		Host.Wait(2.5f);
		Host.Load("MenuPrincipal");
		Host.Wait(2.7f);
		Assert.True(GameObject.Find("BG_menu2").transform.position.x < -7 && GameObject.Find("BG_menu1").transform.position.x > 0);
		GameObject satelite = GameObject.Find("Satelite");
		float vel = satelite.GetComponent<RotacionPropia>().velocidad;
		Assert.InRange(vel, -15, 14);
		Assert.InRange(Angle(satelite.transform.eulerAngles.z), vel * 1.61f - 0.2f, vel * 1.61f + 0.2f);
		Assert.StartsWith("satelites_", satelite.GetComponent<Image>().sprite.name);
		Assert.Equal(180, GameObject.Find("FondoPlanetas").transform.localPosition.z);

		Host.Load("P1N1");
		Host.Wait(0.5f);
		foreach (string gone in new[] { "DebugInfo", "DemoBanner", "ParticulasIgnus" }) Assert.Null(Any(gone));
		Assert.Equal(3, GameObject.Find("Cartel").transform.eulerAngles.y, 1);
		Assert.Equal(15, GameObject.Find("Noria").transform.eulerAngles.z, 1);
		Assert.Equal(0, Angle(GameObject.Find("Cabina").transform.eulerAngles.z), 1);
		Assert.Equal(Color.red, GameObject.Find("vivoA").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.yellow, GameObject.Find("vivoB").GetComponent<SpriteRenderer>().color);
		Assert.Equal(5, GameObject.Find("Planeta3D").GetComponent<MeshRenderer>().sortingOrder);
		float brillo = GameObject.Find("BrilloPiso").transform.localScale.x;
		Assert.True(brillo != 2 && Math.Abs(brillo - 2) < 0.05f);
		Host.Call("BT_Izq", "BtPressed", "true");
		Assert.Equal("UI/BT_Izq_down", GameObject.Find("BT_Izq").GetComponent<Image>().sprite.name);
		Host.Call("Penalizacion", "MeDestruyo");

		Fly(("LR", 2));
		Assert.Null(Any("Penalizacion"));
		TrailRenderer[] trails = GameObject.Find("Estela").GetComponentsInChildren<TrailRenderer>();
		Assert.True(trails[0].time > 1 && trails[1].time == trails[0].time);
		Vector3 cam = GameObject.Find("Main Camera").transform.position;
		Vector3 luces = GameObject.Find("Luces").transform.position;
		Assert.True(Vector2.Distance(cam, luces) < 0.2f && luces.z == 0 && cam.z == -10);
		Assert.False(GameObject.Find("Chimenea").GetComponent<SpriteRenderer>().enabled);
		Assert.InRange(Engine.AllObjects().Count(o => o.name == "Chimenea(Clone)"), 1, 2);
		GameObject puff = GameObject.Find("Chimenea(Clone)");
		Assert.True(puff.GetComponent<SpriteRenderer>().enabled && puff.GetComponent<Animator>().enabled);

		// The rock trap's rocks shatter into a smoke puff that lives 0.4 s.
		Host.Load("P1N4");
		// Waits in 0.1 s steps, for at most 8 s, until a puff appears. Checking that it is alive
		// 0.3 s later and gone 0.5 s later brackets its 0.4 s life.
		for (int i = 0; i < 80 && GameObject.Find("Humito(Clone)") == null; i++) Host.Wait(0.1f);
		GameObject humito = GameObject.Find("Humito(Clone)");
		Host.Wait(0.3f);
		Assert.True(humito != null);
		Host.Wait(0.2f);
		Assert.True(humito == null);

		// Crate splinters that fall into the lava are removed 1 s later, before their own fade ends.
		Transform astillas = UnityEngine.Object.Instantiate(GameObject.Find("PLATO").GetComponent<PlatoScript>().astillasCont, GameObject.Find("Lava").transform.position, Quaternion.identity);
		Host.Wait(1.1f);
		Assert.Empty(astillas.GetComponentsInChildren<destruyoAstilla>());
	}
}
