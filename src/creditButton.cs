/*
 * Toggles between the menu and the credits. Entering swaps the menu texture for creditTexture and
 * disables the play button; leaving restores both. timer runs while the credits are shown and
 * timer2 while they are not. A touch must wait 1 s on the menu to open the credits and 0.5 s in
 * the credits to close them.
 */
using UnityEngine;

public class creditButton : MonoBehaviour {
	playButton playButton; 
	public GUITexture menu; 
	public Texture creditTexture;
	public Texture menuTexture;
	bool inCredit;
	float timer;
	float timer2;
	bool startTimer = false;
	bool startTimer2 = true; 
	
	// Use this for initialization
	void Start () {
		playButton = GameObject.Find("PlayButton").GetComponent<playButton>();
		
	
	}
	// Update is called once per frame
	void Update () {
		if(startTimer == true){
			timer += Time.deltaTime;
			
		}
		if(startTimer2 == true){
				timer2 += Time.deltaTime;
		}
		foreach(Touch touch in Input.touches){
			if(touch.phase != TouchPhase.Ended){
				// Any unfinished touch anywhere on screen closes the credits, not just a touch on
				// this button.
				if(timer > .5 && inCredit == true){
					playButton.enable = true; 
					menu.texture = menuTexture;
					inCredit = false;
					timer = 0;
					startTimer = false;	
					startTimer2 = true;
					return;
				}
				
				if(guiTexture.HitTest(touch.position)){
					if(touch.phase != TouchPhase.Ended){
						if(inCredit == false && timer2 > 1 ){
							timer2 = 0; 
							startTimer2 = false;
							inCredit = true;
							startTimer = true;
							playButton.enable = false; 
							menu.texture = creditTexture;
						}
					}	
				}
			}
		}
		
		if(Input.GetKeyDown("c")){
			if(inCredit == true && timer > .5){
				playButton.enable = true;
				menu.texture = menuTexture;
				inCredit = false;
				timer = 0;
				startTimer = false;
				startTimer2 = true;
				// Returning here keeps the same c press that closed the credits from reopening
				// them in the code below.
				return;
			}
			if(inCredit == false){
				inCredit = true; 
				startTimer = true; 
				playButton.enable = false; 
				menu.texture = creditTexture;
			}
		}
		return;
	}
	
}
