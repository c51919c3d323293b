/*
 * Plays a shopkeeper's five voice clips in turn while the player is near. Start caches the player
 * and the first five AudioSources on this object, then schedules findPlayer once per second, which
 * starts the next clip only if none is still playing.
 */
using UnityEngine;

public class mageShop : MonoBehaviour {
	AudioSource[] audioArr;
	AudioSource talk1;
	AudioSource talk2;
	AudioSource talk3;
	AudioSource talk4;
	AudioSource talk5;
	GameObject head;
	bool dialogOpen;
	int counter;
    GameObject playerBody;
    healthAndManaGui healthAndManaGuiScript;
    float distanceToPlayer;
	// Use this for initialization
	void Start () {
        playerBody = GameObject.Find("PlayerBody").gameObject;
        healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
        // Runs findPlayer at once and then every second; the clips are chained by these ticks, not
        // by Update.
        InvokeRepeating("findPlayer", 0, 1);
        audioArr = GetComponents<AudioSource> ();
		dialogOpen = false;
		// Needs at least five AudioSource components on this object; with fewer, this indexing
		// throws.
		talk1 = audioArr [0];
		talk2 = audioArr [1];
		talk3 = audioArr [2];
		talk4 = audioArr [3];
		talk5 = audioArr [4];
	}
	
	// Update is called once per frame
	void Update () {

	}

    bool checkIfAudioIsPlaying()
    {
        bool audioIsPlaying = false;

        // True while any of the five clips plays, so a new clip never overlaps the current one.
        if (talk1.isPlaying || talk2.isPlaying || talk3.isPlaying || talk4.isPlaying || talk5.isPlaying)
            audioIsPlaying = true;

        return audioIsPlaying;
    }

    void findPlayer()
    {
        distanceToPlayer = Vector3.Distance(transform.position, playerBody.transform.position);

        // Farther than 10 units, counter is kept, so the sequence resumes where it stopped once
        // the player returns.
        if (distanceToPlayer <= 10)
        {
            switch (counter)
            {
                case 0:
                    if (!checkIfAudioIsPlaying())
                    {
                        talk1.Play();
                        counter++;
                    }
                    break;
                case 1:
                    if (!checkIfAudioIsPlaying())
                    {
                        talk2.Play();
                        counter++;
                    }
                    break;
                case 2:
                    if (!checkIfAudioIsPlaying())
                    {
                        talk3.Play();
                        counter++;
                    }
                    break;
                case 3:
                    if (!checkIfAudioIsPlaying())
                    {
                        talk4.Play();
                        counter++;
                    }
                    break;
                case 4:
                    if (!checkIfAudioIsPlaying())
                    {
                        talk5.Play();
                        counter++;
                    }
                    break;
                // After the fifth clip, counter goes back to 0 without playing anything, so the
                // loop restarts one tick later.
                case 5:
                    counter = 0;
                    break;
            }
        }
    } 
}
