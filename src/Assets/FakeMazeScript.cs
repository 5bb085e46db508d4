using UnityEngine;

public class FakeMazeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees per frame, so speed follows frame rate.
		transform.Rotate(0, 0, 2);
	}
	public void ToggleFakeMaze(){
		GetComponent<SpriteRenderer>().enabled = !GetComponent<SpriteRenderer>().enabled;
	}
}
