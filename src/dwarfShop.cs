/*
 * Plays a six-part spoken sequence when the player is close. findPlayer runs once a second. When
 * the player is within 10 units, it starts the next of six AudioSource clips on this object, along
 * with the head animation, but only when none of them is still playing; it then advances counter.
 * After the sixth clip, the next tick resets counter to 0, so a player who stays nearby hears the
 * sequence again.
 */
using UnityEngine;

public class dwarfShop : MonoBehaviour {
	private AudioSource[] audioArr;
	private AudioSource talk1;
	private AudioSource talk2;
	private AudioSource talk3;
	private AudioSource talk4;
	private AudioSource talk5;
	private AudioSource talk6;
	private GameObject head;
	bool dialogOpen;
	private int counter;
	private	healthAndManaGui healthAndManaGuiScript;
	private GameObject playerBody;
	private float distanceToPlayer;
	// Use this for initialization
	void Start () {
		playerBody = GameObject.Find("PlayerBody").gameObject;	
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		InvokeRepeating("findPlayer", 0,1);
		head = GameObject.Find("CATHead");
		audioArr = GetComponents<AudioSource>();
		dialogOpen = false;
		// This object needs at least six AudioSource components; talk1 to talk6 follow the order
		// that GetComponents returns.
		talk1 = audioArr[0];
		talk2 = audioArr[1];
		talk3 = audioArr[2];
		talk4 = audioArr[3];
		talk5 = audioArr[4];
		talk6 = audioArr[5];
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	bool checkIfAudioIsPlaying(){
		bool playing = false;
		if(talk1.isPlaying || talk2.isPlaying || talk3.isPlaying || talk4.isPlaying || talk5.isPlaying || talk6.isPlaying){
			playing =true;
		}
		return playing;
	}
	
		void findPlayer(){
		distanceToPlayer = Vector3.Distance(transform.position, playerBody.transform.position);
		if(distanceToPlayer <= 10){
			switch(counter){
			case 0:
				// Every in-range tick first stops the "talk" clip. Play() then starts the head's
				// default animation together with the new clip.
				head.animation.Stop("talk");
				if(!checkIfAudioIsPlaying()){
					talk1.Play();
					head.animation.Play();
					counter ++;
				}
				break;
			case 1:
				head.animation.Stop("talk");
				if(!checkIfAudioIsPlaying()){
					talk2.Play();
					head.animation.Play();

					counter ++;
				}
				break;
			case 2:
				head.animation.Stop("talk");
				if(!checkIfAudioIsPlaying()){
					talk3.Play();
					head.animation.Play();

					counter ++;
				}
				break;
			case 3:
				head.animation.Stop("talk");
				if(!checkIfAudioIsPlaying()){
					talk4.Play();
					head.animation.Play();
					counter ++;
				}
				break;
			case 4:
				head.animation.Stop("talk");
				if(!checkIfAudioIsPlaying()){
					talk5.Play();
					head.animation.Play();
					counter ++;
				}
				break;
			case 5:
				head.animation.Stop("talk");
				if(!checkIfAudioIsPlaying()){
					talk6.Play();
					head.animation.Play();
					counter ++;
				}
				break;
			case 6:
				// Case 6 plays nothing and only rewinds counter, so one silent tick separates the
				// repeats.
				counter = 0;
				head.animation.Stop("talk");
				break;
			}
		}
	}
}
