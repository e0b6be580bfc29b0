// The scenery and effect objects whose own scripts move, colour, sound or remove them: the main menu's
// scrolling background, satellite and ratio-placed backdrop; in every level the ghost run's fields,
// the frame-rate checks, the spinning, following and flickering decorations, the trap colours, the
// smoke, the trails, the windows that flash to the music and the sound makers that animation events
// play (reached with the host's call command).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class ScenesScenery
{
	/// <summary>Added to MenuPrincipal: two BG_menu tiles and their scroller, a satellite, the backdrop.</summary>
	public static void Menu()
	{
		for (int i = 0; i < 2; i++)
		{
			GameObject tile = Obj("BG_menu" + (i + 1), null, "BG_menu");
			tile.transform.position = new Vector2(-7.99f + i * 7.99f, 0);
			tile.Add<SpriteRenderer>(r => r.sprite = Sprite("Menu/BG_menu"));
		}
		Obj("FondoMenu").Add<scrollMenuBG>(s => s.velScroll = 0.05f);
		GameObject satelite = Img("Satelite", null).gameObject;
		satelite.Add<Animator>(a => a.clip = new AnimationClip { name = "SateliteOrbita" });
		satelite.Add<RotacionPropia>();
		satelite.Add<SateliteRandom>(s => s.MisSprites = Sheet("Menu/satelites", 3));
		Obj("FondoPlanetas").Add<Pos_Z_Selector>();
	}

	/// <summary>Added to every level after its layout.</summary>
	public static void Level()
	{
		// The ghost run's fields as a scene would set them: the setting GHOST_RUN=save records the run,
		// GHOST_RUN=load replays the recorded one; the engine gives the list empty.
		SaveGhost ghost = GameObject.Find("_PLATO_TODO").GetComponent<SaveGhost>();
		string modo = Environment.GetEnvironmentVariable("GHOST_RUN");
		ghost.Posiciones = new List<string>();
		ghost.SaveRun = modo == "save";
		ghost.LoadRun = modo == "load";

		Obj("FondoAnimado").Add<Animator>().gameObject.Add<FPS_chk>();
		GameObject cascada = Obj("Cascada");
		cascada.Add<SpriteRenderer>(r => r.sprite = Sprite("Niveles/cascada"));
		cascada.Add<FPS_quality>();
		Obj("Particulas", cascada.transform).Add<ParticleSystem>();
		Obj("ParticulasIgnus").Add<ParticleSystem>().gameObject.Add<ParticulasIgnus>();

		Obj("Cartel").Add<BarRotacion>();
		GameObject noria = Obj("Noria");
		noria.Add<RotacionPropia>(r => r.velocidad = 50);
		GameObject cabina = Obj("Cabina", noria.transform);
		cabina.transform.localPosition = new Vector2(0, 2);
		cabina.Add<SiempreVertical>();
		Obj("Luces").Add<LucesSigoPlato>();
		GameObject brillo = Obj("BrilloPiso");
		brillo.transform.localScale = new Vector3(2, 1, 1);
		brillo.Add<PropulsorbrillitoPiso>();
		GameObject chimenea = Obj("Chimenea");
		chimenea.Add<SpriteRenderer>(); chimenea.Add<Animator>();
		chimenea.Add<HumoMoto>(h => { h.copia = false; h.TiempoEntreHumos = 0.5f; });
		GameObject estela = Obj("Estela");
		Obj("EstelaA", estela.transform).Add<TrailRenderer>(t => t.time = 0);
		Obj("EstelaB", estela.transform).Add<TrailRenderer>(t => t.time = 0);
		estela.Add<trailSize>();
		GameObject pinchos = Obj("Pinchos");
		Obj("vivoA", pinchos.transform).Add<SpriteRenderer>();
		Obj("vivoB", pinchos.transform).Add<SpriteRenderer>();
		pinchos.Add<ColoresTrampa>(c => { c.ColorVivoA = Color.red; c.ColorVivoB = Color.yellow; });
		Obj("Planeta3D").Add<MeshRenderer>().gameObject.Add<orderMat>(o => o.Orden = 5);
		GameObject debug = Obj("DebugInfo");
		Txt("FPS", debug.transform);
		debug.Add<DebugOFF>();
		Obj("DemoBanner").Add<demoSpace>();
		Transform hud = GameObject.Find("GUI_container").transform;
		foreach (string lado in new[] { "Izq", "Der" })
			Img("BT_" + lado, hud, Sprite("UI/BT_" + lado + "_idle")).gameObject.Add<bt_swapImg>(b => { b.Bt_Idle = Sprite("UI/BT_" + lado + "_idle"); b.Bt_Down = Sprite("UI/BT_" + lado + "_down"); });

		Obj("Ventanas").Add<MeshRenderer>(m => m.sharedMaterial = new Material { name = "Ventanas" }).gameObject.Add<WindowsDanceToMusic>();
		GameObject puerta = Obj("PuertaHangar");
		puerta.Add<SonidoCompuerta>();
		Obj("Motor", puerta.transform).Add<PlaySFXPropio>(p => { p.MiSFX = Clip("MotorPuerta", 3); p.loop = true; });
		Obj("Maquina").Add<PlaySFXsPropios>(p => { p.MiSFX0 = Clip("Maquina0", 0.5f); p.MiSFX1 = Clip("Maquina1", 0.5f); p.MiSFX2 = Clip("Maquina2", 0.5f); p.MiSFX3 = Clip("Maquina3", 0.5f); });
		Obj("Alarma").Add<PlaySound>(p => p.MiSFX = Clip("Alarma", 1));
	}
}
