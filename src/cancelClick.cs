using UnityEngine;

public class cancelClick : MonoBehaviour {
	/// <summary>
	/// Only ever set to true here. A touch on the texture or a mouse click sets it, and nothing
	/// here clears it.
	/// </summary>
	public bool wasCanceled; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches){
			if(guiTexture.HitTest(touch.position)){
				if(touch.phase == TouchPhase.Began){
					if(wasCanceled == false){
						wasCanceled = true; 	
					}
				
				}
			
			}
		
		}
	
	}
		void OnMouseDown(){
		   if(wasCanceled == false){
			wasCanceled = true; 	
			}
		} 
}
