// The menu scenes: MenuSeleccionPlato (name and pilot), MenuPrincipal (main menu, settings, rewards
// and the planet picker) and MenuP0..MenuP3 (level tiles), with the prefabs and sprites they load.
using UnityEngine;
using UnityEngine.UI;
using static Host;

/// <summary>
/// Registers the menu scene builders and, in each scene, builds the objects, tags and component
/// links that the menu scripts look up by name. At registration it also creates the 22 selector
/// ship prefabs, the pilot UI prefab, and the placeholder sprites and sheets that the menus load by
/// path. These exist before any menu scene is built. MenuPrincipal and MenuP both call Control so
/// that ControlNiveles finds its canvases. MenuP lays out level tiles, and MenuPrincipal lays out
/// the planet picker card by card through PlanetCard. Where a script depends on what already exists
/// when it is added, the build order follows from that.
/// </summary>
public static class ScenesMenus
{
	/// <summary>
	/// Set in Register and read when MenuSeleccionPlato builds, so Register must run before that
	/// scene loads.
	/// </summary>
	static GameObject pilotoUI;

	public static void Register()
	{
		Engine.RegisterScene("MenuSeleccionPlato", MenuSeleccionPlato);
		Engine.RegisterScene("MenuPrincipal", MenuPrincipal);
		// Copying p into n gives each lambda its own planet number. The shared loop variable would
		// read 4 in every lambda once the loop ends.
		for (int p = 0; p <= 3; p++) { int n = p; Engine.RegisterScene("MenuP" + n, () => MenuP(n)); }

		for (int i = 0; i < 22; i++)
		{
			// The same per-iteration copy, so prefab n builds PLATO n and the portrait named after
			// n.
			int n = i;
			Prefab("PLATOS_MENU/PLATO" + n, () =>
			{
				GameObject go = Obj("PLATO" + n);
				Obj("Portrait", Obj("MODELO", go.transform).transform).Add<SpriteRenderer>();
				// This sprite is created directly and is not registered under a path, unlike those
				// made by the Sprite helper.
				go.Add<ConfigPilotoSelector>(c => c.Portrait = new Sprite("Portrait" + n));
				go.Add<PortraitSelectorBhvr>();
				return go;
			});
		}
		// Registered without a path, so CargoPilotosOnLoad receives it only through this field.
		pilotoUI = Prefab(null, () =>
		{
			GameObject go = Obj("PILOTO_UI");
			Img("Portrait", Obj("MODELO", go.transform).transform);
			go.Add<ConfigPilotoSelectorUI>();
			go.Add<PortraitSelectorBhvrUI>();
			return go;
		});
		// Creates PILOTOS_0 to PILOTOS_21 unless sprites already sit under that path.
		Sheet("PILOTOS", 22);
		Sheet("COPAS/Estrellitas", 4);
		Sheet("COPAS/trofeos", 9);
		// Covers P0 to P4, including a fifth set, with backgrounds Space00_fondo to Space04_fondo.
		for (int p = 0; p <= 4; p++)
		{
			Sprite("P" + p + "_planeta"); Sprite("P" + p + "_luna"); Sprite("Space0" + p + "_fondo");
		}
		Sprite("Space00_nubes");
	}

	static void MenuSeleccionPlato()
	{
		GameObject selector = Obj("Selector");
		selector.Add<Selector>(s => s.ResizeOnSelect = true);
		selector.Add<CargoPlatosOnLoad>();
		selector.Add<CargoPilotosOnLoad>(c => c.PILOTO_UI = pilotoUI);

		GameObject lockGroup = Obj("LOCK_group");
		lockGroup.Add<Animator>();
		Txt("NombrePilotoTEXT", lockGroup.transform);
		Txt("ReqTEXT", lockGroup.transform);
		Txt("PriceTEXT", lockGroup.transform);
		Btn("BT_buy", lockGroup.transform);
		GameObject nameGroup = Obj("NAME_group");
		nameGroup.Add<Animator>();
		Txt("NombrePilotoTEXT_ON", nameGroup.transform);
		Btn("BT_Nav_Izq", null);
		Btn("BT_Nav_Der", null);

		GameObject nombre = Obj("InputNombre");
		nombre.Add<InputField>();
		nombre.Add<ChequeoNombre>();
		// The OK button starts with interactable set to false.
		Btn("BT_OK", null).interactable = false;

		GameObject coleccion = Obj("CollectionCtrl");
		// One image per ship, 22 in all, each showing UI/Plato followed by its number.
		for (int i = 0; i < 22; i++) Img("Plato" + i, coleccion.transform, Sprite("UI/Plato" + i));
		coleccion.Add<CollectionCtrl>();
		Obj("DesbloqueoPlato").Add<DesbloqueoPlato>();
		Obj("BtGoMenu").Add<BtGoMenu>();
	}

