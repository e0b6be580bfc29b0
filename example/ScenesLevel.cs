// The level scenes P<planet>N<level>: one small layout shared by every level name (start pad, fuel
// pad, finish pad and a ceiling to crash into), with the level controller, the HUD and popups that
// ControlNiveles and PlatoScript find; lesson levels P0N1..P0N4 add the lesson popup and ticks.
// Also FINAL, the ship prefabs PLATOS/PLATO0..21 and the effect prefabs the ship instantiates.
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class ScenesLevel
{
	public static void Register()
	{
		Effects();
		for (int n = 0; n <= 21; n++) Ship(n);
		for (int n = 1; n <= 4; n++) Engine.RegisterScene("P0N" + n, () => Level(true));
		for (int p = 1; p <= 3; p++)
			for (int n = 1; n <= 15; n++) Engine.RegisterScene("P" + p + "N" + n, () => Level(false));
		// The levels whose pilot unlocks need a hazard (secret crate, yellow lamps, red lamps).
		foreach (string name in new[] { "P1N4", "P2N13", "P3N12" }) Engine.RegisterScene(name, () => { Level(false); ScenesHazards.Build(); });
		Engine.RegisterScene("FINAL", () => { Obj("BT_Menu").Add<BtGoMenu>(); ScenesStart.Loading(); });
		for (int n = 0; n <= 21; n++) Sprite("Piloto_chico_" + n);
		for (int n = 1; n <= 4; n++) Sprite("PLANETAS/0" + n);
	}

	static Transform splinters, explosion, smoke, soot, shock, pieces;

	/// <summary>The level: controller, HUD, popups, camera, the ship's spawner and the pads.</summary>
	static void Level(bool lesson)
	{
		ScenesStart.Loading();
		// The spawner comes first, so the ship exists before the HUD reads it in the same frame.
		GameObject todo = Obj("_PLATO_TODO");
		todo.Add<ELIJO_PLATO>(e => e.Checkpoint = true);
		todo.Add<SaveGhost>();
		Transform canvas = Obj("Canvas").Add<Canvas>().transform;
		Animator gui = Obj("GUI_container", canvas).Add<Animator>();
		Transform hud = gui.transform;
		Img("FUEL_bar", Obj("FUEL_back", hud).Add<Animator>().transform);
		Img("FRENO_frenteCarga", hud);
		Btn("BT_FRENO", hud);
		Txt("FrenoCargas", hud, "x3");
		Img("PulgarDer", hud); Img("PulgarIzq", hud);
		Obj("LowFuel", hud).Add<Animator>();
		Txt("timerGUI", hud); Txt("bestTime", hud);
		Img("CopaOro", hud);
		GameObject portrait = Obj("Portrait_y_Fuel", hud);
		Img("Portrait", portrait.transform); Img("BARRA", portrait.transform);
		portrait.Add<Portrait_y_Fuel>();
		Image fader = Img("Fader", canvas);
		if (lesson)
		{
			Transform escuela = Obj("PopUpEscuela", canvas).Add<Animator>().transform;
			Txt("TxtNivelEscuela", escuela);
			for (int i = 1; i <= 4; i++) Img("Tick" + i, escuela).gameObject.Add<AccionTick>();
		}

		GameObject popups = Obj("Canvas_POPUPS");
		popups.Add<Canvas>();
		Transform congrats = Obj("PopUpCongrats", popups.transform).Add<Animator>().transform;
		foreach (string c in new[] { "Cong_A", "Cong_B", "Cong_C", "Cong_D" }) Img(c, congrats);
		Txt("TxtYourTime", congrats); Txt("TxtPosition", congrats); Txt("TxtNivel", congrats);
		Transform planet = Obj("PopUpNewPlanet", popups.transform).Add<Animator>().transform;
		Txt("TxtPlaneta", planet); Img("Planeta", planet);
		Obj("PopUpCrash", popups.transform).Add<Animator>();
		Obj("PopUpCrash2", popups.transform).Add<Animator>();
		GameObject pause = Obj("Canvas_PAUSE");
		Obj("PauseMenuContainer", pause.transform).Add<Animator>();
		GameObject nuevo = Obj("Canvas_NEWPLATO");
		Obj("PopUpNewPlato", nuevo.transform).Add<Animator>();

		GameObject scripts = Obj("_Scripts");
		scripts.Add<ControlNiveles>(c => { c.miCanvas = canvas.gameObject; c.miCanvasPOPUPS = popups; c.miCanvasPAUSE = pause; c.miCanvasNEWPLATO = nuevo; });
		scripts.Add<Fades>(f => f.Fader = fader);

		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.Add<Camera>();
		cam.Add<camScript>(c => { c.Zoom = true; c.FOVcerca = 40; c.FOVlejos = 60; });

		Obj("Penalizacion", canvas).Add<Animator>().gameObject.Add<penalizacion_destroy>();
		Obj("GHOST").Add<SpriteRenderer>();

		Pad("plat_SALIDA", "SALIDA", new Vector2(0, -0.66f), 3);
		GameObject recarga = Pad("plat_RECARGA", "RECARGA", new Vector2(5, -0.66f), 4);
		GameObject barra = Obj("BarraFuel", recarga.transform);
		recarga.Add<FUEL>(f => { f.miBarra = barra; f.FuelCarga = 100; });
		recarga.Add<SpriteRenderer>(s => s.sprite = Sprite("Niveles/recarga_off"));
		recarga.Add<swapSprite>(s => { s.spriteON = Sprite("Niveles/recarga_on"); s.spriteOFF = Sprite("Niveles/recarga_off"); });
		recarga.Add<Animator>();
		GameObject meta = Obj("plat_META", null, "LLEGADA");
		meta.transform.position = new Vector2(10, -0.66f);
		meta.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = new Vector2(3, 2); b.offset = new Vector2(0, 1); });
		meta.Add<Animator>();
		GameObject techo = Obj("Techo");
		techo.transform.position = new Vector2(5, 10.5f);
		techo.Add<BoxCollider2D>(b => b.size = new Vector2(20, 1));
		ScenesScenery.Level();
	}

	/// <summary>A landing pad: a solid top at the position and a trigger zone above it, both tagged.</summary>
	static GameObject Pad(string name, string tag, Vector2 top, float width)
	{
		GameObject pad = Obj(name, null, tag);
		pad.transform.position = top;
		pad.Add<BoxCollider2D>(b => { b.size = new Vector2(width, 1); b.offset = new Vector2(0, -0.5f); });
		pad.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = new Vector2(width, 2); b.offset = new Vector2(0, 1); });
		return pad;
	}

	/// <summary>PLATOS/PLATO n: the ship with its thrusters, legs, flames and the effects it spawns.</summary>
	static void Ship(int n) => Prefab("PLATOS/PLATO" + n, () =>
	{
		GameObject ship = Obj("PLATO" + n);
		ship.Add<Rigidbody2D>();
		ship.Add<BoxCollider2D>(b => { b.size = new Vector2(0.9f, 0.4f); b.offset = new Vector2(0, -0.4f); });
		ship.Add<PolygonCollider2D>(p => p.points = new[] { new Vector2(-0.5f, -0.4f), new Vector2(0.5f, -0.4f), new Vector2(0.5f, 0.4f), new Vector2(-0.5f, 0.4f) });
		Obj("MODELO", ship.transform).Add<MeshRenderer>();
		GameObject patas = Obj("PATAS", ship.transform);
		patas.Add<Animator>();
		for (int i = 0; i < 4; i++) Obj("Pata" + i, patas.transform).Add<MeshRenderer>();
		foreach (string f in new[] { "FUEGO_CENTRO_sprite", "FUEGO_IZQUIERDA_sprite", "FUEGO_DERECHA_sprite", "NITRO_sprite" })
		{
			GameObject fuego = Obj(f, ship.transform);
			fuego.Add<SpriteRenderer>();
			fuego.Add<Animator>();
		}
		Obj("LINEA", ship.transform).Add<LineRenderer>();
		ship.Add<PlatoScript>(p =>
		{
			p.enabled = false;
			p.FuerzaPropulsor = 3; p.combustible = 80; p.consumoCentral = 0.25f; p.consumoLateral = 0.12f;
			p.astillasCont = splinters; p.NaveExplosion = explosion; p.MinaExplosion = explosion; p.HumoPropulsores = smoke;
			p.Tiznado = soot; p.Electrocutado = shock; p.PiezasExplosion = pieces;
			p.ExplosionAudioClip = Clip("Explosion", 1.5f); p.RocketAudioClip = Clip("Rocket", 0.5f); p.RocketSmallAudioClip = Clip("RocketSmall", 0.5f);
		});
		return ship;
	});

	/// <summary>The effect prefabs: splinters, explosion, thruster smoke, soot, shock and ship pieces.</summary>
	static void Effects()
	{
		GameObject fuego = Prefab(null, () => { GameObject f = Obj("FuegoLava"); f.Add<SpriteRenderer>(); f.Add<FuegoLava>(); return f; });
		splinters = Prefab(null, () =>
		{
			GameObject cont = Obj("astillasCont");
			for (int i = 0; i < 3; i++)
			{
				GameObject a = Obj("astillas", cont.transform);
				a.transform.localPosition = new Vector2(i * 0.3f - 0.3f, 0);
				a.Add<Rigidbody2D>();
				a.Add<BoxCollider2D>(b => b.size = new Vector2(0.2f, 0.2f));
				a.Add<SpriteRenderer>(s => s.sprite = Sprite("Efectos/astilla"));
				a.Add<destruyoAstilla>(d => d.FuegoLava = fuego);
			}
			return cont;
		}).transform;
		explosion = Prefab(null, () => { GameObject e = Obj("NaveExplosion"); e.Add<SpriteRenderer>(); e.Add<Animator>(); return e; }).transform;
		smoke = Prefab(null, () =>
		{
			GameObject h = Obj("HumoPropulsores");
			h.Add<SpriteRenderer>(); h.Add<Animator>();
			h.Add<HumoMoto>(m => m.TiempoEntreHumos = 0.5f);
			return h;
		}).transform;
		soot = Piece("Tiznado", c => c.Add<elijoTiznado>(t => t.Tiznado = Sheet("Efectos/tiznado", 3)));
		shock = Piece("Electrocutado", c => c.Add<macacoElectrocutado>());
		pieces = Piece("PiezasExplosion", c => c.Add<PiezasExplo>(p => p.Piezas = Sheet("Efectos/piezas", 21)));
	}

	/// <summary>A thrown effect: a body with a sprite child that carries the script.</summary>
	static Transform Piece(string name, System.Action<GameObject> script) => Prefab(null, () =>
	{
		GameObject root = Obj(name);
		root.Add<Rigidbody2D>();
		GameObject child = Obj(name + "_sprite", root.transform);
		child.Add<SpriteRenderer>();
		script(child);
		return root;
	}).transform;
}
