/*
 * A projectile moves toward its target at speed units per second, and when it reaches the target's
 * position it subtracts damage from the target's monsterStatus and destroys itself. It moves only
 * after myInit has been called, and it destroys itself if the target is missing.
 */
using UnityEngine;

public class attackMagic : MonoBehaviour
{
	private Vector3 startPosition;

	private monsterStatus monsterScript;
	private int speed;
	private int damage;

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

	private void Start()
	{
		if (!target)
		{
			Destroy (this.gameObject);
			return;
		}

		monsterScript = target.GetComponent<monsterStatus>();
	}

	private void Update()
	{
		if (!target)
		{
			Destroy (this.gameObject);
			return;
		}

		if (wasInvoked)
		{
			transform.LookAt(target.transform.position);

			transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);

			// MoveTowards places the projectile exactly on the target once the target is within
			// one frame's step, so this equality check is met.
			if (transform.position == target.transform.position)
			{
				Destroy(this.gameObject);
				monsterScript.currentHP -= damage;
			}



		}
	}
}
