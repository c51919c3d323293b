/*
 * Play control for the title screen: it starts the music on load, and once its GUI texture is
 * touched or P is pressed it plays its own sound, fades the music out and loads mainScene.
 */
using UnityEngine;

public class playButton : MonoBehaviour
{ 
	private float timer;
	private bool play;
	public AudioSource music;
	private float volume, curVolume;

    public bool enable;
	
	// Use this for initialization
	void Start ()
	{
		timer = 0;
		play = false;
        music.Play();
		volume = music.volume;
        enable = true;
    }

	// Update is called once per frame
	void Update ()
	{
        if (enable)
        {
            foreach (Touch touch in Input.touches)
            {
                if (guiTexture.HitTest(touch.position))
                {
                    // Any touch phase except Ended counts, and the play flag stops the sound from
                    // restarting.
                    if (touch.phase != TouchPhase.Ended && !play)
                    {
                        play = true;
                        audio.Play();
                    }
                }
            }
            if (Input.GetKeyDown("p"))
            {
                play = true;
                audio.Play();
            }

            if (play)
            {
                timer += Time.deltaTime;

                // A linear fade over 2.5 s from the starting volume: with volume 0.8 at timer 1.0
                // it gives (1 - 0.4) * 0.8 = 0.48, and past 2.5 s the negative result is clamped
                // to 0.
                curVolume = (1 - timer / 2.5f) * volume;
                if (curVolume > 0)
                {
                    music.volume = curVolume;
                }
                else
                {
                    music.volume = 0;
                }
                // The scene loads half a second after the music falls silent.
                if (timer > 3.0f)
                {
                    Application.LoadLevel("mainScene");
                }
            }
        }
	}
}
