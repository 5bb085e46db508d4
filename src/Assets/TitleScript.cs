using UnityEngine;

public class TitleScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.anyKeyDown)
		{
				// Any key press loads build scene 1.
				Application.LoadLevel(1); 
		}
	}
}
