using UnityEngine;

public class runeSong : MonoBehaviour 
{
	public int step = 0;
	public AudioClip NoteSong;
    private float delaySong;
    bool finished = false;
	private healthAndManaGui healthAndManaGuiScript;
    GameObject EternalLight;
	// Use this for initialization
	void Start ()
	{
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
        EternalLight = GameObject.Find("Eternal Light1");
        EternalLight.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
        if (finished)
        {
		    return;
        }
        delaySong += Time.deltaTime;
        // step is public. At 7 the song plays and the light turns on, then step jumps to 100 so
        // this runs once.
        if (step == 7)
        {
            delaySong = 0;
            AudioSource.PlayClipAtPoint(NoteSong, transform.position);
            EternalLight.SetActive(true);

            // song finished!, for a brief moment we will wait for telling player reward
            step = 100;
        }

        if (step == 100)
        {
            // after 15 secondes we give the prize and finish
            if (delaySong > 15)
            {
                // delaySong was reset at step 7, so the prize comes 15 s after the song. finished
                // stops any repeat.
                GivePrize();
                finished = true;
                EternalLight.SetActive(false);
            }
            
        }
			
	}


	void GivePrize()
	{
		healthAndManaGuiScript.gold += 500;
		healthAndManaGuiScript.manaPotions += 3;
		healthAndManaGuiScript.healthPotions += 3;
	}
}
