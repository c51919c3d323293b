using UnityEngine;

/// <summary>
/// Keeps this object's GUIText on screen over its target, offset upwards in the world.
/// </summary>
public class ObjectLabel : MonoBehaviour {

	public Transform target;
	public Vector3 offset = Vector3.up * 3;

	// Update is called once per frame
	void Update () {
		transform.position = Camera.main.WorldToViewportPoint(target.position + offset);
	}
}
