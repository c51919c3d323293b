/*
 * Uses one health potion while a touch rests on this object's GUI texture, at most once per
 * second. Each use adds 750 HP to the shared healthAndManaGui, capped at maxHp.
 */
using UnityEngine;

public class useHealthPotion : MonoBehaviour {

	healthAndManaGui healthAndManaGuiScript;
	private float potionTimer;

	// Use this for initialization
	void Start () {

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
				
				if((touch.phase != TouchPhase.Ended) && healthAndManaGuiScript.healthPotions > 0 && potionTimer > 1)
				{
					healthAndManaGuiScript.healthPotions--;
					potionTimer = 0;
					// For example, with curHP 9500 and maxHp 10000, 9500+750 exceeds the maximum,
					// so curHP becomes 10000.
					if(healthAndManaGuiScript.curHP + 750 > healthAndManaGuiScript.maxHp)
					{
						healthAndManaGuiScript.curHP = healthAndManaGuiScript.maxHp;
					}
					else
					{
						healthAndManaGuiScript.curHP += 750;
					}
				}
			}
		}
	}
}
