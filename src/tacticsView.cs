using UnityEngine;

/// <summary>
/// Tactics mode picks grid tiles by touch or mouse, shows buy or upgrade buttons, spends gold on
/// towers and restores the tile's look on cancel or exit.
/// </summary>
public class tacticsView : MonoBehaviour {

	//tower buttons and their scripts
	private GameObject[] tacticsButtons;
	private GameObject[] upgradeButtons;
	private GameObject[] upgradeText;

	private SwitchToTactics tacticsButtonScript;
	private cancelClick cancelClickScript;
	private cancelClick cancelClickScriptUpgrade;
	private arrowButtonTowerClick arrowButtonScript;
	private magicButtonTowerClick magicButtonScript;
	private orcButtonTowerClick orcButtonScript;

	//prices
	private GameObject orcPrice;
	private GameObject arrowPrice;
	private GameObject magicPrice;

	//towers
	public GameObject arrowTower;
	public GameObject magicTower;
	public GameObject orcTower;
	
	//buy tower buttons
	private GameObject orcButton;
	private GameObject magicButton;
	private GameObject arrowButton;
	private GameObject gridClicked;
	private Ray ray;
	private zoomPan zoomPanScript;

	//raycast hit information
	private RaycastHit hit;
	//used for colorchanges
	private Color origColor;
	private GameObject[] taggedObjects;
	private bool wasPressed;
	private Vector3 origScale;
	//upgrade stars
	private GameObject starD1;
	private GameObject starD2;
	private GameObject starD3;
	private GameObject starR1;
	private GameObject starR2;
	private GameObject starR3;
	private GameObject starS1;
	private GameObject starS2;
	private GameObject starS3;
	//upgrade prices
	private GameObject damagePriceText;
	private GameObject rangePriceText;
	private GameObject speedPriceText;
	public Texture favOnTexture;
	public Texture favOffTexture;

	//access to upgrade text
	private healthAndManaGui healthAndManaGuiScript;

	//position of tower in grid
	private Vector3 positionClicked;
	//rotation of tower
	private Quaternion rotationClicked;

	private Color normalColorOfButtons;
	private bool alreadySetTofalse;

	// Use this for initialization
	void Start () 
	{
		// These arrays are filled once at Start, so buttons tagged later are never shown or hidden
		// here.
		tacticsButtons = GameObject.FindGameObjectsWithTag("tactic2");
		upgradeButtons = GameObject.FindGameObjectsWithTag("upgradeTower");
		upgradeText = GameObject.FindGameObjectsWithTag("upgradeText");
		
		tacticsButtonScript = GameObject.Find("tactic Button").GetComponent<SwitchToTactics>();
		cancelClickScript = GameObject.Find("cancelTowerButton").GetComponent<cancelClick>();
		cancelClickScriptUpgrade = GameObject.Find("cancelUpgrade").GetComponent<cancelClick>();
		arrowButtonScript = GameObject.Find("arrowTowerButton").GetComponent<arrowButtonTowerClick>();
		healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
		magicButtonScript = GameObject.Find("magicTowerButton").GetComponent<magicButtonTowerClick>();
		orcButtonScript = GameObject.Find("orcTowerButton").GetComponent<orcButtonTowerClick>();
		zoomPanScript = GameObject.Find("Tactic camera").GetComponent<zoomPan>();

		//get all stars for upgrading
		starD1 = GameObject.Find("starDamage1");
		starD2 = GameObject.Find("starDamage2");
		starD3 = GameObject.Find("starDamage3");
		starR1 = GameObject.Find("starRange1");
		starR2 = GameObject.Find("starRange2");
		starR3 = GameObject.Find("starRange3");
		starS1 = GameObject.Find("starSpeed1");
		starS2 = GameObject.Find("starSpeed2");
		starS3 = GameObject.Find("starSpeed3");

		damagePriceText = GameObject.Find("damageText");
		rangePriceText = GameObject.Find("rangeText");
		speedPriceText = GameObject.Find("speedText");

		orcButton = GameObject.Find("orcTowerButton");
		magicButton = GameObject.Find("magicTowerButton");
		arrowButton = GameObject.Find("arrowTowerButton");
		// The orc button's starting color is used as the normal color for all three buy buttons.
		normalColorOfButtons = orcButton.guiTexture.color;

		//find prices for towers
		orcPrice = GameObject.Find("orcPrice");
		arrowPrice = GameObject.Find("arrowPrice");
		magicPrice = GameObject.Find("magicPrice");

		// The buttons start hidden only when the game is not already in tactics.
		if(tacticsButtonScript.inTactics == false)
		{
			foreach(GameObject curButton in tacticsButtons) 
			{
				curButton.guiTexture.enabled = false;
			}
			foreach(GameObject curButton in upgradeButtons) 
			{
				curButton.guiTexture.enabled = false;
			}
			foreach(GameObject curText in upgradeText) 
			{
				curText.guiText.enabled = false;
			}
			orcPrice.guiText.enabled = false;
			arrowPrice.guiText.enabled = false;
			magicPrice.guiText.enabled = false;
		}

		// The affordability tint is refreshed every 0.5 s rather than every frame.
		InvokeRepeating("handleColorOfBuyingButtons",0,0.5f);
	}
	
