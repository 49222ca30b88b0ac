using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine and empty PlayerPrefs, with the Player's scene table, and
// reads the log that the game and the stand-ins write
public abstract class GameTest : IDisposable
{
	readonly StringWriter _log = new StringWriter();
	readonly TextWriter _console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".txt");
		PlayerPrefs.DeleteAll();
		UI_Main._DidGameGlobalControllerCreate = false;
		Scenes.Register();
		Console.SetOut(_log);
	}

	public void Dispose()
	{
		Console.SetOut(_console);
	}

	protected string Log => _log.ToString();

	// Loads a scene as the game does and runs its first frame
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	// The race of a game mode (0 level 1), reached from the main menu that makes the global
	// controller and the banner
	protected static void Race(int mode)
	{
		Load("UIMain");
		DataInGame.Instance._GameMode = mode;
		PlayerPrefs.SetInt("CurLevel", 1);
		Load("GameScene");
	}

	protected static GameObject At(string path)
	{
		GameObject go = Engine.At(path);
		Assert.True(go != null, "no object at " + path);
		return go;
	}

	// A button press: the message, then the frame in which it takes effect
	protected static void Press(string path, string method)
	{
		At(path).SendMessage(method);
		Engine.Step();
	}

	protected static string Text(string path)
	{
		return At(path).GetComponent<UILabel>().text;
	}

	protected static bool Shown(string path)
	{
		return At(path).activeInHierarchy;
	}
}
