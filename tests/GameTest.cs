using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine and an empty profile in its own temp folder.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "lander-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest() { Debug.Output = null; Directory.CreateDirectory(DataPath); }

	/// <summary>Starts the game as the host does: LogoLoco on the profile in DataPath.</summary>
	protected void Boot() => Host.Boot(DataPath);

	/// <summary>Writes profile keys before the game starts, as an earlier run would have.</summary>
	protected void Profile(Action write)
	{
		Engine.Reset();
		Application.SetDataPath(DataPath);
		write();
	}

	/// <summary>Goes to a level as a player does: the main menu (which activates sign-in), the planet's
	/// level menu, then the level tile's call (after the optional step, such as fixing the random seed).</summary>
	protected static void PlayLevel(string level, Action beforeLevel = null)
	{
		Host.Load("MenuPrincipal");
		Host.Wait(0.05f);
		Host.Call("_Scripts", "CargarNivel", "MenuP" + level[1]);
		Host.Wait(0.05f);
		beforeLevel?.Invoke();
		Host.Call("_Scripts", "CargarNivel", level);
		Host.Wait(1.1f);
	}

	protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

	/// <summary>Holds the arrow keys of each phase ("LR" both, "L", "R") for its time, then lets go.</summary>
	protected static void Fly(params (string keys, float time)[] phases)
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
	/// <summary>From the start pad of the level layout to the fuel pad, and to the finish pad.</summary>
	protected static readonly (string, float)[] ToFuelPad = { ("LR", 0.8f), ("L", 0.5f), ("LR", 1.0f), ("R", 0.7f), ("LR", 0.4f), ("L", 0.5f), ("LR", 0.2f) };
	protected static readonly (string, float)[] StartToFinish = { ("LR", 0.8f), ("L", 0.7f), ("LR", 0.9f), ("R", 0.5f), ("LR", 1.0f), ("L", 0.3f) };

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
