using UnityEngine;
using System.Collections.Generic;

public class TowerDuelScript1 : MonoBehaviour {
	
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject anim1;
	public GameObject anim2;
	public GameObject anim3;
	
	/// <summary>
	/// False means the results screen: scores stay frozen until space starts a new round.
	/// </summary>
	private bool playing = false; // can our players play?
	
	public string[] keys; // a list of all the keys we can hit
	private string p1Key; // key to hit for player 1
	private string p2Key;
	private string p3Key;
	
	public TextMesh p1Text; // Text for Keys
	public TextMesh p2Text;
	public TextMesh p3Text;
	
	public TextMesh centerText; // Middle Text
	
	private int p1Score;
	private int p2Score;
	private int p3Score;
	
	public GameObject blockPrefab;
	private List<GameObject> blocks = new List<GameObject>();
	
	//starting script
	void Start() {
		p1Text.text = string.Empty;
		p2Text.text = string.Empty;
		p3Text.text = string.Empty;
	}
	
	// Every Frame Update
	void Update() {
		
		// press escape to quit the game.
		if(Input.GetKey("escape")) {
			// Loads scene index 0 instead of quitting the application.
			Application.LoadLevel(0);
		}
		
		// Idle animation for the players!
		anim1.animation.CrossFade("idle");
		anim2.animation.CrossFade("idle");
		anim3.animation.CrossFade("idle");
		
		
		// If nobody is playing
		if(playing == false) {
			
			// Before any round all scores are 0, so every player shows TIE. Two players reaching
			// 20 on the same frame also leaves no strict leader and shows TIE.
			centerText.text = "Press Space!"; // let the players know!
			
			// Let people know who won, and lost!
			if(p1Score > p2Score && p1Score > p3Score) {
				p1Text.text = "WIN";
				p2Text.text = "LOSE";
				p3Text.text = "LOSE";
			}else if(p2Score > p1Score && p2Score > p3Score) {
				p1Text.text = "LOSE";
				p2Text.text = "WIN";
				p3Text.text = "LOSE";
			}else if(p3Score > p1Score && p3Score > p2Score) {
				p1Text.text = "LOSE";
				p2Text.text = "LOSE";
				p3Text.text = "WIN";
			}else{
				p1Text.text = "TIE";
				p2Text.text = "TIE";
				p3Text.text = "TIE";
			}
			
			// Press space to start
			if(Input.GetKeyDown("space")) {
				
				centerText.text = "FIRST TO 20 WINS!";
				
				// The round ends when any score reaches 20; the check runs after this frame's key
				// presses.
				playing = true;
				
				// Randomize the keys
				p1Key = keys[Random.Range(0,keys.Length)];
				// The int overload excludes the upper bound, so the index stays within keys.
				// Players may draw the same key, and then one press scores for each of them.
				p2Key = keys[Random.Range(0,keys.Length)];
				p3Key = keys[Random.Range(0,keys.Length)];
				
				// reset the scores
				p1Score = 0;
				p2Score = 0;
				p3Score = 0;
				
				// reset the player positions
				p1.transform.position = Vector3.right * -3;
				p2.transform.position = Vector3.right * 3;
				// These x positions, -3, 3 and 0, match the x of each player's block column.
				p3.transform.position = Vector3.zero;
				
				// Remove all blocks from the game...
				for(int i = 0; i < blocks.Count; i++) {
					// The blocks are destroyed and the list is replaced, so a new round starts
					// with no stacks.
					Destroy(blocks[i]);
				}
				// And clear the list
				blocks = new List<GameObject>();
				
			}
			
		}else{
			// If the game is currently running
			
			// Display the current keys and scores
			p1Text.text = "PRESS "+p1Key.ToUpper()+"\n"+p1Score;
			p2Text.text = "PRESS "+p2Key.ToUpper()+"\n"+p2Score;
			p3Text.text = "PRESS "+p3Key.ToUpper()+"\n"+p3Score;
			
			// When you hit the player 1 key
			if(Input.GetKeyDown(p1Key)) {
				
				// Play animation
				anim1.animation.Play("crouch");
				
				// Get another key
				p1Key = keys[Random.Range(0,keys.Length)];
				
				// Make a new block on position 1
				GameObject b = (GameObject)Instantiate(blockPrefab);
				
				// Set its position, based on your current score
				b.transform.position = new Vector3(-3,p1Score * 0.5f,0) + Vector3.up * 0.25f;
				
				// Randomise the color!
				Color c = new Color();
				
				// Each channel is kept between 0.5 and 1, so blocks are always light colors. The
				// block is placed before the score increments. For example, scores 0 and 3 put
				// blocks at y 0.25 and 1.75, and the player rises 0.5 per hit to stay on top.
				c.r = Random.Range(0.5f,1);
				c.g = Random.Range(0.5f,1);
				c.b = Random.Range(0.5f,1);
				
				b.renderer.material.SetColor("_Color",c);
				
				// Add it to the block list
				blocks.Add(b);
				
				// Add to the score
				p1Score++;
				
				// Move the player up
				p1.transform.position += Vector3.up * 0.5f;
				
			}
			// If they hit a key
			if(Input.GetKeyDown(p2Key)) {
				
				// Same as above but for player 2
				
				// Play animation
				anim2.animation.Play("crouch");
				
				// Get another key
				p2Key = keys[Random.Range(0,keys.Length)];
				
				// Make a new block on position 2
				GameObject b = (GameObject)Instantiate(blockPrefab);
				
				// Set its position, based on your current score
				b.transform.position = new Vector3(3,p2Score * 0.5f,0) + Vector3.up * 0.25f;
				
				// Randomise the color!
				Color c = new Color();
				
				c.r = Random.Range(0.5f,1);
				c.g = Random.Range(0.5f,1);
				c.b = Random.Range(0.5f,1);
				
				b.renderer.material.SetColor("_Color",c);

				// Add it to the block list
				blocks.Add(b);
				
				// Add to the score
				p2Score++;
				
				// Move the player up!
				p2.transform.position += Vector3.up * 0.5f;
				
			}
			// If they hit a key
			if(Input.GetKeyDown(p3Key)) {
				
				// Same as above but for player 3
				
				// Play animation
				anim3.animation.Play("crouch");
				
				// Get another key
				p3Key = keys[Random.Range(0,keys.Length)];
				
				// Make a new block on position 3
				GameObject b = (GameObject)Instantiate(blockPrefab);
				
				// Set its position, based on your current score
				b.transform.position = new Vector3(0,p3Score * 0.5f,0) + Vector3.up * 0.25f;
				
				// Randomise the color!
				Color c = new Color();
				
				c.r = Random.Range(0.5f,1);
				c.g = Random.Range(0.5f,1);
				c.b = Random.Range(0.5f,1);
				
				b.renderer.material.SetColor("_Color",c);
				
				// Add it to the block list
				blocks.Add(b);
				
				// Add to the score
				p3Score++;
				
				// Move the player up!
				p3.transform.position += Vector3.up * 0.5f;
				
			}
			
			// Get the height of the highest player
			Vector3 newPos = Vector3.zero;
			// Starting at 0 keeps the camera target from ever going below y 0.
			float highest = 0;
			
			if(p1.transform.position.y > highest) {
				highest = p1.transform.position.y;
			}
			if(p2.transform.position.y > highest) {
				highest = p2.transform.position.y;
			}
			if(p3.transform.position.y > highest) {
				highest = p3.transform.position.y;
			}
			
			// Move our camera up to that position
			newPos = new Vector3(0,highest,0);
			// At 60 fps the factor is about 0.33 of the remaining distance per frame. Below 20 fps
			// it reaches 1, and Lerp clamps it, so the camera snaps straight to the target.
			transform.position = Vector3.Lerp(transform.position,newPos,20f * Time.deltaTime);
			
			// If a player wins
			if(p1Score >= 20 || p2Score >= 20 || p3Score >= 20) {
				// game is over
				playing = false;
			}
			
		}
		
	}
	
}