	// Update is called once per frame
	void Update () {

		//only show cursor if you are using tactics / building towers
		if(tacticsButtonScript.inTactics == true)
		{
			Screen.showCursor = true;
		}
		else
		{
			Screen.showCursor = false;
		}

		//if tactics button or the upgrade cancel button has been pressed
		//hide all the buttons
		if(tacticsButtonScript.inTactics == false || cancelClickScript.wasCanceled	== true || cancelClickScriptUpgrade.wasCanceled == true)
		{
			//hide buttons if they where set to active but have been canceled
			if(alreadySetTofalse == false)
			{
				//hide all of the buttons
				foreach(GameObject curButton in tacticsButtons) 
				{
					curButton.guiTexture.enabled = false;
				}
				//hide all of the upgrade buttons
				foreach(GameObject curButton in upgradeButtons) 
				{
					curButton.guiTexture.enabled = false;
				}
				//hide all of the upgrade text
				foreach(GameObject curText in upgradeText) 
				{
					curText.guiText.enabled = false;
				}

				//if tower clicked and tactics mode exit
				//fix the tower that was clicked
				if(wasPressed == true)
				{
					// Every towerGrid tile gets the one saved color and scale, so all tiles are
					// assumed to share the look of the last tile picked.
					taggedObjects = GameObject.FindGameObjectsWithTag("towerGrid");
					foreach(GameObject curTower in taggedObjects) 
					{
						curTower.renderer.material.color = origColor;
						curTower.transform.localScale = origScale;
					}
					wasPressed = false;
				}

				orcPrice.guiText.enabled = false;
				arrowPrice.guiText.enabled = false;
				magicPrice.guiText.enabled = false;

				// This flag makes the hiding run once per menu opening rather than every frame;
				// showBuyTowerButtons and showUpgradeTower clear it again.
				alreadySetTofalse = true;
				// The cancel flags are consumed here; a purchase sets them true so the next frame
				// runs this hide.
				cancelClickScript.wasCanceled = false;
				cancelClickScriptUpgrade.wasCanceled = false;
			}
		}

		//arrow tower has been selected
		if(arrowButtonScript.wasCanceled == true)
		{
			// wasCanceled on the buy script acts as the buy-pressed flag. The price is parsed from
			// the displayed label, so non-numeric text throws. If gold is short, the flag stays
			// set and the buy is retried each frame until gold suffices.
			int priceArrowTower = int.Parse(arrowPrice.guiText.text);
			if(priceArrowTower <= healthAndManaGuiScript.gold)
			{
				// gridClicked has to be set by an earlier tile pick in showBuyTowerButtons.
				if(gridClicked.GetComponent<selectTower>().towerExists == false)
				{
					healthAndManaGuiScript.gold -= priceArrowTower;
					//reset button scripts
					arrowButtonScript.wasCanceled = false;
					// Setting both cancel flags makes the next Update hide the menus and restore
					// the tile.
					cancelClickScript.wasCanceled = true;
					cancelClickScriptUpgrade.wasCanceled = true;
					GameObject tower = Instantiate(arrowTower,positionClicked,rotationClicked) as GameObject;

					//tell grid that tower exists on here
					gridClicked.GetComponent<selectTower>().towerExists = true;
					gridClicked.GetComponent<selectTower>().selectedTower = tower;
				}
				else
				{
					//reset button scripts
					arrowButtonScript.wasCanceled = false;
				}
			}
		}

		//magic tower has been selected
		if(magicButtonScript.wasCanceled == true)
		{
			int priceMagicTower = int.Parse(magicPrice.guiText.text);
			if(priceMagicTower <= healthAndManaGuiScript.gold)
			{
				if(gridClicked.GetComponent<selectTower>().towerExists == false)
				{
					healthAndManaGuiScript.gold -= priceMagicTower;
					//reset button scripts
					magicButtonScript.wasCanceled = false;
					cancelClickScript.wasCanceled = true;
					cancelClickScriptUpgrade.wasCanceled = true;
					// The magic tower is raised 6.6 units above the tile. This changes
					// positionClicked itself, not a copy.
					positionClicked.y += 6.6f;
					GameObject tower = Instantiate(magicTower,positionClicked,rotationClicked) as GameObject;
					//tell grid that tower exists on here
					gridClicked.GetComponent<selectTower>().towerExists = true;
					gridClicked.GetComponent<selectTower>().selectedTower = tower;
				}
				else
				{
					//reset button scripts
					magicButtonScript.wasCanceled = false;
				}
			}
		}

		//orc tower has been selected
		if(orcButtonScript.wasCanceled == true)
		{
			int priceOrcTower = int.Parse(orcPrice.guiText.text);
			if(priceOrcTower <= healthAndManaGuiScript.gold)
			{
				if(gridClicked.GetComponent<selectTower>().towerExists == false)
				{
					healthAndManaGuiScript.gold -= priceOrcTower;
					//reset button scripts
					orcButtonScript.wasCanceled = false;
					cancelClickScript.wasCanceled = true;
					cancelClickScriptUpgrade.wasCanceled = true;
					GameObject tower = Instantiate(orcTower,positionClicked,rotationClicked) as GameObject;
					// The orc tower is turned 180 degrees about Y relative to the tile.
					tower.transform.Rotate(new Vector3(0,1,0), 180);
					//tell grid that tower exists on here
					gridClicked.GetComponent<selectTower>().towerExists = true;
					gridClicked.GetComponent<selectTower>().selectedTower = tower;
				}
				else
				{
					//reset button scripts
					orcButtonScript.wasCanceled = false;
				}
			}
		}

		//check for hits on map
		checkHit();
	}


