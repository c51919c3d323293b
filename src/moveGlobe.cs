/*
 * Moves a GUI texture control. A touch on it places it at the touch's viewport point, and a mouse
 * click on it nudges it toward the click by a fixed step per axis.
 */
using UnityEngine;

public class moveGlobe : MonoBehaviour {
	Vector3 clickPosition;
	Vector3 beforePosition;
	float deltaX;
	float deltaY;
	Vector3 vec;
	
	void Start () {
		beforePosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			if (guiTexture.HitTest(touch.position) && touch.phase != TouchPhase.Ended )	
			{
				Vector3 newPosition = Camera.main.ScreenToViewportPoint(touch.position);
				// The dragged control keeps the depth stored at start or at its last mouse click.
				newPosition.z=beforePosition.z;
				this.transform.position = newPosition;
				
			}
		}
		
		
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			clickPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
			deltaX=clickPosition.x - beforePosition.x;
			deltaY=clickPosition.y - beforePosition.y;
			vec.x=deltaX;
			vec.y=deltaY;
			int a=0;
			// Only the direction of the click counts, and a zero difference moves it the negative
			// way.
			if (deltaX>0){
				a=1;
			} else{
				a=-1;
			}
			int b=0;
			if(deltaY>0){
				b=1;
			} else{
				b=-1;
			}
			vec.x=(float)0.01*a;
			vec.y=(float)0.01*b;
			vec.z=0;
			// At 60 frames per second, a step is 0.01 × 10 × 0.0167, about 0.0017 per axis.
			this.transform.Translate(vec*10*Time.deltaTime);
			beforePosition=transform.position;
			
		}
	}
}
