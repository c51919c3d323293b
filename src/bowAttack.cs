/*
 * Fires a bolt on the B key once the cooldown set by healthAndManaGui.bowSpeed has passed. The
 * arrow model is shown only while the bow is ready to fire again.
 */
using UnityEngine;

public class bowAttack : MonoBehaviour {
	
	public GameObject bolt;
	GameObject clone;
	public GameObject target;
	public GameObject self;
	public int manaCost;
	public GameObject arrow;
	private healthAndManaGui healthAndManaGuiScript; 

	/// <summary>
	/// The timer starts at 10 so the first shot needs no wait, as long as bowSpeed is below 10.
	/// </summary>
	private float timer = 10;

	// Use this for initialization
	void Start () {
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
	}
	
	// Update is called once per frame
	void Update () {
		timer = timer + Time.deltaTime;
		if(Input.GetKeyDown("b")){
			fire();
		}
		
		if(timer > 0 && timer < .05f){
			arrow.renderer.enabled = true;
		}else{
			arrow.renderer.enabled = false;
		}
		
		if(timer > healthAndManaGuiScript.bowSpeed ){  
			arrow.renderer.enabled = true;
		}

	}
	public void fire(){
		if(timer > healthAndManaGuiScript.bowSpeed){
		     timer = 0;	
			animation.Play(); 
			Vector3 pos = self.transform.position;
			Quaternion rot = self.transform.rotation;
			// Spawns the bolt 2.05 units above self and turns it toward target.
			pos.y = pos.y + 2.05f;
			clone = Instantiate(bolt, pos, rot) as GameObject;
			clone.transform.LookAt(target.transform.position);
		}
	}
}
