/*
 * Moves a projectile forward at speed units per second and removes it after 30 s. On any collision
 * it damages every enemy-tagged object within 3 units, spawns boom and removes itself.
 */
using UnityEngine;

public class fireball : MonoBehaviour
{
	GameObject[] taggedObjects;
	float distance;
	monsterStatus status;
	public float speed;
	GameObject clone;
	public GameObject boom;
	float timer;
	healthAndManaGui healthAndManaGuiScript;
	public AudioClip clip1;
	public AudioClip clip2;
    // Use this for initialization
    void Start ()
    {
		AudioSource.PlayClipAtPoint(clip1, transform.position);
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
    }
    // Update is called once per frame
    void Update ()
    {
		timer = timer + Time.deltaTime;
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
		if(timer >= 30){
			Destroy(gameObject);	
		}

    }
	void OnCollisionEnter(Collision collision){
		checkHit();
		clone = Instantiate(boom, collision.contacts[0].point, transform.rotation) as GameObject;
		// The explosion sound plays at the first contact point at volume 0.3.
		AudioSource.PlayClipAtPoint(clip2, collision.contacts[0].point, .3f);
		Destroy(gameObject);
	}

	void checkHit(){
		taggedObjects = GameObject.FindGameObjectsWithTag("enemy");
		foreach (GameObject obj in taggedObjects) {
			Vector3 otherPos = obj.transform.position;
			distance = Vector3.Distance(otherPos,transform.position);
			if(distance < 3){
				status = obj.GetComponent<monsterStatus>();
				// fireballDamage is truncated to an int, so 12.7 deals 12. This runs for every
				// enemy in range, not only the one that was struck.
				status.currentHP -=(int)healthAndManaGuiScript.fireballDamage;
			}
		}
	}
}
