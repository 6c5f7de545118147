// The host: plays the Unity player's part for the scripts in src/. It builds each level's
// objects as its scene would, runs a frame for each line typed and prints the screen as text.
using System;
using System.Reflection;
using UnityEngine;

public class Host {
	
	static TowerDuelScript1 duel; // the camera's script, while Tower Duel is loaded
	
	public static void Main() {
		Load(0);
		// The first pass runs on an empty line before any input is read. A null from ReadLine at
		// the end of input ends the loop.
		for(string line = ""; line != null; line = Console.ReadLine()) {
			Frame(line);
			// Once a frame asks to quit, no further frame runs and nothing more is printed.
			if(Application.quit) {
				return;
			}
			// the scripts refresh their texts in the next frame
			Console.Write(Frame(""));
		}
	}
	
	// replaces every live object with the level's, then starts its scripts
	public static void Load(int level) {
		GameObject.live.Clear();
		Application.levels = new string[] {"Menu", "TowerDuel"};
		duel = null;
		if(level == 0) {
			Menu(Game("TowerDuel","Tower Duel",1,"Three players, one key each: press yours to stack a block, first to 20 wins!"));
		}else{
			duel = new GameObject("Main Camera").AddComponent<TowerDuelScript1>();
			duel.p1 = new GameObject("p1");
			duel.p2 = new GameObject("p2");
			duel.p3 = new GameObject("p3");
			duel.anim1 = new GameObject("anim1");
			duel.anim2 = new GameObject("anim2");
			duel.anim3 = new GameObject("anim3");
			duel.keys = "a b c d e f g h i j k l m n o p q r s t u v w x y z".Split(' ');
			duel.p1Text = new GameObject("p1Text").AddComponent<TextMesh>();
			duel.p2Text = new GameObject("p2Text").AddComponent<TextMesh>();
			duel.p3Text = new GameObject("p3Text").AddComponent<TextMesh>();
			duel.centerText = new GameObject("centerText").AddComponent<TextMesh>();
			duel.blockPrefab = new GameObject("Block");
			GameObject.live.Remove(duel.blockPrefab); // a prefab, not in the level
		}
		Call("Start");
	}
	
	// the menu's object, with its games
	public static void Menu(params GloriousGame[] games) {
		GameSelectScript menu = new GameObject("Menu").AddComponent<GameSelectScript>();
		menu.games = games;
		menu.defaultSplash = new Texture("Default Splash");
	}
	
	public static GloriousGame Game(string level, string name, int number, string description) {
		GloriousGame game = new GameObject(name).AddComponent<GloriousGame>();
		game.loadLevel = level;
		game.gameName = name;
		game.gameNumber = number;
		game.gameSplash = new Texture(name+" Splash");
		game.gameDescription = description;
		return game;
	}
	
	// calls a message, such as Update, on every script of the level, as Unity does
	public static void Call(string message) {
		// A copy, so scripts that instantiate or destroy objects during the message do not change
		// the list while it is enumerated, which would throw.
		foreach(GameObject g in GameObject.live.ToArray()) {
			foreach(Component c in g.components) {
				// Non-public methods count too, as Unity calls private messages; they get no
				// arguments.
				MethodInfo m = c.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
				if(m != null) {
					m.Invoke(c,null);
				}
			}
		}
	}
	
	// one frame with the keys down ("space q") or a button clicked ("click PLAY!"); returns its screen
	public static string Frame(string line) {
		Input.keys.Clear();
		GUI.click = null;
		if(line.StartsWith("click ")) {
			GUI.click = line.Substring(6);
		}else{
			Input.keys.AddRange(line.Split(' '));
		}
		GUI.screen.Clear();
		// -1 means no level was asked for in this frame.
		Application.load = -1;
		Call("Update");
		Call("OnGUI");
		string screen = string.Join("\n",GUI.screen)+"\n";
		if(duel != null) {
			// Instantiate names each copy after its original plus "(Clone)", so only placed blocks
			// count, not the prefab.
			int blocks = GameObject.live.FindAll(g => g.name == "Block(Clone)").Count;
			screen += duel.centerText.text+" | camera "+duel.transform.position.y.ToString("0.##")+" | blocks "+blocks+"\n"+
					Player(duel.p1,duel.anim1,duel.p1Text)+Player(duel.p2,duel.anim2,duel.p2Text)+Player(duel.p3,duel.anim3,duel.p3Text);
		}
		// The screen is built before loading, so it shows the frame that asked for the level; the
		// new level's first Update comes in the next frame.
		if(Application.load >= 0) {
			Load(Application.load);
		}
		return screen;
	}
	
	static string Player(GameObject p, GameObject anim, TextMesh text) {
		// The third format section prints a zero height as "0"; 0.504 shows as "0.5".
		return p.name+": "+text.text.Replace("\n"," ")+" | height "+p.transform.position.y.ToString("0.##;-0.##;0")+" | "+anim.animation.clip+"\n";
	}
	
}
