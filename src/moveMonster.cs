/*
 * Drives a ground monster across a shared tile grid toward a final tile by following each tile's
 * distToTarget, breaks off to chase and strike the player when near, and attacks once it reaches
 * the goal. It waits for MegaEpicAlgo's AlgoFinished flag and then copies castleGraph's grid once.
 * It finds its own tile from its position, and each time it comes within reach of the current
 * target it picks a neighbouring tile whose distToTarget is no larger. Chase slots are shared
 * through playerStatus's counters, which it raises when it starts chasing and lowers when it gives
 * up or is destroyed. Hits are timed against whichever attack clip is playing and written straight
 * into healthAndManaGui's fields.
 */
using UnityEngine;

public class moveMonster : MonoBehaviour {

    private GameObject Player;
    /// <summary>
    /// Units per second, used for path walking, chasing and the walk to randPos alike.
    /// </summary>
    public float speed;

    private float distance;
    /// <summary>
    /// distToTarget of the tile now being walked to; a neighbour is taken only if its distToTarget
    /// is not larger than this.
    /// </summary>
    private int currentDist;
    private castleGraph castleGraphScript;
    private MegaEpicAlgo megaEpicAlgoScript; 
    /// <summary>
    /// Indexed [i, j], with i running along x and j along z, as the tile size calculations below
    /// read it; filled only after AlgoFinished is seen.
    /// </summary>
    private MyTile[,] grid; 
    private int sizeOfGrid;
    /// <summary>
    /// Latches once the grid and bounds have been copied; all movement and attacking below waits on
    /// it.
    /// </summary>
    private bool readyToGo = false;
    private int iIndex = 0;
    private int jIndex = 0;
    private float sizeOfTileX;
    private float sizeOfTileZ;
    private float leftBound;
    private float RightBound;
    private float topBound;
    private float BottomBound;
    private MyTile currentTile, nextTile;
    /// <summary>
    /// Set once the monster's starting tile lies inside the grid; until then the lookup runs again
    /// every frame.
    /// </summary>
    private bool finishCalcTilePos = false;
	/// <summary>
	/// True while this monster holds one of the player's chase slots.
	/// </summary>
	private bool followPlayer = false;
    private float distanceToPlayer;
	private playerStatus playerStatusScript;

    //setting the tile type of the monster
    private tileType eTileType;
	
	/// <summary>
	/// Point being moved to; its y is overwritten with the monster's own height each frame, so
	/// movement and facing stay level.
	/// </summary>
	private Vector3 target;
    private WaveManager waveManagerScript;
	/// <summary>
	/// Seconds since the current attack clip started; zeroed when no attack clip plays and at the
	/// end of each hit cycle.
	/// </summary>
	private float attackTimer;
	private monsterStatus monsterStatusScript;
	private healthAndManaGui healthAndManaGuiScript;
	
	public string runAnim;
	public string attackAnim;
	public string dieAnim;
    /// <summary>
    /// Keeps each timed hit from landing more than once per clip cycle; shared by all three clip
    /// branches.
    /// </summary>
    bool didHit;
    /// <summary>
    /// Once set, nothing here clears it: pathing and chasing stop and the monster only attacks at
    /// the goal.
    /// </summary>
    bool gotToFinal;

    //boss1 variables
    bool boss1FirstHit;
    /// <summary>
    /// Rises twice per boss attack cycle; reaching 8 starts the area attack and the count begins
    /// again.
    /// </summary>
    int boss1SpecialAttack;
    bool boss1AreaDamage;
    /// <summary>
    /// Seconds since the area attack began; it deals damage only while this is under 14.
    /// </summary>
    float boss1AreaTimer;
    /// <summary>
    /// Spacing between area damage ticks.
    /// </summary>
    float boss1AreaDamageTimer;
    public GameObject boss1Effect;
    GameObject cloneBoss1;
    Vector3 bossEffectPos;
    /// <summary>
    /// Spot near the Nexus, up to 5 units off on x and z, that the monster walks to after reaching
    /// the final tile; picked once at spawn.
    /// </summary>
    Vector3 randPos;

