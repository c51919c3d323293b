using UnityEngine;

public class selectTower_old : MonoBehaviour {

	public AudioSource sfx1;
	// Use this for initialization
	void Start () {
		sfx1 = GameObject.Find("Ding").audio;
	}
	
	// Update is called once per frame
	void Update () {
		TapSelect();
	}
	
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
	
	// Function to Test Raycast
	public void Selected()
	{ 
	print("44444");
	sfx1.Play();
	}
}
