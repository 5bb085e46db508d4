/*
 * Moves the object by PlayerSpeed per call along its local axes. With two_D off, east and west
 * turn it instead, so north and south follow its facing.
 */
using UnityEngine;

public partial class PlayerMovement : MonoBehaviour {

	public float PlayerSpeed = 0.1f;
	public bool two_D;

	// Use this for initialization
	void Start () {
	}
	
	public void MoveNorth()
	{
		transform.Translate(0, PlayerSpeed, 0);
	}

	public void MoveSouth()
	{
		transform.Translate(0, -PlayerSpeed, 0);
	}

	public void MoveEast()
	{
		// The turn is PlayerSpeed*20 degrees, which is 2 degrees per call at the default 0.1.
		if(two_D)
			transform.Translate(PlayerSpeed, 0, 0);
		else
			transform.Rotate(0,0,-PlayerSpeed*20);
	}

	public void MoveWest()
	{
		if (two_D)
			transform.Translate(-PlayerSpeed, 0, 0);
		else
			transform.Rotate(0, 0, PlayerSpeed * 20);
	}

	public void togglePlayer(){
		gameObject.GetComponent<SpriteRenderer>().enabled = !gameObject.GetComponent<SpriteRenderer>().enabled;
	}
}
