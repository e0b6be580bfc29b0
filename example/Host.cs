// The host's commands (load, wait, call, key, type, show, prefs) and the helpers that the scene
// setups use to build objects, prefabs and placeholder art.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the game from outside through text commands and gives the scene builders their
/// construction helpers. Boot resets the engine, registers every scene builder and loads the first
/// scene. Run then turns each line into one command: it loads a scene, advances time in fixed
/// steps, invokes a component method, sets a key, fills an input field, or prints an object tree or
/// stored prefs. Call and Type reach only objects that GameObject.Find returns, while Show can also
/// reach inactive ones through Engine.AllObjects. The helpers build objects and UI pieces. Sprite
/// and Sheet reuse what is already registered under a path, and Prefab registers a tree only when
/// it is given a path.
/// </summary>
public static class Host
{
	/// <summary>
	/// The default step rate for Wait and for a wait command without a second number.
	/// </summary>
	public const float Fps = 60;

	/// <summary>A fresh engine with every scene and asset registered, and LogoLoco loaded.</summary>
	public static void Boot(string dataPath)
	{
		// The reset runs first so that the registrations and the load below go into the fresh
		// engine.
		Engine.Reset();
		// A null path leaves the data path as it is, which is what Program passes.
		if (dataPath != null) Application.SetDataPath(dataPath);
		ScenesStart.Register();
		ScenesMenus.Register();
		ScenesLevel.Register();
		ScenesRanking.Register();
		Load("LogoLoco");
	}

	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.FlushLoad();
	}

	/// <summary>Runs frames of 1/fps seconds until that much game time has passed.</summary>
	public static void Wait(float seconds, float fps = Fps)
	{
		// Rounds to whole frames and always runs at least one. For example, 0.5 s at 60 fps gives
		// 30 steps of 1/60 s, and 0.001 s rounds to 0 and is raised to 1.
		int frames = Math.Max(1, (int)Math.Round(seconds * fps));
		// Stops early once the game asks to quit, so the remaining frames are not stepped.
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step(1f / fps);
	}

	/// <summary>What a button does: calls the method on the component of the active object that has it.</summary>
	public static object Call(string objectName, string method, string arg = null)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null) { Debug.Log("No active object " + objectName); return null; }
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			// Among same-named overloads, one whose parameter count fits the call comes first: 0
			// when there is no argument, 1 when there is one. Otherwise any overload is taken.
			// With Go() and Go(int) and the argument "3", Go(int) is picked.
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == method).OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
			// The first component that has a method by that name handles the call, and later
			// components are not tried.
			if (m == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			// The conversion happens outside the try below, so a FormatException reaches Run and
			// prints as a bad command instead of being logged.
			object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
			try
			{
				object r = m.Invoke(b, args);
				// An iterator method does nothing until it is enumerated, so an IEnumerator result
				// is started as a coroutine on the same component.
				if (r is IEnumerator e) b.StartCoroutine(e);
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
		// Reached only when no component on the object has a method by that name.
		Debug.Log("No method " + method + " on " + objectName);
		return null;
	}

	/// <summary>
	/// Turns the command's text into the parameter type. A string parameter receives the text
	/// unchanged, even null. A missing argument gives a value type its default, such as 0 or false.
	/// Numbers parse with the invariant culture, so "1.5" is one and a half in every locale.
	/// </summary>
	static object Convert(string arg, Type t)
	{
		if (t == typeof(string)) return arg;
		if (arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		if (t == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
		if (t == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
		if (t == typeof(bool)) return bool.Parse(arg);
		return System.Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Run passes true only for the word "down", so any other word releases the key.
	/// </summary>
	public static void Key(string key, bool down) => Input.Set(key, down);

	public static void Type(string objectName, string text)
	{
		GameObject go = GameObject.Find(objectName);
		InputField f = go?.GetComponent<InputField>();
		if (f == null) { Debug.Log("No active input field " + objectName); return; }
		f.text = text;
		// Raising onValueChanged with the new text lets the field's listeners react as they would
		// to typing.
		f.onValueChanged.Invoke(text);
	}

	/// <summary>The object's active state and, for it and its children, what the UI and animators hold.</summary>
	public static string Show(string objectName)
	{
		// An active object with the name wins. Otherwise an inactive one with the same name is
		// used, so hidden popups can still be shown.
		GameObject go = Engine.AllObjects().FirstOrDefault(o => o.name == objectName && o.activeInHierarchy)
			?? Engine.AllObjects().FirstOrDefault(o => o.name == objectName);
		if (go == null) return objectName + ": not found";
		var sb = new System.Text.StringBuilder();
		Describe(go, 0, sb);
		// TrimEnd drops the newline that the last Describe line leaves.
		return sb.ToString().TrimEnd();
	}

	/// <summary>
	/// Writes one line per object, indented two spaces per depth, then recurses into the children
	/// in transform order.
	/// </summary>
	static void Describe(GameObject go, int depth, System.Text.StringBuilder sb)
	{
		string pad = new string(' ', depth * 2);
		// Three states: active in the hierarchy; switched on itself but under an inactive parent;
		// or switched off itself.
		sb.Append(pad).Append(go.name).Append(go.activeInHierarchy ? " (active)" : go.activeSelf ? " (inside an inactive parent)" : " (inactive)");
		Vector3 p = go.transform.localPosition, s = go.transform.localScale;
		// The position is left out when it is zero, and z is printed only when it is not zero,
		// with up to two decimals.
		if (p != Vector3.zero) sb.Append(" pos=").Append(p.x.ToString("0.##", CultureInfo.InvariantCulture)).Append(',').Append(p.y.ToString("0.##", CultureInfo.InvariantCulture)).Append(p.z != 0 ? "," + p.z.ToString("0.##", CultureInfo.InvariantCulture) : "");
		// The world rotation in degrees (z alone when it turns in the plane); bodies print their own.
		string rot = string.Join(",", new[] { go.transform.eulerAngles.x, go.transform.eulerAngles.y, go.transform.eulerAngles.z }.Select(a => (Math.Round((a + 540) % 360 - 180, 1) + 0.0).ToString(CultureInfo.InvariantCulture)));
		// For example, a z angle of 350 becomes (350+540)%360-180 = -10 and prints as rot=-10 once
		// the "0,0," prefix is cut. Adding 0.0 turns a negative zero into zero, so an unrotated
		// object matches "0,0,0".
		if (rot != "0,0,0" && go.GetComponent<Rigidbody2D>() == null) sb.Append(" rot=").Append(rot.StartsWith("0,0,") ? rot.Substring(4) : rot);
		// Only x is printed, but a difference from 1 in either x or y triggers it.
		if (s.x != 1 || s.y != 1) sb.Append(" scale=").Append(s.x.ToString("0.##", CultureInfo.InvariantCulture));
		if (go.tag != "Untagged") sb.Append(" tag=").Append(go.tag);
		// Each known component type appends its own fields. Components of other types add nothing.
		foreach (Component c in go.GetComponents<Component>())
			switch (c)
			{
				case Text t: sb.Append(" text=\"").Append(t.text).Append('"').Append(t.enabled ? "" : " disabled"); break;
				case Image i: sb.Append(" sprite=").Append(i.overrideSprite?.name ?? "none").Append(" fill=").Append(i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)).Append(i.color.a < 1 ? " alpha=" + i.color.a.ToString("0.##", CultureInfo.InvariantCulture) : "").Append(i.enabled ? "" : " disabled"); break;
				case RawImage r: sb.Append(" rawImage=").Append(r.enabled ? r.texture?.name ?? "none" : "hidden"); break;
				case Button b: sb.Append(" interactable=").Append(b.interactable); break;
				case AudioSource a:
					sb.Append(" audio[").Append(a.isPlaying ? "playing " + a.clip.name : "stopped").Append(a.volume != 1 ? " volume=" + a.volume.ToString("0.##", CultureInfo.InvariantCulture) : "");
					sb.Append(a.played.Count > 0 ? " played " + a.played.Count + ", last " + a.played[a.played.Count - 1] : "").Append(']'); break;
				case TrailRenderer tr: sb.Append(" trail=").Append(tr.time.ToString("0.##", CultureInfo.InvariantCulture)); break;
				case MeshRenderer m: sb.Append(" material=").Append(Rgb(m.sharedMaterial.color)).Append(m.sortingOrder != 0 ? " order=" + m.sortingOrder : ""); break;
				case InputField f: sb.Append(" input=\"").Append(f.text).Append('"'); break;
				case SpriteRenderer r: sb.Append(" spriteRenderer=").Append(r.sprite?.name ?? "none").Append(r.enabled ? "" : "(off)").Append(r.color != Color.white ? " color=" + Rgb(r.color) : ""); break;
				case ParticleSystem ps: sb.Append(ps.isPlaying ? " particles=playing" : " particles=stopped"); break;
				case Rigidbody2D r: sb.Append(FormattableString.Invariant($" pos=({r.position.x:0.##},{r.position.y:0.##}) vel=({r.velocity.x:0.##},{r.velocity.y:0.##}) rot={r.rotation:0.#}")); break;
				case Camera cam: sb.Append(FormattableString.Invariant($" pos=({cam.transform.position.x:0.##},{cam.transform.position.y:0.##})")); break;
				// Lists bools, floats and ints as name=value, pending triggers with a trailing
				// "!", then the state, and the speed only when it is not 1.
				case Animator a:
					sb.Append(a.enabled ? " animator[" : " animator(off)[");
					sb.Append(string.Join(" ", a.bools.Select(p => p.Key + "=" + p.Value)
						.Concat(a.floats.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)))
						.Concat(a.ints.Select(p => p.Key + "=" + p.Value))
						.Concat(a.triggers.Select(p => p + "!"))
						.Concat(a.state != null ? new[] { "state=" + a.state } : new string[0])
						.Concat(a.speed != 1 ? new[] { "speed=" + a.speed.ToString(CultureInfo.InvariantCulture) } : new string[0])));
					sb.Append(']'); break;
			}
		sb.AppendLine();
		foreach (Transform child in go.transform) Describe(child.gameObject, depth + 1, sb);
	}

	/// <summary>
	/// Alpha is left out. Image and SpriteRenderer print it separately or not at all.
	/// </summary>
	static string Rgb(Color c) => string.Join(",", new[] { c.r, c.g, c.b }.Select(v => v.ToString("0.##", CultureInfo.InvariantCulture)));

	public static string Prefs(params string[] keys)
	{
		// With no keys every pref is listed. Otherwise only the named ones are listed, in
		// PlayerPrefs.All order and not in argument order.
		var all = PlayerPrefs.All().Where(p => keys.Length == 0 || keys.Contains(p.Key));
		return string.Join("\n", all.Select(p => p.Key + " = " + p.Value));
	}

	/// <summary>Runs one command line of the host's language.</summary>
	public static void Run(string line)
	{
		// Everything from the first '#' is dropped, even inside a word.
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		// Splitting on blanks means only call's argument, type's text and show's name can contain
		// spaces, because those commands rejoin the remaining words.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "load": Load(w[1]); break;
				// "wait 2" steps 120 frames at 60 fps, and "wait 1 30" steps 30 frames of 1/30 s.
				case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture), w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : Fps); break;
				case "call": Call(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
				case "key": Key(w[1], w[2] == "down"); break;
				case "type": Type(w[1], string.Join(" ", w.Skip(2))); break;
				case "show": Console.WriteLine(Show(string.Join(" ", w.Skip(1)))); break;
				case "prefs": Console.WriteLine(Prefs(w.Skip(1).ToArray())); break;
				default: Console.WriteLine("Unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			// Missing words and unparseable numbers or booleans, including those from Call's
			// argument conversion, land here. Other exceptions propagate.
			Console.WriteLine("Bad command: " + line.Trim());
		}
		// The scene and game time are printed after every non-blank line, even unknown or bad
		// commands. Blank and comment-only lines return earlier without printing.
		Console.WriteLine("[" + SceneManager.GetActiveScene().name + " t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "]");
	}

	// ---------- helpers for the scene setups ----------

	/// <summary>A new object under the parent (or at the root), with a tag and active flag.</summary>
	public static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		// Passing false keeps the new object's local values, which are zero, instead of preserving
		// a world position.
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(this GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		// The initializer runs on the new component before it is returned, so chained Add calls
		// see it already set up.
		init?.Invoke(c);
		return c;
	}

	public static Text Txt(string name, Transform parent, string text = "", bool active = true) => Obj(name, parent, null, active).Add<Text>(t => t.text = text);
	public static Image Img(string name, Transform parent, Sprite sprite = null, bool active = true) => Obj(name, parent, null, active).Add<Image>(i => i.sprite = sprite);
	public static Button Btn(string name, Transform parent, bool active = true)
	{
		// Returns the Button. Its sibling Image is added first and left with no sprite.
		GameObject go = Obj(name, parent, null, active);
		go.Add<Image>();
		return go.Add<Button>();
	}

	/// <summary>A blank placeholder sprite registered under its path: the art is missing.</summary>
	public static Sprite Sprite(string path)
	{
		Sprite s = Resources.Load<Sprite>(path);
		// A repeated call with the same path returns the sprite registered the first time. The new
		// blank sprite is named by the whole path.
		if (s == null) { s = new Sprite(path); Resources.Register(path, s); }
		return s;
	}

	/// <summary>Placeholder sprites for a sheet: path holds count sprites named path_0, path_1...</summary>
	public static Sprite[] Sheet(string path, int count)
	{
		Sprite[] all = Resources.LoadAll<Sprite>(path);
		// Any sprites already under the path are returned as they are, whatever count is asked
		// for.
		if (all.Length > 0) return all;
		// Sprites are named after the last path segment. For example, "COPAS/trofeos" with 9 gives
		// trofeos_0 to trofeos_8, all registered under "COPAS/trofeos".
		for (int i = 0; i < count; i++) Resources.Register(path, new Sprite(path.Split('/').Last() + "_" + i));
		return Resources.LoadAll<Sprite>(path);
	}

	/// <summary>A placeholder clip with a length: nothing is heard.</summary>
	public static AudioClip Clip(string name, float length = 2) => new AudioClip(name, length);

	/// <summary>A prefab: an object tree that stays out of the scene, registered under a path when one is given.</summary>
	public static GameObject Prefab(string path, Func<GameObject> build)
	{
		GameObject go = Engine.Asset(build);
		// Without a path the prefab is reachable only through the returned object.
		if (path != null) Resources.Register(path, go);
		return go;
	}
}
