using UnityEngine;

public class LoadTransition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Adds build scene 2 without unloading the current scene.
		Application.LoadLevelAdditive (2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
