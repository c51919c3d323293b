using UnityEngine;

public class removeAfterTime : MonoBehaviour {

	public float timeToDie = 0.4f;
	// Use this for initialization
	void Start () {
		// Delay is read once at Start, so changing timeToDie later has no effect; zero removes
		// next frame.
		Invoke("kill", timeToDie);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void kill () {
		Destroy (this.gameObject);
	}
}
