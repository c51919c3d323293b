/*
 * Casts a fireball when F is pressed or fire() is called from elsewhere, spawning the prefab 2.05
 * units above self and turning it to face target.
 */
using UnityEngine;

public class shotFireball : MonoBehaviour {
	
	public GameObject fireball;
	private GameObject clone;
	public GameObject target;
	public GameObject self;
    public int manaCost;
	private healthAndManaGui healthAndManaGuiScript;
	// Use this for initialization
	void Start () 
	{
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown("f"))
			{
			fire();	
			}
	}
	
	public void fire ()
{
        // With too little mana nothing happens, not even the animation.
        if (healthAndManaGuiScript.curMana >= manaCost)
        {
            healthAndManaGuiScript.curMana -= manaCost;
            this.animation.Play();

            Vector3 spawnPos = self.transform.position;
            Quaternion spawnRotation = self.transform.rotation;
            spawnPos.y += 2.05f;
            clone = Instantiate(fireball, spawnPos, spawnRotation) as GameObject;
            clone.transform.LookAt(target.transform.position);
	}
}
}