	//Changes the colors of the tower buttons depending on how much gold is in the scene
	private void handleColorOfBuyingButtons()
	{
		if(tacticsButtonScript.inTactics == true)
		{
			if(healthAndManaGuiScript.gold < int.Parse(orcPrice.guiText.text))
			{
				// Tints the button red while gold is below the tower's price.
				orcButton.guiTexture.color = new Color(1,0,0);
			}
			else
			{
				orcButton.guiTexture.color = normalColorOfButtons;
			}
			if(healthAndManaGuiScript.gold < int.Parse(magicPrice.guiText.text))
			{
				magicButton.guiTexture.color = new Color(1,0,0);
			}
			else
			{
				magicButton.guiTexture.color = normalColorOfButtons;
			}
			if(healthAndManaGuiScript.gold < int.Parse(arrowPrice.guiText.text))
			{
				arrowButton.guiTexture.color = new Color(1,0,0);
			}
			else
			{
				arrowButton.guiTexture.color = normalColorOfButtons;
			}
		}
	}

	//this function makes the stars match up which each tower,each tower has a diffrent upgrade level
	public void fixStars()
	{
		// Levels 0 to 3 light that many stars, and the price label shows the next level's price,
		// or "----" at level 3. Any other value leaves all stars off and the first-level prices.
		int damageLevel = healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().damageLevel;
		int rangeLevel = healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().rangeLevel;
		int speedLevel = healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().speedLevel;
		
		// Everything is reset before lighting, so stars and prices from the previously selected
		// tower don't carry over.
		starD1.gameObject.guiTexture.texture = favOffTexture;
		starD2.gameObject.guiTexture.texture = favOffTexture;
		starD3.gameObject.guiTexture.texture = favOffTexture;
		starR1.gameObject.guiTexture.texture = favOffTexture;
		starR2.gameObject.guiTexture.texture = favOffTexture;
		starR3.gameObject.guiTexture.texture = favOffTexture;
		starS1.gameObject.guiTexture.texture = favOffTexture;
		starS2.gameObject.guiTexture.texture = favOffTexture;
		starS3.gameObject.guiTexture.texture = favOffTexture;

		damagePriceText.guiText.text = healthAndManaGuiScript.towerDamagePrice1.ToString();
		rangePriceText.guiText.text = healthAndManaGuiScript.towerRangePrice1.ToString();
		speedPriceText.guiText.text = healthAndManaGuiScript.towerSpeedPrice1.ToString();

		switch (damageLevel) 
		{
		case 0:
			break;
		case 1:
			starD1.gameObject.guiTexture.texture = favOnTexture;
			damagePriceText.guiText.text = healthAndManaGuiScript.towerDamagePrice2.ToString();
			break;
		case 2:
			starD1.gameObject.guiTexture.texture = favOnTexture;
			starD2.gameObject.guiTexture.texture = favOnTexture;
			damagePriceText.guiText.text = healthAndManaGuiScript.towerDamagePrice3.ToString();
			break;
		case 3:
			starD1.gameObject.guiTexture.texture = favOnTexture;
			starD2.gameObject.guiTexture.texture = favOnTexture;
			starD3.gameObject.guiTexture.texture = favOnTexture;
			damagePriceText.guiText.text = "----";
			break;
		}
		
		switch (speedLevel) 
		{
		case 0:
			break;
		case 1:
			starS1.gameObject.guiTexture.texture = favOnTexture;
			speedPriceText.guiText.text = healthAndManaGuiScript.towerSpeedPrice2.ToString();
			break;
		case 2:
			starS1.gameObject.guiTexture.texture = favOnTexture;
			starS2.gameObject.guiTexture.texture = favOnTexture;
			speedPriceText.guiText.text = healthAndManaGuiScript.towerSpeedPrice3.ToString();
			break;
		case 3:
			starS1.gameObject.guiTexture.texture = favOnTexture;
			starS2.gameObject.guiTexture.texture = favOnTexture;
			starS3.gameObject.guiTexture.texture = favOnTexture;
			speedPriceText.guiText.text = "----";
			break;
		}
		
		switch (rangeLevel) 
		{
		case 0:
			break;
		case 1:
			starR1.gameObject.guiTexture.texture = favOnTexture;
			rangePriceText.guiText.text = healthAndManaGuiScript.towerRangePrice2.ToString();
			break;
		case 2:
			starR1.gameObject.guiTexture.texture = favOnTexture;
			starR2.gameObject.guiTexture.texture = favOnTexture;
			rangePriceText.guiText.text = healthAndManaGuiScript.towerRangePrice3.ToString();
			break;
		case 3:
			starR1.gameObject.guiTexture.texture = favOnTexture;
			starR2.gameObject.guiTexture.texture = favOnTexture;
			starR3.gameObject.guiTexture.texture = favOnTexture;
			rangePriceText.guiText.text = "----";
			break;
		}
	}

