/*
 * Maps keys to player movement and a smoke effect, with the key for each action shuffled at start.
 * The constructor builds four movement keys and 22 other keys. Start shuffles each list on its
 * own, so movement stays among W, A, S and D. FixedUpdate polls the four movement slots to move
 * the object named Player_temp, and the first other slot to play two smoke particle systems.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class InputHandeler : MonoBehaviour 
{
	List<KeyCode> keyListMovement;
	List<KeyCode> keyListOther;

	public InputHandeler()
	{
		keyListMovement = new List<KeyCode> ();
		keyListMovement.Add (KeyCode.W);
		keyListMovement.Add (KeyCode.A);
		keyListMovement.Add (KeyCode.S);
		keyListMovement.Add (KeyCode.D);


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
		keyListOther.Add (KeyCode.I);
		keyListOther.Add (KeyCode.O);
		keyListOther.Add (KeyCode.L);
		keyListOther.Add (KeyCode.P);

	}

	// Use this for initialization
	void Start () 
	{
		System.Random rnd = new System.Random ();
		int n;
		KeyCode value;

		// Fisher–Yates shuffle: n falls from the last index to 1, and each slot swaps with a
		// random index from 0 to n. With 4 keys, k ranges over 0..3, then 0..2, then 0..1.
		for(n = (keyListMovement.Count);n > 1;)
		{
			n--;
			int k = rnd.Next(n+1);
			value = keyListMovement[k];
			keyListMovement[k] = keyListMovement[n];
			keyListMovement[n] = value;
		}

		for(n = (keyListOther.Count);n > 1;)
		{
			n--;
			int k = rnd.Next(n+1);
			value = keyListOther[k];
			keyListOther[k] = keyListOther[n];
			keyListOther[n] = value;
		}
	}
	
	void FixedUpdate () 
	{
		if(Input.GetKey(keyListMovement[0]))
		{
			// The player is looked up by name on every call; if no Player_temp exists, Find
			// returns null and the next line throws.
			GameObject player = GameObject.Find ("Player_temp");
			player.GetComponent<PlayerMovement>().MoveNorth();
		}
		
		if(Input.GetKey(keyListMovement[1]))
		{
			GameObject player = GameObject.Find ("Player_temp");
			player.GetComponent<PlayerMovement>().MoveSouth();
		}

		if(Input.GetKey(keyListMovement[2]))
		{
			GameObject player = GameObject.Find ("Player_temp");
			player.GetComponent<PlayerMovement>().MoveEast();
		}

		if(Input.GetKey(keyListMovement[3]))
		{
			GameObject player = GameObject.Find ("Player_temp");
			player.GetComponent<PlayerMovement>().MoveWest();
		}

		if (Input.GetKeyDown (keyListOther[0]))
		{
			GameObject smokeB = GameObject.Find ("Smoke_B");
			GameObject smokeO = GameObject.Find ("Smoke_O");
			smokeB.GetComponent<ParticleSystem>().Play ();
			smokeO.GetComponent<ParticleSystem>().Play ();
		}

	}
}
