/*
 * Flies a projectile forward while slowing it each frame, takes bowDamage off an enemy-tagged
 * collider it hits, and destroys it on any collision or after 8 seconds.
 */
using UnityEngine;

public class shotBolt : MonoBehaviour 
{
	public int speed;
	private float timer;
	private GameObject[] taggedObjects;
	private GameObject nearestObj;
	private GameObject target;
	private float distToTarget;
	private monsterStatus monsterScript;
	
	private healthAndManaGui healthAndManaGuiScript;
	// Use this for initialization
	void Start () 
	{
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		if(speed > 1)
		{
		transform.Translate( Vector3.forward* Time.deltaTime* speed);
		}
		// The slowdown is per frame, not per second: starting at speed 60 it moves for 59 frames
		// whatever the frame rate.
		speed--;
		if (speed < 1)
		{
		}
	
		
		if(timer >= 8.00f)
		{
			Destroy(gameObject);
		}
		
		
	}

	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.contacts[0].otherCollider.tag == "enemy")
		{
			monsterScript = collision.contacts[0].otherCollider.GetComponent<monsterStatus>();
			// bowDamage is truncated to int.
			monsterScript.currentHP -= (int)healthAndManaGuiScript.bowDamage;
		}
		Destroy(gameObject);
		
	}
}
