/*
 * Shows or hides the sprite of each direct child. SetWalls gives every child the same value, and
 * RandomWalls flips a coin for each child.
 */
using UnityEngine;

public class script_wall : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void RandomWalls(){
		System.Random rnd = new System.Random();
		foreach (Transform child in transform){
			// Next(0,2) returns 0 or 1, so about half the walls show.
			if(rnd.Next(0,2) == 1)
				child.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			else
				child.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
	public void SetWalls(bool set){
		foreach (Transform child in transform){
				child.gameObject.GetComponent<SpriteRenderer>().enabled = set;
		}
	}
}
