// RANKING, the results table of the current level: ARMADO_RANKING and the objects it finds (the
// local and Google buttons, the spinner, the title, the level name and the ten rows), and the
// small ship and pilot sprites it loads.
using UnityEngine;
using UnityEngine.EventSystems;
using static Host;

public static class ScenesRanking
{
	public static void Register()
	{
		Engine.RegisterScene("RANKING", Ranking);
	}

	static void Ranking()
	{
		Sheet("PlatosChicos/Plato", 22);
		Sprite("PlatosChicos/plato_generico");
		Sprite("Piloto_chico_10");

		Transform canvas = Obj("CanvasRanking").Add<UnityEngine.UI.Canvas>().transform;
		Txt("TITULORANKING", canvas);
		Txt("LevelNameTxt", canvas);
		foreach (string b in new[] { "ButtonRkgLocal", "ButtonRkgGoogle", "ButtonRkgGoogleFriends", "ButtonRkgGoogleAll" })
			Btn(b, canvas);
		Img("LoaderSmall", canvas, Sprite("UI/LoaderSmall"));
		for (int i = 1; i <= 10; i++)
		{
			Transform fila = Img("Lista" + i, canvas).transform;
			Obj("Piloto_chico_" + i, fila).Add<SpriteRenderer>();
			Obj("RawImage_" + i, fila).Add<UnityEngine.UI.RawImage>();
			Txt("NombreCompetidor" + i + "Txt", fila);
			Txt("Tiempo" + i + "Txt", fila);
		}
		Obj("EventSystem").Add<EventSystem>();
		Obj("ARMADO_RANKING").Add<ARMADO_RANKING>();
	}
}
