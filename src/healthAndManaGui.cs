using UnityEngine;

/// <summary>
/// Runs the player HUD every frame: bar widths, potion, gold, wave and castle-life text, the wave
/// countdown, regeneration, and respawn when HP runs out.
/// </summary>
public class healthAndManaGui : MonoBehaviour
{
	public float nexusMaxLife, nexusCurrentLife;

    //BAR IMAGES
    public Texture2D HpBarTexture;
    public Texture2D ManaBarTexture;
    public Texture2D gameOverTexture;

    //HEALTH
    public float curHP = 200.0f;
    public float maxHp = 3000.0f;
    public float hpBarLength;
    public float percentOfHp;
    public float hpRegPerSec; //every second to regen *

    //MANA
    public float curMana = 1500.0f;
    public float maxMana = 2500.0f;
    public float manaRegPerSec; //every second to regen *
    public float manaBarLength;
    public float percentOfMana;

    //GOLD
    public int gold;
    int previousGold;
    /// <summary>
    /// Starts above 1 so the gold text does not flash until gold first rises.
    /// </summary>
    float goldTimer = 10.0f;
    Color goldColor;
    Color goldFlashColor;

    //NexusLIFE
    float previousNexusLife;
    /// <summary>
    /// Starts above 1 so castle life does not flash until it first drops.
    /// </summary>
    float nexusFlashTimer = 10.0f;
    Color NexusLifeColor;
    Color NexusLifeFlashColor;
    
    float hpTimer;
    float manaTimer;
    bool isDead;

    public SwitchToTactics tacticsButtonScript;

    //GUI
    GUIText healthText;
    GUIText manaText;
    GUIText goldText;
    GUIText castleLifeText;
    GUIText monstersLeftText;
    GUIText waveText;
    GUIText clockText;
    public float clockTime;
    public bool isAttacking;

    public int manaPotions = 2, healthPotions = 2;
    int monstersLeft;

    //For the clock (its a timer)
    int minutes;
    int seconds;

    //damage and speed for the skills
    public float swordDamage;
    public float swordSpeed; //bigger is slower in this case (seconds)
    public float fireballDamage;

    public float bowDamage;
    public float bowSpeed;

    //the death penelty
    public float deathPenelty;

    bool NexusLifeFlash;

    //level variables
    public int RestTime;

    //variables to get other scripts
    WaveManager waveManagerScript;

    //refrences to what the players location is after he dies
    GameObject controlPos;
    GameObject SpawnLocationCube;

    //player sound while dead
    public AudioClip playerDeathSound;

    //Tower attack button
    public attackButtonScript.WeaponSelected eWeaponSelected;

    //Damage Upgrade Prices
    public int towerDamagePrice1;
    public int towerDamagePrice2;
    public int towerDamagePrice3;
    //Range Upgrade Prices
    public int towerRangePrice1;
    public int towerRangePrice2;
    public int towerRangePrice3;
    //Speed Upgrade Price
    public int towerSpeedPrice1;
    public int towerSpeedPrice2;
    public int towerSpeedPrice3;

    public GameObject selectedTower;

    //GUI Buttoms
    void OnGUI () 
	{
		if(!HpBarTexture || !ManaBarTexture)
		{
			Debug.LogError("Assign a Texture in the inspector.");
			return;
		}
        // The bars and the game-over image are hidden while the tactics view is on.
        if (tacticsButtonScript.inTactics == false)
        {
            //TO GUI HP BAR
            if (curHP > 0) //so it wont be negative
            {
                // hpBarLength runs from 0 to 100, so a full bar is 700 pixels wide and starts 350
                // pixels left of screen centre. For example, 1500 of 3000 HP gives 50, which draws
                // a 350-pixel bar.
                GUI.DrawTexture(new Rect(Screen.width / 2 - 350, //position x
                Screen.height - 150, //position y
                hpBarLength * 7, //this will affect the size fo the bar*7
                 40), HpBarTexture);
            }

            //GUI FOR MANA
            if (curMana > 0) //so it wont be negative
            {
                GUI.DrawTexture(new Rect(Screen.width / 2 - 350, //position x
                    Screen.height - 100, //position y
                    manaBarLength * 7, //this will affect the size fo the bar*7
                    40), ManaBarTexture);
            }
            if (isDead)
            {
                GUI.DrawTexture(new Rect(Screen.width / 2 - 200, //position x
                Screen.height / 2 - 300, //position y
                400, //width
                 450), gameOverTexture);
            }
        }
	}
	
	// Use this for initialization
	void Start()
    {
        isAttacking = false;
        tacticsButtonScript = GameObject.Find("tactic Button").GetComponent<SwitchToTactics>();
		// Each of these named objects must exist in the scene, because their text is written every
		// frame.
		healthText = GameObject.Find("HealthNumber").guiText;
		manaText = GameObject.Find("ManaNumber").guiText;
        goldText = GameObject.Find("goldNumber").guiText;
        castleLifeText = GameObject.Find("CastleLifeText").guiText;
        monstersLeftText = GameObject.Find("monstersLeftText").guiText;
        waveText = GameObject.Find("waveText").guiText;
        clockText = GameObject.Find("clockText").guiText;
		
		waveManagerScript = GameObject.Find("Nexus").GetComponent<WaveManager>();



        //gold tricker for number change
        previousGold = gold;

        //nexus life trockur for number change
        previousNexusLife = nexusCurrentLife;

        //color variables
        goldColor = goldText.color;
        goldFlashColor = Color.green;

        NexusLifeColor = castleLifeText.color;
        NexusLifeFlashColor = Color.red;

        //PLAYER HAS DIED
        controlPos = GameObject.Find("PlayerBody");
        SpawnLocationCube = GameObject.Find("SpawnLocationCube");

    }

