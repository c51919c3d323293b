using UnityEngine;

public class test : MonoBehaviour {

	public Camera topDownCamera;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () 
	{
		// The camera is re-enabled every frame, so disabling it elsewhere never lasts.
		topDownCamera.camera.enabled = true;
	}
}