	//show the buttons for buying a tower here
	private void showBuyTowerButtons()
	{
		//get postion for tower buy
		positionClicked = hit.collider.gameObject.transform.position;
		//get rotation for tower buy
		rotationClicked = hit.collider.gameObject.transform.rotation;
		//give selected grid tile script info for when we click
		gridClicked = hit.collider.gameObject;
		
		//set class variables of the hit
		origScale = hit.collider.gameObject.transform.localScale;
		// The tile is enlarged to 40x1x40 and turned green as the selection highlight. The
		// original look is saved first so it can be restored on close.
		hit.collider.gameObject.transform.localScale = new Vector3(40, 1, 40);
		origColor = hit.collider.gameObject.renderer.material.color;
		hit.collider.gameObject.renderer.material.color = Color.green;
		//show all of the buttons
		foreach(GameObject curButton in tacticsButtons) 
		{
			curButton.guiTexture.enabled = true;
		}
		orcPrice.guiText.enabled = true;
		arrowPrice.guiText.enabled = true;
		magicPrice.guiText.enabled = true;

		// Clearing alreadySetTofalse lets the next cancel or exit hide the menu, and wasPressed
		// blocks picking another tile until then.
		alreadySetTofalse = false;
		wasPressed = true;
	}

	//show the buttons for upgrading a tower if one exists
	private void showUpgradeTower()
	{
		// The tile's selectTower holds the tower. It has to be stored before fixStars, which reads
		// it.
		healthAndManaGuiScript.selectedTower = hit.collider.gameObject.GetComponent<selectTower>().selectedTower;
		fixStars();
		//set class variables of the hit
		origScale = hit.collider.gameObject.transform.localScale;
		hit.collider.gameObject.transform.localScale = new Vector3(40, 1, 40);
		origColor = hit.collider.gameObject.renderer.material.color;
		hit.collider.gameObject.renderer.material.color = Color.green;
		//show all of the buttons
		foreach(GameObject curButton in upgradeButtons) 
		{
			curButton.guiTexture.enabled = true;
		}
		foreach(GameObject curButton in upgradeText) 
		{
			curButton.guiText.enabled = true;
		}
		wasPressed = true;
		alreadySetTofalse = false;
	}

