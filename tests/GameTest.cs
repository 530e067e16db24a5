using System;
using System.IO;
using System.Linq;
using GssAdSdk;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh main menu, with PlayerPrefs and the game's static state cleared, and
/// drives the game with the host's commands.
/// </summary>
public abstract class GameTest {
	static bool registered;

	protected GameTest() {
		if (!registered) Scenes.Register();
		registered = true;
		PlayerPrefs.DeleteAll();
		StaticVariables.resetValues();
		StaticVariables.soundsEnabled = true;
		TenlogixAds.tenlogixAdsSdk_initialized = false;
		Time.timeScale = 1;
		Load("MainMenuScene");
	}

	/// <summary>Runs the host's commands and returns what they printed.</summary>
	protected static string Run(params string[] commands) {
		return Printed(() => {
			foreach (string c in commands) Program.Command(c);
		});
	}

	protected static string Printed(Action action) {
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static string Load(string scene) {
		return Printed(() => {
			Application.LoadLevel(scene);
			Engine.Frame();
		});
	}

	protected static GameObject Find(string name) {
		return Engine.All.First(o => o.name == name);
	}

	protected static int Count(string text, string part) {
		return text.Split('\n').Count(line => line.Contains(part));
	}
}
