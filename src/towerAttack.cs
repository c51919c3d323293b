using UnityEngine;

/// <summary>
/// Fires a projectile every fireRate seconds at the nearest "enemy"-tagged object if it is in
/// range. Upgrade levels change rate, range and damage.
/// </summary>
public class towerAttack : MonoBehaviour {

	private Vector3 startPosition;
	//time in seconds 3.5f default, represents time between firing
	public float fireRate = 3.5f;
	//range of tower
	public int attackRange = 1000;
	//speed of projectiles
	public int speed = 30;
	//for finding nearest target
	private	GameObject[] taggedObjects; 
	private	GameObject nearestObj;
	private	GameObject target;
	//projectile
	public GameObject projectile;
	//damage of tower
	public int damage;

	//level of damage,range and speed the players has upgraded tower to
	public int damageLevel;
	public int rangeLevel;
	public int speedLevel;
	private int prevSpeedLevel;
	private int prevRangeLevel;
	private int prevDamageLevel;
	private float distToTarget;
	private float timer;//user for delay attack

	// Use this for initialization
	void Start () 
	{
		startPosition = transform.localPosition;
		//apply upgrade modifiers for speed
		fireRate = fireRate - (speedLevel * 0.3f);
		prevSpeedLevel = speedLevel;
		prevRangeLevel = rangeLevel;
		// attackRange is squared before the level bonus is added, for comparison with squared
		// distances. E.g. 1000 at rangeLevel 1 gives 1,000,000 + 1000 = 1,001,000.
		prevDamageLevel = damageLevel;
		//range is compared against squared distances
		attackRange = attackRange * attackRange;
		//apply upgrade modifiers for range
		attackRange = attackRange + (rangeLevel * 1000);
		//apply upgrade modifiers for damage
		damage= damage + (damageLevel * 10);
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//see if level has changed
		if(prevSpeedLevel != speedLevel)
		{
			//apply upgrade modifiers for speed
			// Each change takes 0.3 per level gained. E.g. 3.5 at level 0 becomes 3.2 at level 1,
			// then 2.9 at level 2.
			fireRate = fireRate - ((speedLevel - prevSpeedLevel) * 0.3f);
			prevSpeedLevel = speedLevel;
		}
		//see if level has changed
		if(prevRangeLevel != rangeLevel)
		{
			//apply upgrade modifiers for range
			attackRange = attackRange + ((rangeLevel - prevRangeLevel) * 1000);
			prevRangeLevel = rangeLevel;
		}
		//see if level has changed
		if(prevDamageLevel != damageLevel)
		{
			//apply upgrade modifiers for damage
			damage= damage + ((damageLevel - prevDamageLevel) * 10);
			prevDamageLevel = damageLevel;
		}
		timer += Time.deltaTime;

		if( timer >= fireRate)
		{
			timer = 0;
			fire();
		}
	}
	//this function is called to to create a projectile toward the nearest monster
	void fire()
	{
		Debug.Log(damage);
		//look for all monster on the scene
		taggedObjects = GameObject.FindGameObjectsWithTag("enemy");
		// With no enemies there is no shot, and the timer, already reset, runs a full period
		// again.
		if(taggedObjects.Length == 0)
		{
			return;
		}

		//target the nearest monster in the world
		float distance = Mathf.Infinity;
		foreach (GameObject go in taggedObjects) 
		{
			Vector3 diff = go.transform.position - transform.position;
			float curDistance = diff.sqrMagnitude;
			
			if (curDistance < distance) 
			{
				nearestObj = go;
				distToTarget = curDistance;
				distance = curDistance;
			}
		}
       	target = nearestObj;


       	//check if monster is in range
		if(distToTarget < attackRange)
		{
			GameObject go = Instantiate(projectile, transform.position, transform.rotation) as GameObject;
			//apply arrow attack to arrow
			if(go.tag == "arrow")
			{
				// The projectile prefab's tag selects which attack script to initialise; other
				// tags spawn with no init.
				attackArrow script = go.GetComponent<attackArrow>(); 
				script.myInit(nearestObj, transform.position, speed, damage);
			}
			//apply magic attack
			else if(go.tag == "magicAttack")
			{
				attackMagic script = go.GetComponent<attackMagic>();
				script.myInit(nearestObj, transform.position, speed, damage);
			}
		}
	}
}
