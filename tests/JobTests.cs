/*
 * Tests drive the host as a player would: each test loads a level, feeds frames through Host.Frame
 * and matches the text screen it returns. An input frame is followed by an empty frame, because
 * the scripts redraw the screen text in the next frame. Static state in GameObject, Input, GUI and
 * Application carries between tests, so each one starts with Host.Load.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// one test a job of the program, through the host's levels and frames
public class JobTests {
	
	// the key shown over a player, read as he reads it
	static string Key(string screen, string player) {
		// Lowercased because key names in Input.keys are lowercase, as in "a". With no match the
		// group is empty, and so is the result.
		return Regex.Match(screen,player+": PRESS (.)").Groups[1].Value.ToLower();
	}
	
	[Fact]
	public void MenuWithOneGameShowsItAndPlayLoadsIt() {
		Host.Load(0);
		string screen = Host.Frame("");
		Assert.Contains("texture: Tower Duel Splash\nbutton: PLAY!\nbox: ~ Tower Duel ~ Three players",screen);
		Assert.Contains("label: Game made by Alex Sample for Pirate Kart V",screen);
		Host.Frame("click PLAY!");
		Assert.Contains("Press Space!",Host.Frame(""));
	}
	
	[Fact]
	public void MenuWithSeveralGamesShowsTheListThenThePickedGame() {
		Host.Load(0);
		// Drops the menu that Load(0) built but keeps the level names it set. Start is then called
		// by hand because Menu does not call it.
		GameObject.live.Clear();
		Host.Menu(Host.Game("Other","Other Game",1,"Not here"),Host.Game("TowerDuel","Tower Duel",2,"Stack blocks"));
		Host.Call("Start");
		string screen = Host.Frame("");
		Assert.Equal("texture: Default Splash\nlabel: SELECT A GAME TO PLAY!\nbutton: #1: Other Game\nbutton: #2: Tower Duel\n",screen);
		// GUI.Draw matches by substring, so "#2:" clicks only the second game's button.
		Host.Frame("click #2:");
		screen = Host.Frame("");
		Assert.Contains("texture: Tower Duel Splash\nbutton: PLAY!\nbox: ~ Tower Duel ~ Stack blocks\n",screen);
		Host.Frame("click PLAY!");
		Assert.Contains("Press Space!",Host.Frame(""));
	}
	
	[Fact]
	public void EscapeInTheMenuQuits() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// Main prints the first menu frame, then reads "escape" and returns on quit before
		// printing again or reading "click PLAY!".
		Console.SetIn(new StringReader("escape\nclick PLAY!\n"));
		Host.Main();
		Assert.Contains("button: PLAY!",output.ToString());
		Assert.DoesNotContain("Press Space!",output.ToString());
	}
	
	[Fact]
	public void RoundOfTowerDuel() {
		Host.Load(1);
		string screen = Host.Frame("");
		Assert.Contains("Press Space! | camera 0 | blocks 0\np1: TIE | height 0 | idle\np2: TIE",screen);
		Host.Frame("space");
		screen = Host.Frame("");
		Assert.Matches("FIRST TO 20 WINS!.*\np1: PRESS [A-Z] 0.*\np2: PRESS [A-Z] 0.*\np3: PRESS [A-Z] 0",screen);
		// whoever shows the same key scores too
		string key = Key(screen,"p1");
		// For example, if only p3 shows the same key as p1, blocks is 2.
		int blocks = 1+(Key(screen,"p2") == key ? 1 : 0)+(Key(screen,"p3") == key ? 1 : 0);
		Host.Frame(key);
		screen = Host.Frame("");
		Assert.Matches("camera 0\\.\\d+ \\| blocks "+blocks+"\np1: PRESS [A-Z] 1 \\| height 0.5 \\| crouch",screen);
		GameObject block = GameObject.live.Find(g => g.name == "Block(Clone)");
		Assert.Equal(new Vector3(-3,0.25f,0),block.transform.position);
		Color c = block.renderer.material.color;
		Assert.True(c.r >= 0.5f && c.g >= 0.5f && c.b >= 0.5f);
		// Nineteen more presses bring p1 to 20, reading his key from each new screen. At 0.5 per
		// block his height reaches 10.
		for(int i = 1; i < 20; i++) {
			Host.Frame(Key(screen,"p1"));
			screen = Host.Frame("");
		}
		Assert.Contains("Press Space!",screen);
		Assert.Matches("p1: WIN \\| height 10 .*\np2: LOSE.*\np3: LOSE",screen);
		// a new round resets scores and places, and takes the old blocks away
		Host.Frame("space");
		Assert.Matches("blocks 0\np1: PRESS [A-Z] 0 \\| height 0 .*\np2: PRESS [A-Z] 0 \\| height 0 .*\np3: PRESS [A-Z] 0 \\| height 0 ",Host.Frame(""));
	}
	
	[Fact]
	public void EscapeInTowerDuelGoesBackToTheMenu() {
		Host.Load(1);
		Host.Frame("escape");
		Assert.Contains("button: PLAY!",Host.Frame(""));
	}
	
}
