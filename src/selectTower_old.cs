using UnityEngine;

public class selectTower_old : MonoBehaviour {

	public AudioSource sfx1;
	// Use this for initialization
	//**START**
	void Start () {
		sfx1 = GameObject.Find("Ding").audio;
	}
	//**END**
	
	// Update is called once per frame
	//**START**
	void Update () {
		TapSelect();
	}
	//**END**
	
	//**START**
	void TapSelect()
	{
	 foreach(Touch myTouch in Input.touches){
	    // Only touches in the Began phase cast a ray, so a held finger selects once.
	    if(myTouch.phase == TouchPhase.Began){
	 
	      Ray ray = Camera.main.ScreenPointToRay(myTouch.position);
	      RaycastHit hit;
	 
	      if(Physics.Raycast(ray, out hit)){
	         // With the default option, Unity logs an error if the hit object has no Selected
	         // receiver.
	         hit.transform.SendMessage("Selected");
	      }
	 
	    }
	  }
	}
	//**END**
	
	// Function to Test Raycast
	//**START**
	public void Selected()
	{ 
	print("44444");
	sfx1.Play();
	}
	//**END**
}