    /// <summary>
    /// Damage per hit, chosen by the playing clip: GOLEM_ATTACK for the clip named attack,
    /// TROLL_ATTACK for Attack_01, BOSS1_ATTACK for Attack.
    /// </summary>
    int GOLEM_ATTACK = 50;
    int TROLL_ATTACK = 30;
    int BOSS1_ATTACK = 150;
    // Use this for initialization
    void Start () {

        //grabbing scripts
        castleGraphScript = GameObject.Find("Nexus").GetComponent<castleGraph>();
        megaEpicAlgoScript = GameObject.Find("Nexus").GetComponent<MegaEpicAlgo>();
        Player = GameObject.Find("PlayerBody");
        waveManagerScript = GameObject.Find("Nexus").GetComponent<WaveManager>();
        monsterStatusScript = gameObject.GetComponent<monsterStatus>();
        healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
        

        //Utilizing Gravity
        rigidbody.useGravity = true;
			
        //Scripts 
		playerStatusScript = Player.GetComponent<playerStatus>();

        attackTimer = 0;

        if (gameObject.name == "Orc")
        {
            // Animation.Play stops other clips in the same layer by default, so the run clip
            // started next takes over from idle.
            transform.animation.Play("idle");
        }
        //Play Run Animation
        transform.animation.Play(runAnim);
        randPos = GameObject.Find("Nexus").transform.position;
        randPos.x += Random.Range(-5f, 5f);
        randPos.z += Random.Range(-5f, 5f);

	}
	
	
	