    // Update is called once per frame
    void Update()
    {
        //For the clock (its a timer)
      clockTime -= Time.deltaTime;
        // 125.4 seconds gives minutes 2 and seconds 5, which shows as "2:05".
        minutes = (int)(clockTime / 60f);
        seconds = (int)(clockTime % 60f);

        if (seconds < 10)
            clockText.text = "Next Wave in: \n" + minutes + ":0" + seconds;
        else
            clockText.text = "Next Wave in: \n" + minutes + ":" + seconds;

        // Once the countdown passes zero the text is cleared, but clockTime keeps counting down.
        if (clockTime < 0)
        {
            clockText.text = "";
        }

        //FOR QUITING THE GAME
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        monstersLeft = waveManagerScript.CurrentMonstersInWave;

        healthText.text = "" + healthPotions;
        manaText.text = "" + manaPotions;
        monstersLeftText.text = "Monesters Left: " + monstersLeft;
        waveText.text = "Wave: " + waveManagerScript.waveNumber +" / " + waveManagerScript.MaxWave;
        castleLifeText.text = "Castle Life: " + nexusCurrentLife + " / " + nexusMaxLife;


        //GOLD FLASH
        if (previousGold < gold)
        {
            // Only a rise in gold starts a flash. A drop leaves previousGold higher, so the next
            // flash waits until gold goes past that old value.
            goldTimer = 0;
            previousGold = gold;
        }

        goldText.color = goldColor;
        // A flash lasts one second in four quarter-second phases: flash, normal, flash, normal. At
        // exactly 0.25, 0.5 or 0.75 the else branch shows the normal colour.
        if( goldTimer < 1)
        {
            if (goldTimer < 0.25)
            {
                goldText.color = goldFlashColor;
            }
            else if (goldTimer < 0.5 && goldTimer > 0.25)
            {
                goldText.color = goldColor;
            }
            else if (goldTimer < 0.75 && goldTimer > 0.5)
            {
                goldText.color = goldFlashColor;
            }
            else
            {
                goldText.color = goldColor;
            }
        }
        // The flag blocks a new flash until the current one reaches its last phase.
        // previousNexusLife is only updated when a flash starts.
        if (previousNexusLife > nexusCurrentLife && NexusLifeFlash != true)
        {
            nexusFlashTimer = 0;
            previousNexusLife = nexusCurrentLife;

            NexusLifeFlash = true;
        }

        castleLifeText.color = NexusLifeColor;
        if (nexusFlashTimer < 1)
        {
            if (nexusFlashTimer < 0.25)
            {
                castleLifeText.color = NexusLifeFlashColor;
            }
            else if (nexusFlashTimer < 0.5 && nexusFlashTimer > 0.25)
            {
                castleLifeText.color = NexusLifeColor;
            }
            else if (nexusFlashTimer < 0.75 && nexusFlashTimer > 0.5)
            {
                castleLifeText.color = NexusLifeFlashColor;
            }
            else
            {
                castleLifeText.color = NexusLifeColor;
                // Clearing the flag in the last phase lets the next loss of life start a new
                // flash.
                NexusLifeFlash = false;
            }
        }
        //END OF FLASH

        goldText.text = gold.ToString() + " GP";
        //the timers count up by the elapsed time of each frame
       hpTimer += Time.deltaTime;
        manaTimer += Time.deltaTime;
        goldTimer += Time.deltaTime;
        nexusFlashTimer += Time.deltaTime;
        //for the hp recovery system, hpRegPerSec and manaRegPerSec
        //points of hp & mana are added every second
        if (hpTimer > 1 / hpRegPerSec)
        {
            // One point is added every 1 / hpRegPerSec seconds, so a rate of 4 fires every 0.25 s.
            // The timer resets to 0 and drops any overshoot. A rate of 0 gives an infinite
            // interval, so there is no regeneration.
            if (curHP < maxHp)
            {
                curHP += 1;
            }
            // The timer resets even at full HP, so regeneration does not build up while full.
            hpTimer = 0;
        }
        if (manaTimer > 1 / manaRegPerSec)
        {
            if (curMana < maxMana)
            {
                curMana += 1;
            }
            manaTimer = 0;
        }

        //calculaing the width of the guitures
        percentOfHp = curHP / maxHp;
        hpBarLength = percentOfHp * 100;

        percentOfMana = curMana / maxMana;
        manaBarLength = percentOfMana * 100;

            // H and M each add 500. The clamps below cap the results at maxHp and maxMana.
            if (Input.GetKeyDown("h"))
            {
                curHP += 500f;
            }
            if (Input.GetKeyDown("m"))
            {
                curMana += 500f;
            }
        
        if (curMana < 1)
        {
            curMana = 1;
        }
        //no negative nexus life
        if (nexusCurrentLife <= 0)
        {
            nexusCurrentLife = 0;
        }
        //so no mana will be bigger than max mana set on inspector
        if (curMana > maxMana)
        {
            curMana = maxMana;
        }
        if (curHP > maxHp)
        {
            curHP = maxHp;
        }
		// isDead is never cleared, so the game-over image stays up once castle life falls below 1.
		if(nexusCurrentLife < 1)
		{
			isDead = true;
		}
        if (curHP < 1)
        {
            // Respawn refills HP and mana, costs deathPenelty castle life and moves the player to
            // SpawnLocationCube. This runs after the clamp, so life can stay negative until the
            // next frame sets it to 0.
            curHP = maxHp;
            curMana = maxMana;
            nexusCurrentLife -= deathPenelty;

            controlPos.transform.position = SpawnLocationCube.transform.position;
            AudioSource.PlayClipAtPoint(playerDeathSound, transform.position);
        }
    }
}
