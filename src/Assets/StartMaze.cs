using UnityEngine;

public class StartMaze : MonoBehaviour {

	// Use this for initialization
	void Start () {
		resetPlayer ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Moves and scales the object named Player to match this start point.
	/// </summary>
	public void resetPlayer(){
		GameObject player = GameObject.Find ("Player");
		player.transform.position = transform.position;
		player.transform.localScale = transform.localScale;
	}


}
