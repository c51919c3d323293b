/*
 * Uses one mana potion while a touch rests on this object's GUI texture, at most once per second.
 * Each use adds 750 mana to the shared healthAndManaGui.
 */
using UnityEngine;

public class useManaPotion : MonoBehaviour {

	healthAndManaGui healthAndManaGuiScript;
	private float potionTimer;

	// Use this for initialization
	void Start () 
	{
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		potionTimer += Time.deltaTime;
		foreach (Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				// The one-second timer keeps a held touch, which stays Moved or Stationary, from
				// using up every potion within a few frames.
				if((touch.phase != TouchPhase.Ended) && healthAndManaGuiScript.manaPotions > 0 && potionTimer > 1)
				{
					healthAndManaGuiScript.manaPotions--;
					healthAndManaGuiScript.curMana += 750;
					potionTimer = 0;
				}
			}
		}
	}
}
