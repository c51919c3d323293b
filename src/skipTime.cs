using UnityEngine;

public class skipTime : MonoBehaviour 
{
	private healthAndManaGui healthAndManaGuiScript;
	// Use this for initialization
	void Start () 
	{
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
	}
	
	// Update is called once per frame
	void Update () 
	{	//is button pressed and time is greater than 5
		if (Input.GetMouseButtonDown(0) == true )
		{
            // Clicks are ignored while in tactics.
            if (guiTexture.HitTest(Input.mousePosition) && !healthAndManaGuiScript.tacticsButtonScript.inTactics)
            {
                if (healthAndManaGuiScript.clockTime > 5)
                {	//skip ahead to the end of the countdown
                    // Whenever the clock is above 5 it is set to 5, e.g. 40 becomes 5.
                    healthAndManaGuiScript.clockTime = 5f;
                }
            }
		}
	}
}
