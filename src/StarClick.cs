/*
 * Handles a tap or click on one of nine star icons that buy damage, range and speed upgrades for
 * the tower held in healthAndManaGui.selectedTower. The GameObject's name selects the stat and the
 * tier. A purchase goes through only when the tower's level for that stat equals the tier minus
 * one and the gold total covers that tier's price. A successful purchase raises the level by one
 * and subtracts the price from the shared gold. It also shows the next tier's price, or "----"
 * after tier 3, in the stat's label, and swaps this star's texture to favOnTexture.
 */
using UnityEngine;

public class StarClick : MonoBehaviour
{

    private healthAndManaGui healthAndManaGuiScript;
    private tacticsView tacticsViewScript;

    /// <summary>
    /// Applied to this star after a successful purchase; this class never switches the texture
    /// back.
    /// </summary>
    public Texture favOnTexture;

    /// <summary>
    /// Each label is shared by the three stars of one stat, so every star of that stat writes to
    /// the same text.
    /// </summary>
    private GameObject damagePriceText;
    private GameObject rangePriceText;
    private GameObject speedPriceText;

    // Use this for initialization
    void Start()
    {
        healthAndManaGuiScript = GameObject.Find("playerDummy").GetComponent<healthAndManaGui>();
        tacticsViewScript = GameObject.Find("Tactic camera").GetComponent<tacticsView>();
        damagePriceText = GameObject.Find("damageText");
        rangePriceText = GameObject.Find("rangeText");
        speedPriceText = GameObject.Find("speedText");
    }

    // Update is called once per frame
    void Update()
    {
        // Each touch that begins over this GUITexture attempts one purchase. A second attempt on
        // the same star in the same frame fails the level check, because the first attempt already
        // raised the level.
        foreach (Touch touch in Input.touches)
        {
            // Call onTouch if starry was pressed
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
            {
                onTouch();
            }
        }
    }

    /// <summary>
    /// Mouse clicks follow the same purchase path as touches.
    /// </summary>
    void OnMouseDown()
    {
        onTouch();
    }

    void onTouch()
    {
        // The three levels are read once before the switch, and the purchase branches fetch the
        // component again to increment it. selectedTower must reference an object that has a
        // towerAttack component.
        int currentDamageLevel = healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().damageLevel;
        int currentRangeLevel = healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().rangeLevel;
        int currentSpeedLevel = healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().speedLevel;
        // A name not listed here matches no case and leaves everything unchanged.
        switch (gameObject.name)
        {
            case "starDamage1":
                // Tiers must be bought in order: starDamage1 needs level 0, starDamage2 level 1
                // and starDamage3 level 2. Tapping a later star first, or one already bought,
                // returns at once.
                if (currentDamageLevel == 0)
                {
                    // A price equal to the gold total is enough; for example, gold 120 and price
                    // 100 give level 1 and 20 gold left. When gold is short, nothing changes and
                    // no feedback is given.
                    if (healthAndManaGuiScript.towerDamagePrice1 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().damageLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerDamagePrice1;
                        //If we can upgrade another time we display a new price
                        damagePriceText.guiText.text = healthAndManaGuiScript.towerDamagePrice2.ToString();
                        //We show a "full star texture"
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starDamage2":
                if (currentDamageLevel == 1)
                {
                    if (healthAndManaGuiScript.towerDamagePrice2 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().damageLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerDamagePrice2;
                        damagePriceText.guiText.text = healthAndManaGuiScript.towerDamagePrice3.ToString();
                        // The label now reads the tier-3 price, since tier 3 is the only damage
                        // upgrade left after tier 2.
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starDamage3":
                if (currentDamageLevel == 2)
                {
                    if (healthAndManaGuiScript.towerDamagePrice3 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().damageLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerDamagePrice3;
                        // Tier 3 is the last tier, so the label shows dashes instead of another
                        // price.
                        damagePriceText.guiText.text = "----";
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starRange1":
                // Range and speed follow the same three-tier pattern, each with its own prices and
                // its own label.
                if (currentRangeLevel == 0)
                {
                    if (healthAndManaGuiScript.towerRangePrice1 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().rangeLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerRangePrice1;
                        rangePriceText.guiText.text = healthAndManaGuiScript.towerRangePrice2.ToString();
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;
                }
                break;
            case "starRange2":
                if (currentRangeLevel == 1)
                {
                    if (healthAndManaGuiScript.towerRangePrice2 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().rangeLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerRangePrice2;
                        rangePriceText.guiText.text = healthAndManaGuiScript.towerRangePrice3.ToString();
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starRange3":
                if (currentRangeLevel == 2)
                {
                    if (healthAndManaGuiScript.towerRangePrice3 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().rangeLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerRangePrice3;
                        rangePriceText.guiText.text = "----";
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starSpeed1":
                if (currentSpeedLevel == 0)
                {
                    if (healthAndManaGuiScript.towerSpeedPrice1 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().speedLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerSpeedPrice1;
                        speedPriceText.guiText.text = healthAndManaGuiScript.towerSpeedPrice2.ToString();
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starSpeed2":
                if (currentSpeedLevel == 1)
                {
                    if (healthAndManaGuiScript.towerSpeedPrice2 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().speedLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerSpeedPrice2;
                        speedPriceText.guiText.text = healthAndManaGuiScript.towerSpeedPrice3.ToString();
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {

                    return;

                }
                break;
            case "starSpeed3":
                if (currentSpeedLevel == 2)
                {
                    if (healthAndManaGuiScript.towerSpeedPrice3 <= healthAndManaGuiScript.gold)
                    {
                        healthAndManaGuiScript.selectedTower.GetComponent<towerAttack>().speedLevel++;
                        healthAndManaGuiScript.gold -= healthAndManaGuiScript.towerSpeedPrice3;
                        speedPriceText.guiText.text = "----";
                        guiTexture.texture = favOnTexture;
                    }
                }
                else {
                    return;
                }
                break;
        }
    }

}
