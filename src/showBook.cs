using UnityEngine;

public class showBook : MonoBehaviour 
{
	public GameObject magicBook;
	public GameObject point1;
	public	GameObject hitNumber;
	public GameObject playerBody;
	bookRiddle brScript;
	float distanceToPlayer;
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () 
	{
		brScript = GameObject.Find("point1").GetComponent<bookRiddle>();
		// Proximity is checked every 0.5 s after a 2-second delay.
		InvokeRepeating("checkNearBook", 2.00f, 0.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (brScript.alreadyUsed == true)
		{
			
			CancelInvoke("checkNearBook");
		}
		
		if (brScript.shouldHideBook == true)
		{
			magicBook.guiTexture.enabled = false;
			point1.guiTexture.enabled = false;
			hitNumber.guiText.enabled = false;
			// Each frame shouldHideBook stays true adds another repeating check. One CancelInvoke
			// by name stops them all.
			InvokeRepeating("checkNearBook", 4.00f, 0.5f);
		}
	}
	
	void bookPressed()
	{
	
	//magic book show!
	brScript.shouldHideBook = false;
	brScript.started = true; //start the script
	magicBook.guiTexture.enabled = true;
	point1.guiTexture.enabled = true;
	hitNumber.guiText.enabled = true;	
	
	}
	
	// is the player nearr the magic book?
	void checkNearBook()
	{
		distanceToPlayer = Vector3.Distance(transform.position, playerBody.transform.position); //calculating distance from player

		// Within 4 units the book shows and polling stops.
		if( distanceToPlayer <= 4)
		{
			//is the word near you? show that shit!
			bookPressed();
			CancelInvoke("checkNearBook");			
		}
	}
	
}
