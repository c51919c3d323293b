/*
 * Moves a projectile toward its target and deals its damage on arrival. myInit must run before
 * Start, because Start destroys the arrow when no target is set and otherwise caches the target's
 * monsterStatus. The arrow removes itself whenever the target is gone.
 */
using UnityEngine;

public class attackArrow : MonoBehaviour {
	
	private Vector3 startPosition;
	private monsterStatus monsterScript;
	private int speed, damage;
	private GameObject target;
	private bool wasInvoked;
	
    public void myInit(GameObject target, Vector3 startPosition, int speed, int damage)
    {
        this.target = target;
        this.startPosition = startPosition;
        this.speed = speed;
        this.damage = damage;
        wasInvoked = true;
    }

	// Use this for initialization
	void Start () {
        if (!target)
        {
            Destroy(gameObject);
            return;
        }
        monsterScript = target.GetComponent<monsterStatus>();
        

	}
	
	// Update is called once per frame
	void Update () {
        if (!target)
        {
            Destroy(gameObject);
            return;
        }

        if (wasInvoked)
        {
            transform.LookAt(target.transform.position);

            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, (speed * Time.deltaTime));
            // MoveTowards lands exactly on the target once it is within one step; for example,
            // speed 20 at 0.05 s per frame covers 1 unit.
            if (transform.position == target.transform.position)
            {
                Destroy(gameObject);
                monsterScript.currentHP -= damage;
            }
        }
    }
}
