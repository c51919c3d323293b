using UnityEngine;

/// <summary>
/// Walks waypoint1 to waypoint13 in order and chases the player within 20 units while a slot is
/// free. After the last waypoint it stays and plays the attack animation.
/// </summary>
public class moveToPoint : MonoBehaviour {
	
	private GameObject Player;
	private GameObject target0;
	private GameObject target1;
	private GameObject target2;
	private GameObject target3;
	private GameObject target4;
	private GameObject target5;
	private GameObject target6;
	private GameObject target7;
	private GameObject target8;
	private GameObject target9;
	private GameObject target10;
	private GameObject target11;
	private GameObject target12;
	private GameObject target;
	private int currentTarget;
	private float distance;
    private float distanceToPlayer;
	
	private float distCovered;
	private float fracJourney;
    private float startTime;
    private float journeyLength;
    private float attackTimer;
	private bool grav, followPlayer;

	bool needResched = true;
	public float speed;
    private bool didHit;
	
	private Vector3 startPosition;
    private monsterStatus monsterStatusScript;
	private playerStatus playerStatusScript;
	private healthAndManaGui healthAndManaGuiScript;
	
	public string runAnim;
	public string attackAnim;
	public string dieAnim;

    int GOLEM_ATTACK = 50;
    int TROLL_ATTACK = 30;
    // Use this for initialization
	void Start () {
		
        //variables 
        attackTimer = 0;

		//grabing the objects
		Player = GameObject.Find("PlayerBody");
		transform.animation.Play(runAnim);
		
		//using defined game objects
		target0 = GameObject.Find("waypoint1");
		target1 = GameObject.Find("waypoint2");
		target2 = GameObject.Find("waypoint3");
		target3 = GameObject.Find("waypoint4");
		target4 = GameObject.Find("waypoint5");
		target5 = GameObject.Find("waypoint6");
		target6 = GameObject.Find("waypoint7");
		target7 = GameObject.Find("waypoint8");
		target8 = GameObject.Find("waypoint9");
		target9 = GameObject.Find("waypoint10");
		target10 = GameObject.Find("waypoint11");
		target11 = GameObject.Find("waypoint12");
		target12 = GameObject.Find("waypoint13");

		currentTarget=0;
		monsterStatusScript = gameObject.GetComponent<monsterStatus>();
		playerStatusScript = Player.GetComponent<playerStatus>();
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
	}
	
	// Update is called once per frame
	void Update () {

        //is the monster dead
		if (monsterStatusScript.isDead == true)
			return;
		
			
			//resched will trigger if we just got to the current target
		if(needResched == true && followPlayer == false)
		{
			// A new target is picked only after the last one was reached and while not chasing.
			// Past index 12 the default branch returns every frame.
			switch(currentTarget)
			{
			
			case 0:
				target = target0;
			break;
			case 1:
				target=target1;
				// Gravity starts from the second waypoint. Before that, y is snapped to the
				// terrain height each frame.
				rigidbody.useGravity = true;
				grav = true;
			break;
			case 2:
				target=target2;
			break;
			case 3:
				target=target3;
			break;
			case 4:
				target=target4;
			break;
			case 5:
				target=target5;
			break;
			case 6:
				target=target6;
			break;
			case 7:
				target=target7;
			break;	
			case 8:
				target=target8;
			break;
			case 9:
				target=target9;
			break;
			case 10:
				target=target10;
			break;
			case 11:
				target=target11;
			break;
			case 12:
				target=target12;
			break;
			default:
				transform.animation.Stop(runAnim);
				transform.animation.Play(attackAnim);
				return;
			}
			needResched = false;
		}

		//once they see you, go after ya!
		if (followPlayer == true)
		{
			// followPlayer is cleared only in OnDestroy, so once chasing the monster follows the
			// player until destroyed.
			target = Player;
		}
		
		//Orc attack
		if (followPlayer == true)
		{
			transform.LookAt(target.transform.position);
			
			if (distanceToPlayer > 4)
			{
				// go at him
				transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime); //move towards new target
				
			}
			 
			
			//get close to player? attack when close
			if (distanceToPlayer > 6)
			{
				//Play Run Animation
				transform.animation.Play(runAnim);
			}
			//close to player and ready for attack
			if(distanceToPlayer < 6)
			{
				attackTimer += Time.deltaTime;
                if (!transform.animation.IsPlaying("punch") && !transform.animation.IsPlaying("Attack_01"))
				{
					attackTimer =0;
				}
				//Play attack Animation
				transform.animation.Play(attackAnim);
				
				//orc attack code
				if(transform.animation.IsPlaying("punch") == true && attackTimer > 0.27) 
				{
					if(!didHit){
					    healthAndManaGuiScript.curHP -= GOLEM_ATTACK;
                
						didHit=true;
					}
					// A punch hits after 0.27 s and its cycle restarts after 0.2835 s, so hits
					// come about every 0.28 s while the clip plays.
					if(attackTimer > 0.2835){
						attackTimer = 0;
						didHit=false;
					}
				}
				
				//troll attack
				if(transform.animation.IsPlaying("Attack_01") == true && attackTimer > 0.8)
				{
					if(!didHit){
					    healthAndManaGuiScript.curHP -= TROLL_ATTACK;
                
						didHit=true;
					}
					if(attackTimer > 1.53){
						attackTimer = 0;
						didHit=false;
					}
				}
				
			}
		}
		else // if you don't need to follow the player, go to target with normal speed
		{
			transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime); //move towards new target
			transform.LookAt(target.transform.position);
		}
		
			//******ORC MOVEMENT INITIALIZATION for point change destination code******
			//taking Y of ork alwaus the terrain Y and not the tower Y
			if (grav == false)
			{
				Vector3 tempOrc = transform.position;
			
				tempOrc.y = Terrain.activeTerrain.SampleHeight(transform.position);
				transform.position = tempOrc;
			}
			
		//Get the distance that the monster need to get to the player
		distanceToPlayer = Vector3.Distance(transform.position, Player.transform.position); //calculating distance from player
		
		//if the player will be not too far - chase the player
		if( distanceToPlayer <= 20 && followPlayer == false)
		{
			if(playerStatusScript.maxMonstersAttacking > playerStatusScript.currentMonstersAttacking)
			{
			followPlayer = true;
			playerStatusScript.currentMonstersAttacking++; // let the player know you are attacking him
			}
		}
		
		//calculate the monster distance
		distance = Vector3.Distance(transform.position, target.transform.position);
		
		// Within 5 units the waypoint counts as reached and the next one is picked on the next
		// frame.
		if(distance < 5)
		{
			currentTarget++;
			needResched = true;
		}
	}
	
	// destroy monster
	
	void OnDestroy()
	{
		if (followPlayer)
		{
			playerStatusScript.currentMonstersAttacking--;
			followPlayer = false;
		}
	
	}

	
}
