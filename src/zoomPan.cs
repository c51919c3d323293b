using UnityEngine;

/// <summary>
/// The tactics camera's own controls: a one-finger drag pans the camera and a two-finger pinch
/// zooms it. isMoving stays true up to and including the frame in which a dragging touch ends,
/// so tacticsView picks no tile with it.
/// </summary>
public class zoomPan : MonoBehaviour {

	public float panSpeed = 0.1f;
	public float zoomSpeed = 0.05f;
	public bool isMoving;

	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				isMoving = false;
			}
			if (touch.phase == TouchPhase.Moved)
			{
				// The view follows the finger, so the camera moves against the drag.
				transform.Translate(-touch.deltaPosition.x * panSpeed, -touch.deltaPosition.y * panSpeed, 0);
				isMoving = true;
			}
		}
		else if (Input.touchCount == 2)
		{
			Touch touchZero = Input.touches[0];
			Touch touchOne = Input.touches[1];
			// Fingers moving apart zoom in, so the camera sees less.
			float prevDistance = ((touchZero.position - touchZero.deltaPosition) - (touchOne.position - touchOne.deltaPosition)).magnitude;
			float distance = (touchZero.position - touchOne.position).magnitude;
			camera.orthographicSize += (prevDistance - distance) * zoomSpeed;
			isMoving = true;
		}
		else
		{
			isMoving = false;
		}
	}
}
