/*
 * Drives a falling rain arrow that a constant downward force pulls toward the ground. On its first
 * qualifying collision, the arrow is frozen and the boom effect spawns at the rainLocation
 * position. The Mega Button's boom sound plays, and every enemy-tagged object within 70 units of
 * the arrow loses 300 HP. Five seconds later, the effect and the arrow are destroyed.
 */
using System;
using UnityEngine;

public class arrowRainFall : MonoBehaviour
{
    public GameObject boom;
    private GameObject clone;
    private bool readyToDie;
    float timer;
    private GameObject boomPos;
    Vector3 pos;
    private GameObject[] taggedObjects;
    private monsterStatus status;
    private float distance;
    private megaButton megaScript;
    Vector3 prev;
    Vector3 curr;
    private bool arrowFallBounce;

    // Use this for initialization
    void Start()
    {
        constantForce.force = Vector3.down * 20;
        timer = 0;
        boomPos = GameObject.Find("rainLocation");
        // The effect position is read only once here, so later moves of rainLocation are not
        // followed, and the effect can appear away from where the arrow lands.
        pos = boomPos.transform.position;
        megaScript = GameObject.Find("Mega Button").GetComponent<megaButton>();
        prev = transform.position;
        curr = prev;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        prev = curr;
        curr = transform.position;
        // Any rise in height between frames counts as a bounce, after which a collision with any
        // object triggers the blast.
        if(prev.y < curr.y)
        {
            Debug.Log("boom now!");
            arrowFallBounce = true;
        }
        
        if (readyToDie && timer > 5)
        {
            // The timer was reset at impact, so this runs 5 seconds after the blast.
            Destroy(clone.gameObject);
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject.tag == "Terrain" || other.gameObject.name.StartsWith("floor") || other.gameObject.tag == "ioc" || arrowFallBounce)
        {
            rigidbody.isKinematic = true;
            arrowFallBounce = false;
            clone = Instantiate(boom, pos, transform.rotation) as GameObject;
            megaScript.boom.audio.Play();
            taggedObjects = GameObject.FindGameObjectsWithTag("enemy");
            foreach (var o in taggedObjects)
            {
                Vector3 point = o.transform.position;
                distance = Vector3.Distance(point, transform.position);

                if (distance < 70)
                {
                    status = o.GetComponent<monsterStatus>();
                    status.currentHP -= 300;
                }
            }

            readyToDie = true;
            timer = 0;
        }

    }
}
