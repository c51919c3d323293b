/*
 * Gathers the first four AudioSource components on this object into talk1 to talk4, replacing
 * whatever was assigned in the Inspector. checkIfAudioIsPlaying reports whether any of them is
 * playing.
 */
using UnityEngine;

public class gayScript : MonoBehaviour {
	private AudioSource[] audioArr;
	public AudioSource talk1;
	public AudioSource talk2;
	public AudioSource talk3;
	public AudioSource talk4;
	private	healthAndManaGui healthAndManaGuiScript;
	private GameObject playerBody;
	private float distanceToPlayer;
	// Use this for initialization
	void Start () {
		playerBody = GameObject.Find("PlayerBody").gameObject;	
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		// Indexing throws if this object has fewer than four AudioSource components.
		audioArr = GetComponents<AudioSource>();
		talk1 = audioArr[0];
		talk2 = audioArr[1];
		talk3 = audioArr[2];
		talk4 = audioArr[3];

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool checkIfAudioIsPlaying(){
		bool playing = false;
		if(talk1.isPlaying || talk2.isPlaying || talk3.isPlaying || talk4.isPlaying ){
			playing =true;
		}
		return playing;
	}

}
