using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FairyGUI;
using UnityEngine;

/// <summary>
/// The start: does the Unity player's part. It holds the build settings, loads scene 0, runs frames of
/// simulated time and takes the commands wait, click, drag, type, show and quit from standard input.
/// </summary>
public static class Player
{
	// Build settings: scene names in build-index order (SceneName's values), each with the GameObjects
	// and components it starts with. Components are named, so that a class not in the build is skipped.
	// They are destroyed in this order: PretreatEducationController stops the main scene before UIPanel
	// disposes its UI.
	static readonly string[][][] Scenes =
	{
		new[] { new[] { "Start" }, new[] { "StartController", "StartController" } },
		new[] { new[] { "Loading" }, new[] { "LoadingController", "LoadingController" } },
		new[] { new[] { "EatingScene" }, new[] { "UIPanel", "PretreatEducationController", "FairyGUI.UIPanel, Stubs", "EducationController" } },
		new[] { new[] { "BlackScene" }, new[] { "TransitionController", "TransitionController" } },
	};

	public static List<SceneSetup> BuildSettings()
	{
		List<SceneSetup> settings = new List<SceneSetup>();
		foreach (string[][] scene in Scenes)
		{
			SceneSetup setup = new SceneSetup(scene[0][0]);
			for (int i = 1; i < scene.Length; i++)
			{
				List<Type> components = new List<Type>();
				for (int j = 1; j < scene[i].Length; j++)
				{
					string name = scene[i][j];
					Type type = Type.GetType(name.Contains(",") ? name : name + ", Game");
					if (type != null)
						components.Add(type);
				}
				setup.Add(scene[i][0], components.ToArray());
			}
			settings.Add(setup);
		}
		return settings;
	}

	/// <summary>Loads scene 0 and runs the first frame.</summary>
	public static void Boot()
	{
		Engine.Boot(BuildSettings());
		Engine.RunFrame();
	}

	/// <summary>Runs one command line; false on quit.</summary>
	public static bool Execute(string line, TextWriter output)
	{
		string[] args = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (args.Length == 0)
			return true;
		switch (args[0])
		{
			case "wait":
				Engine.RunSeconds(float.Parse(args[1], CultureInfo.InvariantCulture));
				break;
			case "click":
			case "drag":
			case "type":
			case "show":
				GObject target = args.Length > 1 ? Harness.Find(args[1]) : GRoot.inst;
				if (target == null)
				{
					output.WriteLine("not found: " + args[1]);
					break;
				}
				if (args[0] == "click")
					Harness.Click(target);
				else if (args[0] == "drag")
					Harness.Drag(target, float.Parse(args[2], CultureInfo.InvariantCulture), float.Parse(args[3], CultureInfo.InvariantCulture));
				else if (args[0] == "type")
				{
					// TEXT is the rest of the line after PATH, spaces and all; none types an empty text.
					string[] parts = line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
					if (target is GTextInput)
						Harness.Input((GTextInput)target, parts.Length > 2 ? parts[2] : string.Empty);
					else
						output.WriteLine("not a text input: " + args[1]);
				}
				else
					output.Write(Harness.Show(target));
				Engine.RunFrame();
				break;
			case "quit":
				// Stands for the app going to the background (and then being stopped).
				Engine.SetFocus(false);
				return false;
			default:
				output.WriteLine("unknown command: " + args[0]);
				break;
		}
		return true;
	}

	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Execute(line, Console.Out))
				break;
		}
	}
}
