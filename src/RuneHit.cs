/*
 * Makes each runestone a note in a seven-note sequence, tracked by the shared step counter in
 * Runestone1's runeSong component. Every counted collision plays NoteSound at the stone. The hit
 * then advances step by one if this stone is the next expected one, or resets step to 0 otherwise.
 * The full sequence is Runestone1, Runestone1, Runestone2, Runestone2, Runestone3, Runestone3,
 * Runestone2, which brings step to 7. A step of 100 makes every stone ignore hits.
 */
using UnityEngine;

public class RuneHit : MonoBehaviour {
	
	public AudioClip NoteSound;
	
	private attackButtonScript script;
    private GameObject attackButton;
    /// <summary>
    /// Counted per stone: each stone ignores its own first collision, so only its second and later
    /// hits play a note and affect step.
    /// </summary>
    private int count = 0;
    private runeSong runeSongScript;
    
	// Use this for initialization
	void Start () {
        attackButton = GameObject.Find("attackButton");
        script = attackButton.GetComponent<attackButtonScript>();
        runeSongScript = GameObject.Find("Runestone1").GetComponent<runeSong>();
	}
	
	// Update is called once per frame
	void Update () {
        if (runeSongScript.step == 100)
        {
            return;
        }
	}

    void OnCollisionEnter(Collision collision)
    {
        // This check comes before count is incremented, so hits arriving after step reaches 100
        // are not counted either.
        if (runeSongScript.step == 100)
        {
            return;
        }
        count++;
        if (count > 1)
        {
            AudioSource.PlayClipAtPoint(NoteSound, transform.position);
            // A stone whose name is not one of the three plays its note but leaves step unchanged.
            // The same holds when step is 7 or more, because no case handles those values.
            switch (runeSongScript.step)
            {
                case 0:
                    if (this.name == "Runestone1")
                    {
                        // A correct first note moves step to 1, while either of the other two
                        // stones keeps it at 0.
                        runeSongScript.step = 1;
                    }
                    else if (this.name == "Runestone2")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 0;
                    }
                    break;
                case 1:
                    if (this.name == "Runestone1")
                    {
                        runeSongScript.step = 2;
                    }
                    else if (this.name == "Runestone2")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 0;
                    }
                    break;
                case 2:
                    if (this.name == "Runestone1")
                    {
                        // A wrong stone sends step back to 0 rather than 1, even when it is
                        // Runestone1, so a new attempt needs another hit before it begins.
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone2")
                    {
                        runeSongScript.step = 3;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 0;
                    }
                    break;
                case 3:
                    if (this.name == "Runestone1")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone2")
                    {
                        runeSongScript.step = 4;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 0;
                    }
                    break;
                case 4:
                    if (this.name == "Runestone1")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone2")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 5;
                    }
                    break;
                case 5:
                    if (this.name == "Runestone1")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone2")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 6;
                    }
                    break;
                case 6:
                    if (this.name == "Runestone1")
                    {
                        runeSongScript.step = 0;
                    }
                    else if (this.name == "Runestone2")
                    {
                        // Reaching 7 completes the sequence. Later hits only play notes until
                        // something outside this class changes step.
                        runeSongScript.step = 7;
                    }
                    else if (this.name == "Runestone3")
                    {
                        runeSongScript.step = 0;
                    }
                    break;
            }
        }
    }
}
