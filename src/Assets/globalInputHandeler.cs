/*
 * Reads the keyboard for the scene and passes each key to the object it controls: movement runs in
 * FixedUpdate, and toggles for the cameras, walls, background, exit, player, corn and canvas run
 * in Update. Start shuffles the 26-key list unless testing is set, so each action lands on a
 * random key, then loads a random scene on top. EnableMainCam and EnablePlayerCam switch between
 * the two cameras and set the player's two_D flag, which decides whether MoveEast and MoveWest
 * slide or turn the player.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class globalInputHandeler : MonoBehaviour {

	/// <summary>
	/// Holds the key for each action by index. The constructor fills 26 entries and indices up to
	/// 25 are read below, so the list must keep that length.
	/// </summary>
	List<KeyCode> keyListOther;
	public bool testing;
	/// <summary>
	/// These are assigned in the Inspector. Start uses player, mainCam and playerCam through
	/// EnableMainCam, so those three must be set before play.
	/// </summary>
	public GameObject player, mainCam, playerCam, cubeCam, smokeCam;

	public globalInputHandeler(){
		keyListOther = new List<KeyCode> ();
		keyListOther.Add (KeyCode.Q);
		keyListOther.Add (KeyCode.E);
		keyListOther.Add (KeyCode.Z);
		keyListOther.Add (KeyCode.X);
		keyListOther.Add (KeyCode.C);
		keyListOther.Add (KeyCode.V);
		keyListOther.Add (KeyCode.F);
		keyListOther.Add (KeyCode.R);
		keyListOther.Add (KeyCode.T);
		keyListOther.Add (KeyCode.G);
		keyListOther.Add (KeyCode.B);
		keyListOther.Add (KeyCode.N);
		keyListOther.Add (KeyCode.H);
		keyListOther.Add (KeyCode.Y);
		keyListOther.Add (KeyCode.U);
		keyListOther.Add (KeyCode.J);
		keyListOther.Add (KeyCode.M);
		keyListOther.Add (KeyCode.K);
		keyListOther.Add (KeyCode.W);
		keyListOther.Add (KeyCode.A);
		keyListOther.Add (KeyCode.S);
		keyListOther.Add (KeyCode.D);
		keyListOther.Add (KeyCode.I);
		keyListOther.Add (KeyCode.O);
		keyListOther.Add (KeyCode.L);
		keyListOther.Add (KeyCode.P);
	}

	void Start()
	{
		// Runs before the shuffle so play begins in the main camera, with two_D on and the player
		// unrotated.
		EnableMainCam();
		
		System.Random rnd = new System.Random ();
		int n;
		KeyCode value;
		if (!testing)
		{
			// Fisher–Yates shuffle: n walks down from 25, and each slot swaps with a random slot
			// at or below it. With 26 keys, the first pass swaps index 25 with any of 0..25.
			for(n = (keyListOther.Count);n > 1;)
			{
				n--;
				int k = rnd.Next(n+1);
				value = keyListOther[k];
				keyListOther[k] = keyListOther[n];
				keyListOther[n] = value;
			}
		}
		
		// Next(2,5) excludes 5, so scene 2, 3 or 4 is added to this one.
		Application.LoadLevelAdditive (rnd.Next (2,5));
	}
	
	/// <summary>
	/// Each direction has two keys, at indices 18-21 and 22-25. Unshuffled, these are W/A/S/D and
	/// I/O/L/P.
	/// </summary>
	void FixedUpdate () 
	{
		//Input Handling
		if(Input.GetKey(keyListOther[18]) || Input.GetKey(keyListOther[22])){
			player.GetComponent<PlayerMovement>().MoveNorth();
		}
		if(Input.GetKey(keyListOther[19]) || Input.GetKey(keyListOther[23])){
			player.GetComponent<PlayerMovement>().MoveWest();
		}
		if(Input.GetKey(keyListOther[20]) || Input.GetKey(keyListOther[24])){
			player.GetComponent<PlayerMovement>().MoveSouth();
		}
		if(Input.GetKey(keyListOther[21]) || Input.GetKey(keyListOther[25])){
			player.GetComponent<PlayerMovement>().MoveEast();
		}
	
	}
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{ 
			Application.Quit(); 
		}
		if (Input.GetKeyDown(keyListOther[0])) //Q key toggles the cube
		{
			if (cubeCam.camera.enabled)
				cubeCam.camera.enabled = false;
			else
				cubeCam.camera.enabled = true;
		}
		if (Input.GetKeyDown(keyListOther[1])) //E key toggles the view
		{
			// From 2D mode this switches to the player camera and turns two_D off; otherwise it
			// returns to the main camera.
			if (player.GetComponent<PlayerMovement>().two_D)
				EnablePlayerCam();
			else
				EnableMainCam();
		}
		if (Input.GetKeyDown(keyListOther[2])) //Z key randomizes wall locations
		{
			GameObject walls = GameObject.Find ("Walls");
			walls.GetComponent<script_wall>().RandomWalls();
		}
		if (Input.GetKeyDown(keyListOther[3])) //X key turns on all walls
		{
			GameObject walls = GameObject.Find ("Walls");
			walls.GetComponent<script_wall>().SetWalls(true);
		}
		if (Input.GetKeyDown(keyListOther[4])) //C key turns off all walls
		{
			GameObject walls = GameObject.Find ("Walls");
			walls.GetComponent<script_wall>().SetWalls(false);
		}
		if (Input.GetKeyDown(keyListOther[5])) //V key turns Player on and off
		{
			player.GetComponent<PlayerMovement>().togglePlayer();
		}
		if (Input.GetKeyDown(keyListOther[6])) //F key toggles the rotation speed
		{
			GameObject bg = GameObject.Find ("Background");
			bg.GetComponent<BackgroundScripts>().ToggleRotationSpeed();
		}
		if (Input.GetKeyDown(keyListOther[7])) //R key toggles the Background
		{
			GameObject bg = GameObject.Find ("Background");
			bg.GetComponent<BackgroundScripts>().DisableBackground();
		}
		if (Input.GetKeyDown(keyListOther[8])) //T key toggles the exit
		{
			GameObject exit = GameObject.Find ("Exit");
			exit.GetComponent<ExitScript>().ExitToggle();
		}
		// EnableMainCam and EnablePlayerCam never touch the smoke camera, so its state is kept
		// when the view changes.
		if (Input.GetKeyDown(keyListOther[9]))
		{
			if (smokeCam.camera.enabled)
				smokeCam.camera.enabled = false;
			else
				smokeCam.camera.enabled = true;
		}
		// Spinning is started by index 10 and stopped by index 11, which are separate keys rather
		// than one toggle.
		if (Input.GetKeyDown(keyListOther[10]))
		{
			mainCam.GetComponent <script_main_camera>().SetRotate(true);
		}
		if (Input.GetKeyDown(keyListOther[11]))
		{
			mainCam.GetComponent <script_main_camera>().SetRotate(false);
		}
		if (Input.GetKeyDown(keyListOther[12]))
		{
			GameObject maze = GameObject.Find ("fakeMaze");
			maze.GetComponent <FakeMazeScript>().ToggleFakeMaze();
		}
		if (Input.GetKeyDown(keyListOther[13]))
		{
			GameObject fake = GameObject.Find ("FakeExit");
			fake.GetComponent<SpriteRenderer>().enabled = !fake.GetComponent<SpriteRenderer>().enabled;
		}
		if (Input.GetKeyDown(keyListOther[14]))
		{
			GameObject playerStart = GameObject.Find ("StartPoint");
			playerStart.GetComponent<StartMaze>().resetPlayer();
		}
		if (Input.GetKeyDown(keyListOther[15]))
		{
			GameObject maizeCorn = GameObject.Find ("Maize");
			maizeCorn.GetComponent<MaizeCornScript>().resetCorn();
		}
		if (Input.GetKeyDown(keyListOther[16]))
		{
			GameObject canvas = GameObject.Find ("Canvas");
			canvas.GetComponent<Canvas>().enabled = !canvas.GetComponent<Canvas>().enabled;
		}
		if (Input.GetKeyDown(keyListOther[17])) 
		{
			GameObject bg = GameObject.Find ("Background");
			bg.GetComponent<BackgroundScripts>().ToggleFlippingAround();
		}
			
	}

	private void EnableMainCam()
	{
		mainCam.camera.enabled = true;
		playerCam.camera.enabled = false;
		player.GetComponent<PlayerMovement>().two_D = true;
		// Clearing the rotation undoes the turns made in player-camera mode, so 2D movement again
		// runs along the screen axes.
		player.transform.rotation = Quaternion.identity;
	}

	private void EnablePlayerCam()
	{
		mainCam.camera.enabled = false;
		playerCam.camera.enabled = true;
		player.GetComponent<PlayerMovement>().two_D = false;
	}
}