	/*******************************************
	Monster "AI"- Otherwise known as simply 
	following a path and falling and falling and
	falling and then staying on the ground.
	********************************************/
	void Update () {

        //stop monster if he's dead
		if (monsterStatusScript.isDead == true)
        {
            // A dead monster freezes here, so its timers, movement and attacks all stop.
            return;
        }
        
        boss1AreaTimer += Time.deltaTime;
        boss1AreaDamageTimer += Time.deltaTime;
        // While the area attack is active and younger than 14 s, the effect clone is kept 0.2
        // units above the monster and the player takes repeated damage.
        if (boss1AreaDamage && boss1AreaTimer < 14)
        {
            if (cloneBoss1)
            {
                bossEffectPos = transform.position;
                bossEffectPos.y += 0.2f;
                cloneBoss1.transform.position = bossEffectPos;
            }
            // Uses distanceToPlayer from the previous frame, since it is recomputed further down.
            // A tick needs more than 0.15 s since the last, so at 60 fps one lands about every
            // 10th frame, roughly 84 ticks of 35 HP over 14 s.
            if (distanceToPlayer < 15 && boss1AreaDamageTimer > 0.15f)
            {
                boss1AreaDamageTimer = 0;
                healthAndManaGuiScript.curHP -= 35;
            }
        }

        //check if our algorithm finished it's calculations
        if (megaEpicAlgoScript.AlgoFinished == true && readyToGo == false)
        {
            //set the grid and the size of grid
            grid = castleGraphScript.grid;
            sizeOfGrid = castleGraphScript.sizeOfGrid; 

            //used to calculate which tile we are in
            sizeOfTileX = grid[1, 0].topLeft.x - grid[0, 0].topLeft.x;
            // The bounds cover the grid's outer edges: RightBound adds one tile width past the
            // last topLeft in x, BottomBound one tile depth past the last row. Reading grid[1, 0]
            // and grid[0, 1] needs sizeOfGrid of at least 2.
            leftBound = grid[0, 0].topLeft.x;
            RightBound = grid[sizeOfGrid - 1, 0].topLeft.x + sizeOfTileX;

            // Row 0 minus row 1, so this is positive when z falls as j rises.
            sizeOfTileZ = grid[0, 0].topLeft.z - grid[0, 1].topLeft.z;
            topBound = grid[0, 0].topLeft.z;
            BottomBound = grid[0, sizeOfGrid - 1].topLeft.z - sizeOfTileZ;

            readyToGo = true;
        }

        if (readyToGo == true)
        {
            if (finishCalcTilePos == false)
            {
                // While the monster stands outside the grid, both this lookup and findBackTile
                // repeat every frame until it is inside.
                calcCurrentTile();

                //if I am currently in the map, target the tile I am in
                if (iIndex <= sizeOfGrid - 1 && iIndex >= 0 && jIndex <= sizeOfGrid - 1 && jIndex >= 0)
                {
                    //I am currently in the map
                    currentTile = grid[iIndex, jIndex];
                    currentDist = currentTile.distToTarget;
                    // The tile's topLeft corner is the point each path step aims at.
                    target = currentTile.topLeft;
                    finishCalcTilePos = true;
                }
                else
                {
                    //I am currently not in the map
                    getFirstTarget();
                }
            }







            //calculate distance
            distance = ((transform.position.x - target.x) * (transform.position.x - target.x)) + ((transform.position.z - target.z) * (transform.position.z - target.z));




            // The squared x/z distance above is for path steps; this true 3D distance to the
            // player drives chasing, attacking and the area damage.
            distanceToPlayer = Vector3.Distance(transform.position, Player.transform.position); //calculating distance from player

            // Within 15 units a monster joins the chase only if playerStatus has a free slot; the
            // run clip restarts either way.
            if (distanceToPlayer <= 15 && followPlayer == false && gotToFinal == false)
            {

                if (playerStatusScript.maxMonstersAttacking > playerStatusScript.currentMonstersAttacking)
                {
                    followPlayer = true;
                    playerStatusScript.currentMonstersAttacking++; // let the player know you are attacking him

                }

                //Play Run Animation
                transform.animation.Play(runAnim);

            }
            //i'm too far away from the player
            if (distanceToPlayer > 15 && followPlayer == true && gotToFinal == false)
            {
                // Giving up frees the slot and jumps to the nearest open tile of the floor type
                // last touched, then recomputes distance so the step check below uses that new
                // target.
                followPlayer = false;
                playerStatusScript.currentMonstersAttacking--; // not attacking you
                //find the closest tile to your position and move to there
                findBackTile();
                //calculate the distance to target
                distance = ((transform.position.x - target.x) * (transform.position.x - target.x)) + ((transform.position.z - target.z) * (transform.position.z - target.z));

                //Play Run Animation
                transform.animation.Play(runAnim);
            }


            //if you decided to follow the player, target his position, otherwise just do dijikstra algo
            if (followPlayer == true && gotToFinal == false)
            {
                // While chasing, the player's position replaces the path target every frame.
                target = Player.transform.position;
            }


            // A squared distance under 1.5 means within about 1.22 units of the corner. The
            // neighbours are tested in order against currentDist, and each accepted one lowers or
            // keeps it, so ties go to the one checked last. For example, with currentDist 4 and
            // left 4, right 3, up 3, down 5, the monster picks up.
            if (distance < 1.5f && followPlayer == false && gotToFinal == false)
            {

                //check left tile
                if (currentTile.left != null && currentTile.left.distToTarget <= currentDist)
                {
                    target = currentTile.left.topLeft;
                    nextTile = currentTile.left;
                    currentDist = currentTile.left.distToTarget;
                }
                //check right tile
                if (currentTile.right != null && currentTile.right.distToTarget <= currentDist)
                {
                    target = currentTile.right.topLeft;
                    nextTile = currentTile.right;
                    currentDist = currentTile.right.distToTarget;
                }
                //check up tile
                if (currentTile.up != null && currentTile.up.distToTarget <= currentDist)
                {
                    target = currentTile.up.topLeft;
                    nextTile = currentTile.up;
                    currentDist = currentTile.up.distToTarget;
                }
                //check down tile
                if (currentTile.down != null && currentTile.down.distToTarget <= currentDist)
                {
                    target = currentTile.down.topLeft;
                    nextTile = currentTile.down;
                    currentDist = currentTile.down.distToTarget;
                }

                currentTile = nextTile;
            }
			
			
			
			
			
			target.y = transform.position.y;

            //if I need to follow the player, rotate and look towards him, otherwise look forward
            if (followPlayer == true && gotToFinal == false)
            {
                //always look at player when attacking!
                transform.LookAt(target); 
                // Models whose name starts with Orc are turned half a turn about y after LookAt;
                // the same turn follows each LookAt below.
                if (gameObject.name.StartsWith("Orc"))
                { 
                    transform.Rotate(0, 180, 0);
                }

                //is far away from player?
                if (distanceToPlayer > 4)
                {
                    // go at him
                    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime); //move towards new target

                }


                //get close to player? attack when close
                if (distanceToPlayer > 6)
                {
                    //Play Run Animation
                    transform.animation.Play(runAnim);
                }
                //close to player and ready for attack
                if (distanceToPlayer < 6)
                {
                    // A frame with no attack clip playing zeroes the timer before the clip is
                    // started, so each timing below counts from the start of the clip.
                    attackTimer += Time.deltaTime;
                    if (!transform.animation.IsPlaying("attack") && !transform.animation.IsPlaying("Attack_01") && !transform.animation.IsPlaying("Attack") )
                    {
                        attackTimer = 0;
                    }
                    //Play attack Animation
                    transform.animation.Play(attackAnim);

                    //boss 1 attack code
                    if (transform.animation.IsPlaying("Attack") == true && attackTimer > 0.6 && !boss1FirstHit)
                    {
                        // The Attack clip hits twice per cycle: 100 HP (150 / 1.5) after 0.6 s,
                        // then 150 HP after 1.25 s, and the cycle restarts after 1.533 s. The
                        // counter rises at the first hit and again at the restart, so it reaches 8
                        // at the end of the fourth full cycle.
                        healthAndManaGuiScript.curHP -= (BOSS1_ATTACK / 1.5f);

                        boss1FirstHit = true;
                        //add to special attack variable
                        if ((++boss1SpecialAttack) == 8)
                        {
                            boss1SpecialAttack = 0;
                            boss1SpecialAttackAction();
                        }
                    }
                    //second hit
                    if (transform.animation.IsPlaying("Attack") == true && attackTimer > 1.25)
                    {
                        if (!didHit)
                        {
                            healthAndManaGuiScript.curHP -= BOSS1_ATTACK;

                            didHit = true;
                        }
                        if (attackTimer > 1.533)
                        {
                            attackTimer = 0;
                            didHit = false;
                            boss1FirstHit = false;
                            if ((++boss1SpecialAttack) == 8)
                            {
                                boss1SpecialAttack = 0;
                                boss1SpecialAttackAction();
                            }
                        }
                    }


                    //orc attack code
                    if (transform.animation.IsPlaying("attack") == true && attackTimer > 0.18) 
                    {
                        if (!didHit)
                        {
                            // The clip named attack hits once after 0.18 s and its cycle restarts
                            // after 0.783 s.
                            healthAndManaGuiScript.curHP -= GOLEM_ATTACK;

                            didHit = true;
                        }
                        if (attackTimer > 0.783)
                        {
                            attackTimer = 0;
                            didHit = false;
                        }
                    }

                    //troll attack
                    if (transform.animation.IsPlaying("Attack_01") == true && attackTimer > 0.6)
                    {
                        if (!didHit)
                        {
                            // Attack_01 hits once after 0.6 s and its cycle restarts after 1.5 s.
                            healthAndManaGuiScript.curHP -= TROLL_ATTACK;

                            didHit = true;
                        }
                        if (attackTimer > 1.5)
                        {
                            attackTimer = 0;
                            didHit = false;
                        }
                    }

                }
            }
            else if (gotToFinal == false) // if you don't need to follow the player, go to target with normal speed
            {
                // Path walking goes at the plain speed, with no terrain height sampling.
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime); //move towards new target
                transform.LookAt(target);
                if (gameObject.name.StartsWith("Orc"))
                {
                    transform.Rotate(0, 180, 0);
                }
            }

