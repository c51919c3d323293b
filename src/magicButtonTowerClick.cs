/*
 * Sets wasCanceled to true when a touch begins on this GUI texture or the object is clicked; this
 * class never sets it back to false.
 */
using UnityEngine;

public class magicButtonTowerClick : MonoBehaviour {

    public bool wasCanceled;

	void Start ()
    {
    }
	
	void Update ()
    {
        foreach (Touch touch in Input.touches)
        {
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && !wasCanceled)
            {
                wasCanceled = true;
            }
        }
    }

    void OnMouseDown()
    {
        if (!wasCanceled)
        {
            wasCanceled = true;
        }
    }
}
