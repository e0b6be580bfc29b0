// The hazards and pickups of the hazard levels, added to the shared level layout. Left of the start:
// a small fuel pad with the secret crate, the lava trap below it and the rock trap over the lava with
// a rubber bumper. On the start pad: the button under the ship, a barrel and a plant beside it, and
// above it the elevator trigger and a cone. On the fuel pad: two mines, and above it a column with a
// tree, a coin, a turbine, the yellow and red lamps, the volcano trigger and a compactor; the electric
// trap stands right of the fuel pad. Far right a falling mine drops onto a resting one.
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class ScenesHazards
{
	static GameObject Solid(string name, string tag, Vector2 at, Vector2 size, Transform parent = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.transform.position = at;
		go.Add<BoxCollider2D>(b => b.size = size);
		go.Add<SpriteRenderer>(r => r.sprite = Sprite("Niveles/" + name));
		return go;
	}
	static GameObject Zone(string name, string tag, Vector2 at, Vector2 size, Transform parent = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.transform.position = at;
		go.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = size; });
		return go;
	}
	static PlaySFXPropio Sound(GameObject go, string clip) => go.Add<PlaySFXPropio>(p => p.MiSFX = Clip(clip, 1));

	public static void Build()
	{
		GameObject fuego = Prefab(null, () => { GameObject f = Obj("FuegoLava"); f.Add<SpriteRenderer>(); f.Add<FuegoLava>(); return f; });
		GameObject humito = Prefab(null, () => { GameObject h = Obj("Humito"); h.Add<SpriteRenderer>(); h.Add<HumoSeVa>(); return h; });
		GameObject explosion = Prefab(null, () => { GameObject e = Obj("MinaExplosion"); e.Add<SpriteRenderer>(); e.Add<Animator>(); return e; });
		GameObject roca = Prefab(null, () =>
		{
			GameObject r = Obj("RocaCae", null, "ROCAS");
			r.Add<Rigidbody2D>();
			r.Add<CircleCollider2D>();
			r.Add<SpriteRenderer>(s => s.sprite = Sprite("Niveles/roca"));
			r.Add<AudioSource>();
			r.Add<MiSonido>(m => m.CLIP = Clip("RocaRompe", 1));
			r.Add<DestruyoRocas>(d => { d.FuegoLava = fuego; d.Humito = humito; });
			return r;
		});

		// Left: the small fuel pad (no checkpoint) with the secret crate, lava below, rocks over the lava.
		GameObject chica = Obj("plat_RECARGA_chica", null, "RECARGA");
		chica.transform.position = new Vector2(-5, -0.66f);
		chica.Add<BoxCollider2D>(b => { b.size = new Vector2(3, 1); b.offset = new Vector2(0, -0.5f); });
		chica.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = new Vector2(3, 2); b.offset = new Vector2(0, 1); });
		GameObject barra = Obj("BarraFuel", chica.transform);
		chica.Add<FUEL>(f => { f.miBarra = barra; f.FuelCarga = 100; });
		chica.Add<SpriteRenderer>();
		chica.Add<swapSprite>(w => { w.spriteON = Sprite("Niveles/recarga_on"); w.spriteOFF = Sprite("Niveles/recarga_off"); });
		chica.Add<Animator>();
		GameObject caja = Solid("CAJA_SECRETO", "CAJAS", new Vector2(-5, -0.16f), Vector2.one);
		caja.Add<CajitasScript>();
		Sound(caja, "Caja");

		GameObject lava = Obj("TRAMPA_LAVA");
		lava.transform.position = new Vector2(-7, -4);
		lava.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = new Vector2(10, 6); b.offset = new Vector2(0, 3); });
		GameObject superficie = Zone("Lava", "LAVA", new Vector2(-7, -4.5f), new Vector2(10, 1), lava.transform);
		Sound(superficie, "Lava");
		GameObject burbuja = Obj("Burbuja", lava.transform);
		burbuja.transform.position = new Vector2(-7, -4);
		burbuja.Add<SpriteRenderer>();
		burbuja.Add<BurbujaLava>();
		lava.Add<TrampaLava>(t => t.VelocidadSubida = 2);

		GameObject rocas = Obj("TrampaRocas");
		rocas.transform.position = new Vector2(-10, 8);
		Obj("LimiteIzq", rocas.transform).transform.localPosition = new Vector2(-0.2f, 0);
		Obj("LimiteDer", rocas.transform).transform.localPosition = new Vector2(0.2f, 0);
		rocas.Add<TrampaRocas>(t => { t.RocaCae = roca; t.cantidad = 2; t.TiempoDiferencia = 2; t.Tamanio = 1.5f; });
		GameObject goma = Obj("Goma", null, "GOMAS");
		goma.transform.position = new Vector2(-10, -1);
		goma.Add<CircleCollider2D>();
		goma.Add<GomaRebotador>();

		// The start pad: the button under the ship, a barrel and a plant; above, the elevator and a cone.
		Transform compuerta = Obj("Compuerta").Add<Animator>().transform;
		GameObject boton = Solid("Boton", "BOTON", new Vector2(0, -0.71f), new Vector2(0.8f, 0.1f), compuerta);
		boton.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = new Vector2(0.8f, 1); });
		Solid("Barril", "BARRIL", new Vector2(-0.8f, -0.36f), new Vector2(0.6f, 0.6f)).Add<ExplotoBarril>();
		Solid("Planta", "PLANTA", new Vector2(0.95f, -0.36f), new Vector2(0.6f, 0.6f)).Add<ExplotoPlanta>();
		Transform elevador = Obj("Elevador").Add<Animator>().transform;
		Zone("ElevadorZona", "ELEVADOR", new Vector2(0, 1.1f), new Vector2(1, 0.4f), elevador);
		GameObject conito = Solid("Conito", "CONITO", new Vector2(0, 2.8f), new Vector2(0.6f, 0.6f));
		Obj("estado1", conito.transform).Add<SpriteRenderer>();
		Obj("estado2", conito.transform).Add<SpriteRenderer>();
		conito.Add<ConitoScript>();
		Sound(conito, "Conito");

		// The fuel pad: two mines, the second with a longer fuse, both reaching the landed ship.
		Mine("Mina1", new Vector2(6.2f, -0.36f), 2.6f, 5, explosion);
		Mine("Mina2", new Vector2(7.4f, -0.36f), 4.2f, 12, explosion);
		// Far right: a falling mine over a resting one.
		Mine("Mina3", new Vector2(30, 0), 1, 5, explosion);
		Mine("MinaTopa", new Vector2(30, 3), 1, 5, explosion, "MINATOPA").GetComponent<Rigidbody2D>().isKinematic = false;
		GameObject rayo = Zone("Rayo", "TRAMPA_RAYO", new Vector2(8.6f, 1.2f), new Vector2(0.5f, 2.4f));
		rayo.Add<SpriteRenderer>(r => r.color = new Color(0.5f, 0.8f, 1));
		rayo.Add<Animator>();

		// The column above the fuel pad.
		GameObject arbol = Zone("Arbol", null, new Vector2(5, 3), new Vector2(2.5f, 0.8f));
		Obj("Hojas", arbol.transform).Add<ParticleSystem>(p => p.Stop());
		arbol.Add<Arbol>(a => { a.curve = AnimationCurve.Linear(0, 0, 1, 1); a.distance = new Vector2(0.1f, 0.1f); a.speed = 1; });
		Solid("Moneda", "MONEDITA", new Vector2(5, 4.2f), new Vector2(2.5f, 0.4f)).Add<Moneda>(m => m.ValorMoneda = 10);
		Obj("Turbina").Add<alturaTurbina>(a => a.Altura = 5);
		Zone("TurbinaZona", "TURBINA", new Vector2(5, 5.5f), new Vector2(2.5f, 1.5f), GameObject.Find("Turbina").transform);
		Lamp("planeta01_atlas_entorno_78", new Vector2(5, 7));
		Lamp("planeta01_atlas_entorno_79", new Vector2(5, 7.8f));
		GameObject volcan = Obj("VOLCAN", null, null, false);
		Zone("VolcanZona", null, new Vector2(5, 8.6f), new Vector2(2.5f, 0.4f)).Add<ErupcionVolcan>(e => e.VOLCAN = volcan);
		Compactor("Compactadora", new Vector2(5, 9.4f));
		Compactor("CompactadoraLejos", new Vector2(40, 0));
	}

	static GameObject Mine(string name, Vector2 at, float reach, float fuse, GameObject explosion, string tag = "MINA")
	{
		GameObject mina = Solid(name, tag, at, new Vector2(0.6f, 0.6f));
		mina.Add<Rigidbody2D>(r => r.isKinematic = true);
		mina.Add<BoxCollider2D>(b => { b.isTrigger = true; b.size = new Vector2(reach, reach); });
		Txt("Cuenta", Obj("Canvas", mina.transform).Add<Canvas>().transform);
		mina.Add<MinaExplota>(m => { m.TiempoExplosion = fuse; m.MinaExplosion = explosion; });
		Sound(mina, "Mina");
		return mina;
	}

	static void Lamp(string name, Vector2 at)
	{
		GameObject lamp = Obj(name, null, "LAMPARITA");
		lamp.transform.position = at;
		lamp.Add<PolygonCollider2D>(p => { p.isTrigger = true; p.size = new Vector2(2.5f, 0.4f); });
		lamp.Add<SpriteRenderer>(r => r.sprite = Sprite("Niveles/" + name));
		Obj("Glow", lamp.transform).Add<SpriteRenderer>();
		Sound(lamp, "Lampara");
	}

	static void Compactor(string name, Vector2 at)
	{
		GameObject c = Solid(name, "COMPACTADORA", at, new Vector2(3, 0.6f));
		GameObject fondo = Obj("Fondo", c.transform);
		fondo.Add<SpriteRenderer>();
		c.Add<temblorCompactadora>();
		c.Add<colorCompactadora>(k => { k.Fondo = fondo; k.FondoOscuro = true; k.Claro = Sprite("Niveles/compactadora_claro"); k.Oscuro = Sprite("Niveles/compactadora_oscuro"); });
	}
}