	//this function checks to see if something was clicked on the screen
	//can be clicked with touch or mouse for debugging purposes
	private void checkHit()
	{
		if(tacticsButtonScript.inTactics == true)
		{
			//for touch phone
			foreach (Touch touch in Input.touches)
			{
				//only react when the touch ends
				if(Input.touchCount >= 1 && touch.phase == TouchPhase.Ended)
				{
					//set location of touch
					Vector3 currentTouchPos;
					currentTouchPos.x = touch.position.x;
					currentTouchPos.y = touch.position.y;
					currentTouchPos.z = 0;
					// camera is this object's own Camera component, so the script has to sit on
					// the camera that views the grid.
					ray = camera.ScreenPointToRay(currentTouchPos);
					if(zoomPanScript.isMoving == false && (Physics.Raycast(ray, out hit) && hit.collider.tag == "towerGrid") && wasPressed == false)
					{
						if(hit.collider.gameObject.GetComponent<selectTower>().towerExists == false)
						{
							showBuyTowerButtons();
						}
						else
						{
							showUpgradeTower();							
						}
					}
				}
			}
			//for debug mouse
			if(Input.GetMouseButtonDown(0))
			{
				// The mouse path has no isMoving check.
				ray = camera.ScreenPointToRay(Input.mousePosition);
				if((Physics.Raycast(ray, out hit) && hit.collider.tag == "towerGrid"))
				{
					Debug.Log("object pressed with mouse!!!");
					// While a menu is open, further clicks on tiles are ignored.
					if(wasPressed == false)
					{
						if(hit.collider.gameObject.GetComponent<selectTower>().towerExists == false)
						{
							showBuyTowerButtons();
						}
						else
						{
							showUpgradeTower();							
						}
					}
				}
			}
		}
	}
}
