/*
 * Holds one game's level, name, number, splash and description for the selection menu.
 */
using UnityEngine;

public class GloriousGame : MonoBehaviour {
	
	public string loadLevel;
	public string gameName;
	public int gameNumber;
	public Texture gameSplash;
	public string gameDescription = "This Game has no description";
	
}
