// LogoLoco, the first scene: the objects kept across scenes (_VARIABLES with the credits counter,
// the music and sound holder), the loading indicator and the start script.
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class ScenesStart
{
	public static void Register()
	{
		Engine.RegisterScene("LogoLoco", LogoLoco);
	}

	static void LogoLoco()
	{
		GameObject variables = Obj("_VARIABLES");
		variables.Add<Variables>();
		variables.Add<UnityAdsExample>();
		variables.Add<GoogleMobileAdsDemoScript>();
		variables.Add<SQLPHPHandler>();
		CreditsCounter(variables.transform);

		GameObject holder = Obj("MUSIC_FX");
		holder.Add<Control_MUSIC_FX>(c =>
		{
			c.MusicaMenu = Clip("MusicaMenu", 60);
			c.MusicaVictory = Clip("MusicaVictory", 4);
			c.MusicaVictoryLoop = Clip("MusicaVictoryLoop", 8);
			c.MusicaP1 = Clip("MusicaP1", 90);
			c.MusicaP2 = Clip("MusicaP2", 90);
			c.MusicaP3 = Clip("MusicaP3", 90);
		});
		GameObject musica = Obj("_MUSIC", holder.transform);
		musica.Add<AudioSource>(a => { a.clip = holder.GetComponent<Control_MUSIC_FX>().MusicaMenu; a.volume = 0.2f; });
		musica.Add<MusicaHabilitada>();
		GameObject sfx = Obj("_SFX", holder.transform);
		sfx.Add<AudioSource>();
		sfx.Add<SonidosHabilitados>();
		sfx.Add<ScriptSFX>(s =>
		{
			s.BTclick1 = Clip("BTclick1", 0.2f);
			s.BTclick2 = Clip("BTclick2", 0.2f);
			s.Ambiente1 = Clip("Ambiente1", 20);
			s.Ambiente2 = Clip("Ambiente2", 20);
			s.Ambiente3 = Clip("Ambiente3", 20);
		});

		Loading();
		Obj("CargoEscenaInicial").Add<CargoEscenaInicial>();
	}

	/// <summary>The credits counter (Currency) with its canvas, texts and the ImgTxt prefab.</summary>
	static void CreditsCounter(Transform parent)
	{
		GameObject counter = Obj("CreditsCounter", parent);
		Transform canvas = Obj("Canvas", counter.transform).Add<Canvas>().transform;
		Txt("CreditsTxt", canvas, "0").rectTransform.anchoredPosition = new Vector2(200, -40);
		Txt("CreditsAddedTxt", canvas, "").rectTransform.anchoredPosition = new Vector2(-110, -80);
		GameObject imgTxt = Prefab(null, () =>
		{
			GameObject go = Obj("ImgTxt");
			go.Add<Image>(i => i.sprite = Sprite("UI/ImgTxt"));
			Text numero = Txt("Numero", go.transform);
			go.Add<ImgTxtCtrl>(c => c.Numero = numero);
			return go;
		});
		counter.Add<Currency>(c => c.ImgTxt = imgTxt);
	}

	/// <summary>The loading indicator that scripts find as LOADING before a scene load.</summary>
	public static GameObject Loading()
	{
		GameObject loading = Obj("LOADING");
		GameObject circulo = Img("Circulo", loading.transform, Sprite("UI/LoadingCircle"), false).gameObject;
		loading.Add<LOADING_CIRCLE>(l => l.Circulo = circulo);
		return loading;
	}
}
