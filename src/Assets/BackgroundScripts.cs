/*
 * Spins the background sprite every frame about Z, and optionally about Y, with public methods
 * that show or hide it, cycle its Z speed and switch the Y spin on or off.
 */
using UnityEngine;

public partial class BackgroundScripts : MonoBehaviour {

	float rotationSpeed;
	float Yrotation;

	// Use this for initialization
	void Start () {
		rotationSpeed = 0.02f;
		Yrotation = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, Yrotation,rotationSpeed);
	}
	
	public void DisableBackground(){
		if (GetComponent<SpriteRenderer>().enabled != false)
			GetComponent<SpriteRenderer>().enabled = false;
		else
			GetComponent<SpriteRenderer>().enabled = true;
	}

	public void ToggleRotationSpeed(){
		// Successive calls give 0.82, then 1.62, then 2.42, which is above 2 and resets to 0.02.
		rotationSpeed += 0.8f;
		if (rotationSpeed > 2.0f)
			rotationSpeed = 0.02f;
	}

	public void ToggleFlippingAround(){
		if (Yrotation != 0.0f)
			Yrotation = 0.0f;
		else
			Yrotation = 0.1f;
	}
}
