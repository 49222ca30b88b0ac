// The start: stands in for the Unity player. It names the PlayerPrefs file (the first argument),
// loads the first scene and reads commands from standard input, one a line:
//   wait S                    runs the game S seconds
//   send PATH METHOD [OTHER]  sends METHOD to the object at PATH, with OTHER's Collider
//   key NAME                  presses a key for one frame (Escape is the phone's back key)
//   show [PATH]               prints the scene and the active objects under PATH
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.FilePath = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
		Scenes.Register();
		Application.LoadLevel("UILoading0");
		Engine.Step();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	static void Run(string[] words)
	{
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "send":
				// A press is handled in a frame, and a scene that it loads starts in the next
				At(words[1]).SendMessage(words[2], words.Length > 3 ? At(words[3]).GetComponent<Collider>() : null);
				string scene;
				do
				{
					scene = Application.loadedLevelName;
					Engine.Step();
				}
				while (scene != Application.loadedLevelName);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "show":
				Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
				foreach (GameObject go in words.Length > 1 ? new[] { At(words[1]) } : Engine.Roots)
				{
					Show(go.transform, words.Length > 1 ? words[1] : go.name);
				}
				break;
			default:
				Console.WriteLine("commands: wait S, send PATH METHOD [OTHER], key NAME, show [PATH]");
				break;
		}
	}

	static GameObject At(string path)
	{
		return Engine.At(path) ?? throw new ArgumentException("no object at " + path);
	}

	static void Show(Transform t, string path)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		string line = path;
		foreach (UILabel label in t.gameObject.GetComponents<UILabel>())
			line += "  label \"" + label.text + "\"";
		foreach (UISlider slider in t.gameObject.GetComponents<UISlider>())
			line += "  slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
		foreach (UISprite sprite in t.gameObject.GetComponents<UISprite>())
			line += "  sprite " + sprite.color;
		foreach (Camera camera in t.gameObject.GetComponents<Camera>())
			line += "  camera " + camera.backgroundColor + " at " + t.position;
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i), path + "/" + t.GetChild(i).name);
		}
	}
}
