/*
 * Each frame, this script copies the weapon choice from the healthAndManaGui component. When a
 * touch begins over this GUI texture or "e" is pressed, it starts a sword combo, fires the wand or
 * fires the bow. It also keeps isAttacking the same on itself and on healthAndManaGui, and the
 * flag is true only during a short window after a sword swing.
 */
using UnityEngine;

public class attackButtonScript : MonoBehaviour
{
	public Texture2D button;

	public AudioSource sfx1;
	public AudioSource sfx2;
	public AudioSource sfx3;

	public GameObject sword;

	private healthAndManaGui healthAndManaGuiScript;

	public bool isAttacking;

	public WeaponSelected eWeaponSelected;

	private bowAttack bowAttackScript;
	private shotFireball shotFireballScript;
	private float count_T;
	private float combo_timer;
	private int attackNum;
	public enum WeaponSelected
	{
		SWORD,
		WAND,
		BOW
	}

	private void Start()
	{
		Input.gyro.enabled = true;
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		shotFireballScript = GameObject.Find("wand").GetComponent<shotFireball>();
		bowAttackScript = GameObject.Find("Bow").GetComponent<bowAttack>();

		guiTexture.texture = button;
	}

	private void attack()
	{
		// combo_timer is zeroed only when a combo resets, so once more than 6 seconds have passed
		// since the last reset, the next swing starts again from sword2.
		if (combo_timer > 6)
		{
				combo_timer= 0;	
				attackNum=0;
			
		}
		// Swings need more than 1.1 seconds between them, because count_T is zeroed on each swing;
		// a press inside that gap does nothing.
		if (count_T > 1.1)
		{
			if (attackNum == 0)
			{
				sword.animation.Play("sword2");
				sfx3.PlayDelayed(.4f);
				attackNum++;
			}
			else if (attackNum == 1)
			{
				sword.animation.Play("sword3");
				sfx2.PlayDelayed(.4f);
				attackNum++;
			}
			else
			{
				sword.animation.Play("sword4");
				sfx1.PlayDelayed(.5f);
				attackNum++;
			}

			count_T = 0;

		}

		// After the third swing, attackNum reaches 3 and the combo wraps back to sword2.
		if (attackNum > 2)
		{
			combo_timer= 0;	
			attackNum=0;
		}

	}
	
	private void Update()
	{
		eWeaponSelected = healthAndManaGuiScript.eWeaponSelected;

		count_T += Time.deltaTime;

		combo_timer += Time.deltaTime;

		// The hit window runs from 0.25 s to 0.85 s after the last swing (count_T starts at 0),
		// and only while the sword animation is still playing.
		if (sword.animation.isPlaying && count_T > .25 && count_T < .85)
		{
			isAttacking = true;
			healthAndManaGuiScript.isAttacking = true;
		}
		else
		{
			isAttacking = false;
			healthAndManaGuiScript.isAttacking = false;
		}
			
		foreach (Touch touch in Input.touches)
		{
			// Only the Began phase counts, so holding a touch does not repeat the attack.
			if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
				if(eWeaponSelected == WeaponSelected.SWORD) {
					attack ();
				}
				if(eWeaponSelected == WeaponSelected.WAND) {
					shotFireballScript.fire ();
				}
				if (eWeaponSelected == WeaponSelected.BOW) {
					bowAttackScript.fire ();
				}
			}
		}
		if(Input.GetKeyDown("e"))
		{
			if(eWeaponSelected == WeaponSelected.SWORD) {
				attack ();
			}
			if(eWeaponSelected == WeaponSelected.WAND) {
				shotFireballScript.fire ();
			}
			if (eWeaponSelected == WeaponSelected.BOW) {
				bowAttackScript.fire ();
			}

		}

	}
}
