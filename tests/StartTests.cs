/*
 * Checks the path from the main menu through level selection into a level 1 whose clock counts
 * down, and how the command host reports bad lines and stops at quit.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void MenuStartsAndPlayLeadsToACountingLevel() {
		string output = Load("MainMenuScene");
		Assert.Contains("ad: GSS banner MainMenu", output);
		Assert.Contains("sound: HudCamera plays music", output);
		Assert.Contains("scene LevelSelection loaded", Run("tap play"));
		Assert.Contains("scene Level1 loaded", Run("tap 1"));
		Assert.Equal("01:59", Find("TimeText").GetComponent<TextMesh>().text);
		Run("wait 2");
		Assert.Equal("01:57", Find("TimeText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void QuitEndsTheCommandsAndAWrongLineIsSaidAndSkipped() {
		Assert.Contains("unknown command jump", Run("jump"));
		Assert.Contains("no active object nobody", Run("tap nobody"));
		Assert.Contains("bad arguments: wait soon", Run("wait soon"));
		TextReader input = Console.In;
		// Main reads its commands from standard input; because quit comes first, the tap play that
		// follows never runs and no level selection loads.
		Console.SetIn(new StringReader("quit\ntap play\n"));
		try {
			Assert.DoesNotContain("LevelSelection", Printed(Program.Main));
		} finally {
			Console.SetIn(input);
		}
	}
}
