/*
 * Casts a mana-paid effect from a touch on this GUI texture, the X key or a sharp device movement
 * along z, with all three going through one shared cooldown check in pressHandle.
 */
using UnityEngine;

public class megaButton : MonoBehaviour {
	GameObject clone;
	float timer;
	public int manaCost=0;
	healthAndManaGui healthAndManaGuiScript;
	public GameObject rain;
	public GameObject playerBody;
	public GameObject sfx;
	public GameObject boom;
	public float GyroThreshold = 1.0F;  
	
	void Start () {
		// Starting at the cooldown length lets the first press succeed as soon as any frame time
		// accrues, since the check needs timer above 2.
		timer = 2;
		Input.gyro.enabled = true;
		healthAndManaGuiScript=GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		
	}
	
	void Update () {
		timer += Time.deltaTime;
		foreach (Touch touch in Input.touches) {

			if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
			{
				pressHandle ();
			}
		}
		if (Input.GetKeyDown("x")||Input.gyro.userAcceleration.z  > GyroThreshold||Input.gyro.userAcceleration.z < (-1.0f)*GyroThreshold){
			pressHandle ();
		}
		
		
	}
	void pressHandle()
	{
		if (timer>2){
			// The cooldown restarts even when mana is short, so a failed cast still waits two
			// seconds.
			timer = 0;
			if (healthAndManaGuiScript.curMana >= manaCost)
			{
				healthAndManaGuiScript.curMana -= manaCost;				
				Vector3 pos=playerBody.transform.position;
				pos.y+=15;
				sfx.audio.PlayDelayed(0.1f);
				clone=Instantiate(rain, pos , playerBody.transform.rotation) as GameObject;
			}
		}

	}
}
