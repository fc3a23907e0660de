using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It loads the first scene, then reads typed commands and,
/// after each, prints the scene loads and the stand-ins' printed calls.
/// </summary>
public class Host
{
	public bool quit { get; private set; }

	public Host(int width = 480, int height = 800, string prefs = "prefs.txt")
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		PlayerPrefs.FilePath = prefs;
		Engine.SceneBuilder = Scenes.Build;
		Scenes.RegisterPrefabs();
		Engine.LoadScene(Scenes.First);
	}

	/// <summary>Runs one command and returns what it printed.</summary>
	public string Run(string command)
	{
		string[] words = command.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		var output = new StringBuilder();
		if (words.Length > 0)
		{
			try { Do(words, output); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				output.AppendLine("Bad command: " + command);
			}
		}
		foreach (var line in Engine.Printed) output.AppendLine(line);
		Engine.Printed.Clear();
		if (Application.hasQuit) quit = true;
		return output.ToString();
	}

	void Do(string[] words, StringBuilder output)
	{
		switch (words[0])
		{
			case "frames": Engine.Frames(int.Parse(words[1])); break;
			case "click": Engine.Press(Number(words[1]), Number(words[2])); Engine.Release(); Engine.Frames(2); break;
			case "press": Engine.Press(Number(words[1]), Number(words[2])); Engine.Frame(); break;
			case "move": Engine.Move(Number(words[1]), Number(words[2])); Engine.Frame(); break;
			case "release": Engine.Release(); Engine.Frame(); break;
			case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Frame(); break;
			case "screen": foreach (var call in Engine.LastFrame) output.AppendLine(call.ToString()); break;
			case "prefs": if (File.Exists(PlayerPrefs.FilePath)) output.Append(File.ReadAllText(PlayerPrefs.FilePath)); break;
			case "quit": quit = true; break;
			default: output.AppendLine("Unknown command: " + words[0]); break;
		}
	}

	/// <summary>Takes what the start printed before the first command.</summary>
	public string Started() { return Run(""); }

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static void Main(string[] args)
	{
		int width = 480, height = 800;
		string prefs = "prefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--width": width = int.Parse(args[i + 1]); break;
				case "--height": height = int.Parse(args[i + 1]); break;
				case "--prefs": prefs = args[i + 1]; break;
				default: Console.Error.WriteLine("Unknown option " + args[i]); return;
			}
		}
		var host = new Host(width, height, prefs);
		Console.Write(host.Started());
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(host.Run(line));
		}
	}
}
