/*
 * Runs a click-the-moving-book minigame. A repeating timer jumps the book to a random spot near
 * its start position, and each jump counts as a miss while started is set. Update shows the hit
 * count and reacts to clicks. A round ends in success, which grants potions and gold and retires
 * the book, or in failure, which costs HP. After a failure alreadyUsed stays false, so the book
 * can be tried again.
 */
using UnityEngine;

public class bookRiddle : MonoBehaviour {
	Vector3 initPos;
	float randX;
	float randY;
	int goodHit;
	int numCounter;
	public GameObject hitNumber;
	public int maxHit;
	public int goalHit;
	public bool shouldHideBook;
	public bool alreadyUsed;
	public bool started;
	public int hpCost;
	public GameObject sfx;
	public GameObject sfx2;
	healthAndManaGui healthAndManaGuiScript;
	// Use this for initialization
	void Start () {
		initPos = transform.position;
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		// The jump runs every 0.6 s, starting at once. Update cancels it once alreadyUsed is set.
		InvokeRepeating("generatePoint", 0, 0.6f);
		goodHit = 0;
		numCounter = 0;
		hitNumber.guiText.text = goodHit.ToString();
		shouldHideBook = false;
		alreadyUsed = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		hitNumber.guiText.text = goodHit.ToString();
		
		if(alreadyUsed == false){
			if(goodHit >= goalHit){
				success();
			}
			if(Input.GetMouseButtonDown(0)){
				if(guiTexture.HitTest(Input.mousePosition)){
					generatePoint();
					// The click's own generatePoint call adds one to numCounter and this line
					// takes it back, so only timer jumps count toward maxHit. With maxHit 3, three
					// jumps in a row without a click trigger failure.
					goodHit += 1;
					numCounter -= 1;
					hitNumber.guiText.text = goodHit.ToString();
					sfx2.audio.Play();
				}
			}
			if(numCounter >= maxHit){
				failure();
			}
		}
		if(alreadyUsed == true){
			CancelInvoke("generatePoint");
		}
	}
	
	void generatePoint(){
		if(started ==true){
			numCounter += 1;
		}
		// These offsets keep the book within ±0.15 of its start x and ±0.12 of its start y.
		randX = Random.Range(-0.15f, 0.15f);
		randY = Random.Range(-0.12f, 0.12f);
		Vector3 tempPos;
		tempPos.x = initPos.x + randX;
		tempPos.y = initPos.y + randY;
		tempPos.z = initPos.z;
		
		transform.position = tempPos;
	}
	
	void success(){
		goodHit = 0;
		numCounter = 0;
		alreadyUsed = true;
		shouldHideBook = true;
		started = false;
		healthAndManaGuiScript.manaPotions += 3;
		healthAndManaGuiScript.healthPotions += 3;
		healthAndManaGuiScript.gold += 200;
		sfx.audio.Play();
	}
	void failure(){
		goodHit = 0;
		numCounter = 0;
		shouldHideBook = true;
		started = false;
		healthAndManaGuiScript.curHP -= hpCost;
	}
}
