/*
 * Cycles the player's weapon from sword to bow to wand and back to sword, when a touch begins over
 * this object's GUI texture or when Q is pressed. The choice is stored in eWeaponSelected of the
 * healthAndManaGui found on playerDummy in Start. Start also shows only the sword model.
 */
using UnityEngine;

public class switchWeapon : MonoBehaviour {

	//weapons for player
	public GameObject sword;
	public GameObject wand;
	public GameObject bow;
	public GameObject wandEffect;
	public GameObject arrow;
	private healthAndManaGui healthAndManaGuiScript;

	// Use this for initialization
	void Start () {
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		sword.renderer.enabled = true;
		bow.renderer.enabled = false;
		wand.renderer.enabled = false;
		wandEffect.SetActive(false);
		arrow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		foreach (Touch touch in Input.touches)
		{
			if (guiTexture.HitTest(touch.position))
			{
				// Only the Began phase switches, so a held touch changes the weapon once.
				if(touch.phase == TouchPhase.Began)
				{
					switchNow();
				}
			}
		}
		if(Input.GetKeyDown("q"))
		{
			switchNow();
		}
	}

	/// <summary>
	/// Each branch writes the next weapon, then hides the old model and shows the new one; any
	/// other stored value changes nothing.
	/// </summary>
	void switchNow()
	{
		//switch weapons
		if(healthAndManaGuiScript.eWeaponSelected == attackButtonScript.WeaponSelected.SWORD)
		{
			healthAndManaGuiScript.eWeaponSelected = attackButtonScript.WeaponSelected.BOW;
			sword.renderer.enabled = false;
			arrow.SetActive(true);
			bow.renderer.enabled = true;
		}
		else if(healthAndManaGuiScript.eWeaponSelected == attackButtonScript.WeaponSelected.BOW)
		{
			healthAndManaGuiScript.eWeaponSelected = attackButtonScript.WeaponSelected.WAND;
			bow.renderer.enabled = false;
			arrow.SetActive(false);
			wand.renderer.enabled = true;
			wandEffect.SetActive(true);
		}
		else if(healthAndManaGuiScript.eWeaponSelected == attackButtonScript.WeaponSelected.WAND)
		{
			healthAndManaGuiScript.eWeaponSelected = attackButtonScript.WeaponSelected.SWORD;
			wand.renderer.enabled = false;
			wandEffect.SetActive(false);
			sword.renderer.enabled = true;
		}
	}
}
