/*
 * Sets wasCanceled to true the first time its GUI texture is touched or clicked; nothing here sets
 * it back, so another component must read and clear it.
 */
using UnityEngine;

public class orcButtonTowerClick : MonoBehaviour
{

    public bool wasCanceled = false;

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update ()
	{
        foreach (Touch touch in Input.touches)
        {
            if (guiTexture.HitTest(touch.position))
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (!wasCanceled)
                    {
                        wasCanceled = true;

                    }

                }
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
