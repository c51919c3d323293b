/*
 * Every half second, checks the distance to the player's body. Once the player is within 6 units,
 * it plays the pickup sound and adds this chest's gold, health-potion and mana-potion bonuses to
 * the shared healthAndManaGui totals. It then spawns the boom effect at the chest and destroys the
 * chest.
 */
using UnityEngine;

public class Chest : MonoBehaviour {

    private healthAndManaGui healthAndManaGuiScript;
    private GameObject sfx2;
    public GameObject boom;
    private GameObject clone;
    public int goldBonus;
    public int hpBonus;
    public int manaBonus;
    private GameObject playerBody;
    float distanceToPlayer;
    
	// Use this for initialization
	void Start () {
        playerBody = GameObject.Find("PlayerBody").gameObject;
        healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
        sfx2 = GameObject.Find("winBookSound"); 
        // The first check runs at once, and later checks run every 0.5 seconds rather than every
        // frame.
        InvokeRepeating("findPlayer", 0, 0.5f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void findPlayer()
    {
        distanceToPlayer = Vector3.Distance(transform.position, playerBody.transform.position);
        if (distanceToPlayer <= 6)
        {
            sfx2.audio.Play();
            healthAndManaGuiScript.gold += goldBonus;
            healthAndManaGuiScript.healthPotions += hpBonus;
            healthAndManaGuiScript.manaPotions += manaBonus;
            clone = Instantiate(boom, gameObject.transform.position, transform.rotation) as GameObject;
            // Destroying the chest also cancels the repeating invoke, so the bonuses are added
            // only once.
            Destroy(gameObject);
        }
    }
}
