using UnityEngine;

/// <summary>
/// Per-frame menu with a game list down the left and the chosen game's splash, info box and Play
/// button elsewhere.
/// </summary>
public class GameSelectScript : MonoBehaviour {
	
	public GloriousGame[] games;
	
	public Texture defaultSplash;
	
	private Vector2 scrollMenu = Vector2.zero;
	
	private int currentGame = -1;
	
	/// <summary>
	/// With exactly one game it is preselected and no list is drawn; otherwise -1 keeps the default
	/// splash until a button is picked.
	/// </summary>
	void Start() {
		if(games.Length == 1) {
			currentGame = 0;
		}
	}
	
	void OnGUI() {
		
		// IF current game isn't -1, which is the default.
		if(currentGame != -1) {
			// Draw the background image for the game
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),games[currentGame].gameSplash);
			
			// play button
			if(GUI.Button(new Rect(400,500,200,50),"PLAY!")) {
				// Play the game!
				Application.LoadLevel(games[currentGame].loadLevel);
			}
			
			// Information about the game
			GUI.Box(new Rect(300,300,400,150),"~ "+games[currentGame].gameName+" ~\n\n"+
					games[currentGame].gameDescription);
			
		}else{
			// Shown whenever no game is selected, including when the games array is empty.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),defaultSplash);
		}
		
		// if more than one game
		if(games.Length > 1) {
			
			// Scroll bar
			scrollMenu = GUI.BeginScrollView(new Rect(0,0,200,600),scrollMenu,new Rect(0,0,180,2000));
				
				// Title
				GUILayout.Label("\nSELECT A GAME TO PLAY!\n");
				
				// selection buttons
				for(int i = 0; i < games.Length; i++) {
					// Draw button for every game, make it large!
					if(GUILayout.Button("\n#"+games[i].gameNumber+":"+"\n\n"+games[i].gameName+"\n")) {
						// set the current game to the selected game
						currentGame = i;
					}
				}
				
			GUI.EndScrollView();
		}else{
			// If there is only one game, only show the credit line
			GUI.Label(new Rect(5,5,800,50),"Game made by Alex Sample for Pirate Kart V");
		}
	}
	
	void Update() {
		if(Input.GetKey("escape")) {
			Application.Quit();
		}
	}
	
}
