using UnityEngine;

/// <summary>
/// On a sword hit during an attack, damages the monster at most once per 0.6 s and pins it in place
/// for 2 s.
/// </summary>
public class swordHit : MonoBehaviour {

	private Vector3 myPosition;
	public GameObject blood;
	monsterStatus status;
	healthAndManaGui healthAndManaGuiScript;
	private bool freeze;
	private float timer;
	private float timerHit;
	private Vector3 bloodVec;

	// Use this for initialization
	void Start () {
		status = gameObject.GetComponent<monsterStatus>();
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		freeze = false;
		timer = 0;
		timerHit = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer += Time.deltaTime;
		timerHit += Time.deltaTime;
		//reset monster location
		if(freeze == true)
		{
			// The position is rewritten every frame to hold the monster still, and each new hit
			// resets timer, which extends the freeze.
			transform.position = myPosition;
			if(timer > 2)
			{
				timer = 0;
				freeze = false;
			}
		}
	}

	//collision with monster
	void OnCollisionEnter(Collision col)
	{
		//sword has collided with the object
		if ((col.gameObject.name.StartsWith("sword2")) && healthAndManaGuiScript.isAttacking == true)
		{
			//hit with sword and decrease damage
			if(timerHit > .6f)
			{
				// The cast drops any fraction of the sword damage, e.g. 12.9 becomes 12.
				status.currentHP -= (int)healthAndManaGuiScript.swordDamage;

				//create blood on the monster			
				bloodVec = transform.position;
				bloodVec.y += 2.5f;
				Instantiate(blood, bloodVec, gameObject.transform.rotation);
				timerHit = 0;
			}

			//freeze the monster in its place
			myPosition = transform.position;
			freeze = true;
			timer = 0;
		}
	}
}