            // distance was measured to the target held before the step above, while currentTile
            // may already be the neighbour just chosen, so isFinal is read from that tile.
            if (distance < 1.5f && followPlayer == false && currentTile.isFinal == true) // got to final destination
            {
                gotToFinal = true;
            }

            if (gotToFinal)
            {
                // At the goal it walks toward randPos but still faces the last path target.
                transform.position = Vector3.MoveTowards(transform.position, randPos, speed * Time.deltaTime); //move towards new target
                transform.LookAt(target);
                if (gameObject.name.StartsWith("Orc"))
                {
                    transform.Rotate(0, 180, 0);
                }
                //code for attacking nexus!
                attackTimer += Time.deltaTime;
                if (!transform.animation.IsPlaying("attack") && !transform.animation.IsPlaying("Attack_01") && !transform.animation.IsPlaying("Attack"))
                {
                    attackTimer = 0;
                }
                //Play attack Animation
                transform.animation.Play(attackAnim);

                //boss 1 attack code!
                if (transform.animation.IsPlaying("Attack") == true && attackTimer > 0.6 && !boss1FirstHit)
                {
                    // This Attack branch still lowers the player's curHP, while the attack and
                    // Attack_01 branches below lower nexusCurrentLife.
                    healthAndManaGuiScript.curHP -= (BOSS1_ATTACK/1.5f);

                     boss1FirstHit = true;
                     //add to special attack variable
                     if ((++boss1SpecialAttack) == 8)
                     {
                         boss1SpecialAttack = 0;
                         boss1SpecialAttackAction();
                     }
                 }
                 //second hit
                 if (transform.animation.IsPlaying("Attack") == true && attackTimer > 1.25)
                 {
                     if (!didHit)
                     {
                         healthAndManaGuiScript.curHP -= BOSS1_ATTACK;
                         didHit = true;
                     }
                     if (attackTimer > 1.533)
                     {
                         attackTimer = 0;
                         didHit = false;
                         boss1FirstHit = false;
                         if ((++boss1SpecialAttack) == 8)
                         {
                             boss1SpecialAttack = 0;
                             boss1SpecialAttackAction();
                         }
                     }
                 }


                //orc attack code
                if (transform.animation.IsPlaying("attack") == true && attackTimer > 0.15)
                {
                    if (!didHit)
                    {
                        // Damage is skipped once nexusCurrentLife is 0 or less, but one hit can
                        // still push it below 0, for example 30 - 50 = -20.
                        if (healthAndManaGuiScript.nexusCurrentLife > 0)
                        {
                            healthAndManaGuiScript.nexusCurrentLife -= GOLEM_ATTACK;
                        }

                        didHit = true;
                    }
                    // Same 0.783 s cycle as against the player, though here the hit lands after
                    // 0.15 s.
                    if (attackTimer > 0.783)
                    {
                        attackTimer = 0;
                        didHit = false;
                    }
                }

                //troll attack
                if (transform.animation.IsPlaying("Attack_01") == true && attackTimer > 0.6)
                {
                    if (!didHit)
                    {
                        if (healthAndManaGuiScript.nexusCurrentLife > 0)
                        {
                            healthAndManaGuiScript.nexusCurrentLife -= TROLL_ATTACK;
                        }

                        didHit = true;
                    }
                    if (attackTimer > 1.5)
                    {
                        attackTimer = 0;
                        didHit = false;
                    }
                }
            }
        }


	}
	
	
	
    /// <summary>
    /// Maps position linearly onto indices, leftBound to 0 and RightBound to sizeOfGrid - 1
    /// (topBound and BottomBound likewise for j), truncating toward zero. With leftBound 0,
    /// RightBound 100, sizeOfGrid 10 and x 55, 0.55 * 9 = 4.95 gives iIndex 4. Points just past the
    /// low edge also truncate to 0, and points farther out fall outside the range Update checks.
    /// </summary>
    void calcCurrentTile()
    {
        //playerOnMap.transform.position.x gives us which index i (1st index of the array)
        iIndex = (int)(((transform.position.x - leftBound) / (RightBound - leftBound)) * (sizeOfGrid-1)); //f(leftBound) = 0, f(rightBound) = sizeOfGrid-1
        jIndex = (int)(((transform.position.z - topBound) / (BottomBound - topBound)) * (sizeOfGrid-1)); //f(topBound) = 0, f(bottomBound) = sizeOfGrid-1
    }


    //destroy when dead
	void OnDestroy()
	{
        // let the player know you are not attacking him
		if (followPlayer)
        {
			// Frees the chase slot so another monster can take it.
			playerStatusScript.currentMonstersAttacking--;
			followPlayer = false;
		}

        // wave manager says goodby!
		waveManagerScript.CurrentMonstersInWave--;

	}

    /// <summary>
    /// Scans every tile for the nearest one in index space, by squared index distance from
    /// calcCurrentTile's result, that is not blocked and is on the monster's floor type, and makes
    /// it both target and currentTile. On ties strict &lt; keeps the first one found, scanning i
    /// then j; if no tile qualifies, target and currentTile stay as they were.
    /// </summary>
    void findBackTile()
    {
        float dist = float.MaxValue;
        float curDist;
        calcCurrentTile();
        // iterate on all tile and find the one closest to the monster
        for (int i = 0; i < sizeOfGrid; ++i)
        {
            for (int j = 0; j < sizeOfGrid; ++j)
            {

                curDist = ((i - iIndex) * (i - iIndex)) + ((j - jIndex) * (j - jIndex));
                if ((curDist < dist) && (grid[i, j].blocked == false) && (eTileType == grid[i, j].eTileType)) 
                {
                    dist = curDist;
                    target = grid[i,j].topLeft;
                    currentTile = grid[i,j];
                    currentDist = currentTile.distToTarget;
                }
            }
        }
    }



    // settings the tile type for monster
 
    void OnCollisionEnter(Collision collision)
    {       
        // The floor type comes from the name of the object touched; any other name leaves it
        // unchanged.
        if (collision.gameObject.name == "Terrain")
        {
            eTileType = tileType.FLOOR_0;
        }

        if (collision.gameObject.name == "floor1")
        {
            eTileType = tileType.FLOOR_1;
        }

        if (collision.gameObject.name == "floor2")
        {
            eTileType = tileType.FLOOR_2;
        }


    }



    /// <summary>
    /// Starts the 14 s area attack and, when an effect prefab is set, spawns a clone that Update
    /// keeps under the monster.
    /// </summary>
    void boss1SpecialAttackAction()
    {
        boss1AreaDamage = true;
        boss1AreaTimer = 0;
        if (boss1Effect != null)
        {
            cloneBoss1 = Instantiate(boss1Effect, transform.position, transform.rotation) as GameObject;
        }
    }

    /// <summary>
    /// A monster starting off the grid uses the same nearest-open-tile search as one returning from
    /// a chase.
    /// </summary>
    void getFirstTarget()
    {
        findBackTile();
    }
}
