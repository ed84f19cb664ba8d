using UnityEngine;

public class LOOKto : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Finds the camera by name every frame. If the name changes, Find returns null and this
		// throws.
		transform.LookAt (GameObject.Find ("Main Camera").transform);
	}
}