	static void MenuPrincipal()
	{
		ScenesStart.Loading();
		// Google Play: ConectoRankingGOOGLE hides Canvas_PAUSE before ControlNiveles takes it.
		GameObject gp = Obj("GooglePlay");
		gp.Add<ConectoRankingGOOGLE>();
		Btn("BOTON_GooglePlayConnect", gp.transform);
		Btn("BOTON_GooglePlayDisconnect", gp.transform);
		Img("FondoBotonGP", gp.transform);
		Btn("BT_Ranking", null).gameObject.Add<BotonRankingInicio>();

		// Fades is added to the same _Scripts object that Control creates.
		GameObject scripts = Control();
		Image fader = Img("Fader", null);
		scripts.Add<Fades>(f => f.Fader = fader);

		Transform logo = Img("Logo", null, Sprite("UI/Logo")).transform;
		GameObject botonera = Obj("Botonera");
		GameObject start = Btn("BT_START", botonera.transform).gameObject;
		GameObject startB = Btn("BT_STARTB", botonera.transform).gameObject;
		GameObject continuar = Btn("BT_CONTINUAR", botonera.transform).gameObject;
		continuar.Add<BtContinuar>();
		// ContinuarINICIO receives the three buttons directly instead of looking them up.
		botonera.Add<ContinuarINICIO>(c => { c.BT_START = start; c.BT_STARTB = startB; c.BT_CONTINUAR = continuar; });
		Obj("AnimoCosas").Add<AnimoCosas>(a => { a.TransformsTamanio = new[] { logo }; a.TransformsPos = new[] { botonera.transform }; });

		GameObject personaje = Btn("BT_Personaje", null).gameObject;
		personaje.Add<Animator>();
		personaje.Add<BotonPersonaje>();
		personaje.Add<Bt_Personaje_blink>();
		Txt("TextoNombre", null, "Player").gameObject.Add<TextoNombreCargo>();

		GameObject planeta = Obj("PlanetaInicio");
		Img("PLANETA", planeta.transform);
		Img("LUNA", planeta.transform);
		planeta.Add<ElijoPlanetaInicio>();
		GameObject espacio = Obj("EspacioEstrellado");
		Img("Fondo", espacio.transform);
		Img("Nubes", espacio.transform);
		espacio.Add<ElijoEspacioEstrellado>();
		Btn("BT_Banner", null).gameObject.Add<btnBanner>();

		// The music, SFX and vibration switches all share the same four switch sprites.
		foreach (string nombre in new[] { "Swtch_music", "Swtch_SFX", "Swtch_vibr" })
			Img(nombre, null).gameObject.Add<bt_triggerImg>(b =>
			{
				b.Bt_On = Sprite("UI/Switch_On"); b.Bt_Off = Sprite("UI/Switch_Off");
				b.Bt_On_Down = Sprite("UI/Switch_On_Down"); b.Bt_Off_Down = Sprite("UI/Switch_Off_Down");
			});
		Btn("BT_BorroDatos", null).gameObject.Add<BorroDatos>();

		GameObject rewards = Obj("GetRewards");
		for (int i = 1; i <= 3; i++)
		{
			GameObject regalo = Img("Regalo" + i, rewards.transform, Sprite("UI/Regalo_On")).gameObject;
			regalo.Add<swapImage>(s => { s.RegaloON = Sprite("UI/Regalo_On"); s.RegaloOFF = Sprite("UI/Regalo_Off"); });
			// Only the first gift gets the timer text, and it starts inactive.
			if (i == 1) Txt("TimerText", regalo.transform, "", false);
		}
		Btn("BT_VideoAd", rewards.transform);
		Btn("BT_Sharing", rewards.transform);
		Btn("BT_ShareTweet", rewards.transform);
		Obj("PopUpNewPlato", rewards.transform).Add<Animator>();
		rewards.Add<GetRewards>();

		// The planet picker is the second page of the menu.
		GameObject paginas = Obj("Paginas");
		// Both pages carry the PAGINA tag.
		Obj("PaginaMenu", paginas.transform, "PAGINA");
		GameObject pagina = Obj("PaginaPlanetas", paginas.transform, "PAGINA");
		paginas.Add<SelectorPaginado>();
		GameObject selector = Obj("SelectorPlanetas", pagina.transform);
		string[] nombres = { "Flight School", "Kepler", "Natur", "Ygnus" };
		// Cards 0 to 3 get names, and card 0 is the lesson planet, Flight School.
		for (int n = 0; n <= 3; n++) PlanetCard(selector.transform, n, nombres[n]);
		// The card beyond Ygnus: planet 4 has no progress string, so it keeps the locked look.
		PlanetCard(selector.transform, 4, null);
		// SelectorPlanetas is added after the five cards exist under its object.
		selector.Add<SelectorPlanetas>();
		Btn("BT_Nav_Izq", pagina.transform);
		Btn("BT_Nav_Der", pagina.transform);
		ScenesScenery.Menu();
	}

