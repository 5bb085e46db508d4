/*
 * Starts the corn at outerBound. resetCorn moves it to startPos, and FixedUpdate then drifts it
 * left and up until x is no longer above -50, which takes 140 steps from x 20.
 */
using UnityEngine;

public partial class MaizeCornScript : MonoBehaviour {

	Vector3 outerBound;
	Vector3 startPos;

	// Use this for initialization
	void Start () {
		outerBound = new Vector3 (-50, 50, 3);
		startPos = new Vector3 (20, -13, 3);
		transform.position = outerBound;
	}
	
	void FixedUpdate () {
		if (transform.position.x > outerBound.x)
			transform.Translate (-0.5f, 0.1f, 0);
	}

	public void resetCorn()
	{
		transform.position = startPos;
	}
}
