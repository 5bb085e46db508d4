using UnityEngine;

public partial class script_main_camera : MonoBehaviour {

	bool isRotating;
	public float speed = 30f;

	// Use this for initialization
	void Start () {
		isRotating = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isRotating){
			// Scaling by deltaTime makes speed degrees per second around Z, regardless of frame
			// rate.
			transform.Rotate(new Vector3(0,0,speed)*Time.deltaTime);
		}
	}

	public void SetRotate(bool set){
		isRotating = set;
	}
}
