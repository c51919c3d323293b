using UnityEngine;

/// <summary>
/// This script only ever sets wasCanceled to true, on touch or on click.
/// </summary>
public class arrowButtonTowerClick : MonoBehaviour {
    public bool wasCanceled;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        foreach (Touch touch in Input.touches)
        {
            // Cancel if arrow cancel button was pressed 
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && wasCanceled == false)
            {
                wasCanceled = true;
            }
        }
	}
    
    void OnMouseDown()
    {
        // Cancel if arrow cancel button was clicked 
        if(wasCanceled == false)
        {
            wasCanceled = true;
        }
    }

}
