/*
 * Tracks a monster's hit points and shows them in a floating label after each hit. On death it
 * plays a dying clip, pays gold by monster type, and destroys the monster and its label. When a
 * gayScript is attached, it also plays that script's voice lines.
 */
using UnityEngine;

public class monsterStatus : MonoBehaviour {
	public int currentHP;
	public int maxHp;
	public bool isDead;
	public string monsterType;
	double deathTimer;
	moveToPoint moveToPointScript;
	int lastFrameHp;
	double textTimer;
	public GameObject prefabTexture;
	ObjectLabel script;
	GameObject clone;
	healthAndManaGui playerScript;
	gayScript gay;
	WaveManager waveManagerScript;
	int gayNum = 1;

	// Use this for initialization
	void Start () {
		moveToPointScript = GetComponent<moveToPoint>();
		lastFrameHp = currentHP;
		clone= Instantiate(prefabTexture, transform.position, transform.rotation)as GameObject;
		script=clone.GetComponent<ObjectLabel>();
		playerScript=GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		waveManagerScript = GameObject.Find("Nexus").GetComponent<WaveManager>();

		script.target=transform;
		clone.guiText.enabled=false;
		try
		{
			gay = GetComponent<gayScript>();
		}
		catch(UnityException e)
		{
            Debug.LogException(e);
			gay = null;
		}
		if (gay){
			// Seventeen seconds after start, one extra monster is counted in the Nexus wave.
			Invoke("bossFix", 17f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		deathTimer+=Time.deltaTime;
		if (currentHP <=0){ 
			if(gay){			
				if (!gay.checkIfAudioIsPlaying()){   
					gay.talk4.Play();
				}	
			}
			// Runs whenever none of the three clips is playing: it starts the die clip and awards
			// gold. Once a clip is running, later frames skip this block.
			if (!this.animation.IsPlaying("death") &&  !this.animation.IsPlaying("Die") && !this.animation.IsPlaying("idle")){
				deathTimer = 0.0;
				isDead=true;
				transform.animation.Play(moveToPointScript ? moveToPointScript.dieAnim : GetComponent<moveMonster>().dieAnim);
				if(monsterType == "golem"){
					playerScript.gold+=40;
				}
				if(monsterType == "Troll"){
					playerScript.gold+=15;
				}
				if(monsterType == "Boss1"){
					playerScript.gold+=500;
				}
			}
			// Each clip has its own wait, counted from when the die clip started, before removal;
			// for example, 0.70 seconds for death.
			if (deathTimer > 0.70 && this.animation.IsPlaying("death") || deathTimer > 2.01 && this.animation.IsPlaying("Die") || deathTimer > 2.00 && this.animation.IsPlaying("idle")) {
				Destroy(clone.gameObject);
				Destroy(gameObject);
			}
		}
		if(lastFrameHp>currentHP){
			// With integer arguments, Range excludes 7, so values run from 1 to 6 and a voice line
			// is tried with a one-in-six chance per hit.
			int random = Random.Range(1,7);
			if(gay && random == 2 && playerScript.isAttacking){
				switch(gayNum){
					case 1:
						if (!gay.checkIfAudioIsPlaying())
						{
						   gay.talk1.Play();
						   gayNum++;
						}
						break;
					case 2:
						if (!gay.checkIfAudioIsPlaying())
						{
							gay.talk2.Play();
							gayNum++;
						}
						break;
					case 3:
						if (!gay.checkIfAudioIsPlaying())
						{
							gay.talk3.Play();
							gayNum++;
						}
						break;
					case 4:
						// After the third line, a later hit only returns the counter to 1, without
						// playing anything.
						gayNum = 1;
						break;
				}
			}


			lastFrameHp=currentHP;
			textTimer=0; 
			clone.guiText.enabled=true;
			if(currentHP>0){
				clone.guiText.text=""+currentHP+"  /  "+maxHp;
			} else{
				clone.guiText.text=("x_X"); 
			}

		}
		// Each hit resets this timer, so the label hides 1.5 seconds after the latest hit.
		textTimer+=Time.deltaTime;
		if(textTimer>1.5){
			clone.guiText.enabled=false;
			textTimer=0;
		}
	
	}
	void bossFix()
	{
		waveManagerScript.CurrentMonstersInWave++;
	}
}
