using UnityEngine;

public class cube_rotation : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	}
	
	void FixedUpdate () 
	{
		// Degrees per second on each axis, scaled by the fixed physics step.
		transform.Rotate (new Vector3 (15, 30, 45) * Time.fixedDeltaTime);

	}
}
