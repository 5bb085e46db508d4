using UnityEngine;

public class ExitScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any 2D trigger contact reloads build scene 0.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		Application.LoadLevel(0);
	}

	public void ExitToggle(){
		gameObject.GetComponent<SpriteRenderer>().enabled = !gameObject.GetComponent<SpriteRenderer>().enabled;
	}
}