	/// <summary>A SELECT-tagged planet card; the lesson planet has no stars.</summary>
	static void PlanetCard(Transform parent, int n, string nombre)
	{
		GameObject card = Btn("Planeta" + n, parent).gameObject;
		card.tag = "SELECT";
		// Cards sit 2.8 apart, so card 4 is at x = 11.2.
		card.transform.localPosition = new Vector3(n * 2.8f, 0, 0);
		GameObject modelo = Obj("MODELO", card.transform);
		GameObject planetaGO = Obj("PlanetaGO", modelo.transform);
		Obj("Planeta", planetaGO.transform).Add<SpriteRenderer>();
		Obj("Nubes", planetaGO.transform).Add<SpriteRenderer>();
		GameObject locked = Obj("PlanetaLocked", modelo.transform);
		Image frame = Img("Frame", card.transform);
		Text nombreTxt = Txt("NombrePlaneta", card.transform);
		Text lockedTxt = Txt("LockedText", card.transform);
		Text pistas = Txt("NumPistas", card.transform);
		// Only planets above 0 get a star count.
		if (n > 0) Txt("NumEstrellas", card.transform);
		// A null name returns before ConfigPlanetaSelector is added. The card keeps the LOCKED
		// text, the locked frame, a hidden planet and a button that is not interactable.
		if (nombre == null)
		{
			lockedTxt.text = "LOCKED";
			card.GetComponent<Button>().interactable = false;
			planetaGO.SetActive(false);
			frame.sprite = Sprite("UI/FrameLocked");
			return;
		}
		card.Add<ConfigPlanetaSelector>(c =>
		{
			c.NombrePlaneta = nombre; c.NumeroPlaneta = n.ToString();
			// The planet sprite path is PLANETAS/0 followed by n, so n = 0 gives PLANETAS/00.
			c.Planeta = Sprite("PLANETAS/0" + n); c.Nubes = Sprite("UI/Nubes");
			c.Lockeado = new myGroup
			{
				PlanetaLockedGO = locked, PlanetaGO = planetaGO, NumPistas = pistas, NombrePlanetaText = nombreTxt, ImagenFRAME = frame,
				TexturaFrameUNLOCKED = Sprite("UI/FrameUnlocked"), TexturaFrameLOCKED = Sprite("UI/FrameLocked")
			};
		});
	}

	static void MenuP(int planeta)
	{
		ScenesStart.Loading();
		Control();
		// The tiles start before SelectorNiveles, so that it opens at the level they report.
		int total = planeta == 0 ? 4 : 15;
		var tiles = new GameObject[total];
		// Tiles are built at the root before the selector exists, so their setup runs before
		// SelectorNiveles is added.
		for (int i = 1; i <= total; i++) tiles[i - 1] = Tile(planeta, i);
		GameObject selector = Obj("Selector");
		selector.Add<SelectorNiveles>();
		// Passing false keeps each tile's local x when it is moved under the selector.
		foreach (GameObject t in tiles) t.transform.SetParent(selector.transform, false);
		Btn("BT_Nav_Izq", null);
		Btn("BT_Nav_Der", null);
		Txt("TextoNombrePlaneta", null).gameObject.Add<TextoNombrePlaneta>();
		Obj("BtGoMenu").Add<BtGoMenu>();
	}

	static GameObject Tile(int planeta, int nivel)
	{
		GameObject tile = Btn("Nivel" + nivel, null).gameObject;
		tile.tag = "SELECT";
		// Tiles sit 38.3 apart, so level 3 is at x = 76.6.
		tile.transform.localPosition = new Vector3((nivel - 1) * 38.3f, 0, 0);
		Img("Imagen", tile.transform);
		Txt("NumeroNivel", tile.transform);
		Txt("TxtTiempo", tile.transform);
		Txt("TxtPosicion", tile.transform);
		Img("FrameOff", tile.transform, Sprite("UI/FrameOff"));
		Img("ICONO", tile.transform);
		Img("Relojito", tile.transform, Sprite("UI/Relojito"));
		// The level number is stored as text, and the image path is NIVELES/P followed by the
		// planet and N and the level, for example NIVELES/P1N3.
		tile.Add<ConfigNivelSelector>(c => { c.NumNivel = nivel.ToString(); c.Imagen = Sprite("NIVELES/P" + planeta + "N" + nivel); });
		return tile;
	}

	/// <summary>_Scripts with ControlNiveles and the canvases and popups its Start takes.</summary>
	static GameObject Control()
	{
		GameObject popups = Obj("Canvas_POPUPS");
		// Canvas_POPUPS gets its four Cong_ children as empty objects. The other three canvases
		// below are empty objects too.
		foreach (string c in new[] { "Cong_A", "Cong_B", "Cong_C", "Cong_D" }) Obj(c, popups.transform);
		GameObject gui = Obj("Canvas_GUI"), pause = Obj("Canvas_PAUSE"), nuevo = Obj("Canvas_NEWPLATO");
		GameObject scripts = Obj("_Scripts");
		scripts.Add<ControlNiveles>(c => { c.miCanvas = gui; c.miCanvasPOPUPS = popups; c.miCanvasPAUSE = pause; c.miCanvasNEWPLATO = nuevo; });
		return scripts;
	}
}
