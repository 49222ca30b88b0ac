using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine and empty PlayerPrefs, with the Player's scene table, and
// reads the log that the game and the stand-ins write
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter _console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		UI_Main._DidGameGlobalControllerCreate = false;
		Scenes.Register();
		Console.SetOut(Log);
	}

	public void Dispose()
	{
		Console.SetOut(_console);
	}

	// Loads a scene as the game does and runs its first frame
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.Step();
	}

	protected static GameObject At(string path)
	{
		GameObject go = Engine.At(path);
		Assert.NotNull(go);
		return go;
	}

	protected static void Send(string path, string method)
	{
		At(path).SendMessage(method);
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
