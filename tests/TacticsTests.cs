/*
 * Tests the tactics view and tower building by driving a Game through text commands ("key",
 * "click", "tap", "drag", "pinch", "wait", "at", "look") and checking both the returned screen
 * text and live objects fetched with Game.Get or GameObject.Find. Each test builds a fresh Game,
 * so gold, tiles and towers start from the same defaults. Buying a tower always means entering
 * tactics, picking a tile, pressing a buy button and waiting briefly. Upgrades follow the same
 * order: pick a tile that holds a tower, then press star buttons.
 */
using UnityEngine;
using Xunit;

public class TacticsTests
{
    /// <summary>
    /// Leaves the game in tactics with the tower bought. The caller must not already be in tactics,
    /// because "key t" toggles the view and would switch it off. The 0.1 second wait lets the
    /// purchase land before the caller inspects the tower or gold.
    /// </summary>
    static void BuyTowerOnTile1(Game game, string button)
    {
        game.Run("key t");
        game.Run("click tile1");
        game.Run("click " + button);
        game.Run("wait 0.1");
    }

    /// <summary>
    /// Sets y to 0, keeping only the given x and z. GameObject.Find must locate an object with this
    /// name, or the position write fails on null.
    /// </summary>
    static GameObject Place(string name, float x, float z)
    {
        GameObject go = GameObject.Find(name);
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    [Fact]
    public void TacticsKeySwitchesCameraButtonsGridAndCulling()
    {
        Game game = new Game();
        SwitchToTactics tactics = Game.Get<SwitchToTactics>("tactic Button");
        Camera topDown = Game.Get<Camera>("Tactic camera");
        IOCcam culling = Game.Get<IOCcam>("Main Camera");

        string screen = game.Run("key t");
        string world = game.Run("look");
        Assert.True(tactics.inTactics && topDown.enabled);
        Assert.DoesNotContain("[attackButton]", screen);
        // In tactics the tiles become visible. Outside tactics the same tile is reported hidden.
        Assert.Contains("tile1 at (15.0, 0.1, -15.0) shown", world);
        Assert.False(culling.enabled);
        // Culling has to stay off after a frame has run, not only at the moment of the switch.
        game.Run("wait 0.1");
        Assert.False(culling.enabled);

        screen = game.Run("key t");
        world = game.Run("look");
        Assert.False(tactics.inTactics || topDown.enabled);
        Assert.Contains("[attackButton] attackTexture", screen);
        Assert.Contains("tile1 at (15.0, 0.1, -15.0) hidden", world);
        // The castle light is hidden from the default player position once tactics is left.
        Assert.Contains("castleLight at (25.0, 8.0, 5.0) hidden", world);
        Assert.True(culling.enabled);
    }

    [Fact]
    public void CastleFixTurnsCullingOffNearTheCastleAndOnAway()
    {
        Game game = new Game();
        IOCcam culling = Game.Get<IOCcam>("Main Camera");

        // Standing near the castle turns culling off and disables the light's IOClight, so the
        // light is shown. Moving far away reverses all three.
        game.Run("at 0 0 -40");
        Assert.False(culling.enabled);
        Assert.False(Game.Get<IOClight>("castleLight").enabled);
        Assert.Contains("castleLight at (25.0, 8.0, 5.0) shown", game.Run("look"));

        game.Run("at -100 0 -100");
        Assert.True(culling.enabled);
        Assert.True(Game.Get<IOClight>("castleLight").enabled);
        Assert.Contains("castleLight at (25.0, 8.0, 5.0) hidden", game.Run("look"));
    }

    [Fact]
    public void PickingAFreeTileShowsTintedBuyButtonsAndABuyPlacesTheTower()
    {
        Game game = new Game();
        GameObject tile = GameObject.Find("tile1");
        game.Run("key t");

        string screen = game.Run("click tile1");
        Assert.Contains("[arrowTowerButton] arrowTowerTexture", screen);
        Assert.Contains("orcPrice: 150", screen);
        // Picking a free tile tints it green.
        Assert.Equal(Color.green, tile.renderer.material.color);
        // After half a second, buy buttons for towers that cost more than the current gold carry a
        // red tint. The arrow button has none.
        screen = game.Run("wait 0.5");
        Assert.Contains("[magicTowerButton] magicTowerTexture  [RGBA(1, 0, 0, 1)]", screen);
        Assert.Contains("[orcTowerButton] orcTowerTexture  [RGBA(1, 0, 0, 1)]", screen);
        Assert.DoesNotContain("[arrowTowerButton] arrowTowerTexture  [", screen);

        game.Run("click arrowTowerButton");
        screen = game.Run("wait 0.1");
        GameObject tower = GameObject.Find("arrowTower(Clone)");
        // Gold must drop to exactly 0, so the arrow tower uses all of the starting gold.
        Assert.Equal(0, Game.Hud.gold);
        Assert.Equal(tile.transform.position, tower.transform.position);
        Assert.Same(tower, tile.GetComponent<selectTower>().selectedTower);
        Assert.DoesNotContain("[arrowTowerButton]", screen);
        Assert.Equal(new Vector3(8, 0.2f, 8), tile.transform.localScale);
    }

    [Fact]
    public void ShortGoldRefusesTheBuyOtherTilesWaitAndCancelRestoresTheTile()
    {
        Game game = new Game();
        GameObject tile = GameObject.Find("tile1");
        game.Run("key t");
        game.Run("click tile1");

        // The magic buy is refused and gold stays at 100. Clicking tile3 while the buy menu is
        // open is ignored: its scale is untouched and the menu stays up.
        game.Run("click magicTowerButton");
        game.Run("click tile3");
        string screen = game.Run("wait 0.1");
        Assert.Equal(100, Game.Hud.gold);
        Assert.Null(GameObject.Find("magicTower(Clone)"));
        Assert.Contains("[magicTowerButton]", screen);
        Assert.Equal(new Vector3(8, 0.2f, 8), GameObject.Find("tile3").transform.localScale);

        // Cancelling closes the menu, clears the prices and returns tile1 to white at its normal
        // scale.
        screen = game.Run("click cancelTowerButton");
        Assert.DoesNotContain("[magicTowerButton]", screen);
        Assert.DoesNotContain("magicPrice", screen);
        Assert.Equal(new Vector3(8, 0.2f, 8), tile.transform.localScale);
        Assert.Equal(Color.white, tile.renderer.material.color);
    }

    [Fact]
    public void DragPansAndPinchZoomsTheTacticsCameraWithoutPickingATile()
    {
        Game game = new Game();
        GameObject view = GameObject.Find("Tactic camera");
        game.Run("key t");

        // A 10-pixel drag must pan the camera to (-1, 100, 0) without opening the buy menu, so a
        // drag never counts as a tile click.
        string screen = game.Run("drag 450 180 10 0");
        Assert.Equal(new Vector3(-1, 100, 0), view.transform.position);
        Assert.DoesNotContain("[arrowTowerButton]", screen);
        game.Run("pinch 400 240 40");
        // The last argument is a precision of 3 decimal places for the orthographic size.
        Assert.Equal(58, view.GetComponent<Camera>().orthographicSize, 3);

        // After panning and zooming, a tap still picks the tile.
        Assert.Contains("[arrowTowerButton]", game.Run("tap tile1"));
    }

    [Fact]
    public void PickingATowerShowsItsStarsAndAStarBuysTheNextLevelForItsPrice()
    {
        Game game = new Game();
        BuyTowerOnTile1(game, "arrowTowerButton");
        Game.Hud.gold = 200;

        string screen = game.Run("click tile1");
        Assert.Contains("[starDamage1] starOff", screen);
        Assert.Contains("damageText: 50", screen);
        Assert.Contains("rangeText: 40", screen);
        Assert.Contains("speedText: 60", screen);

        // The first damage star costs 50, taking gold from 200 to 150, and the displayed damage
        // goes from 50 to 100.
        screen = game.Run("click starDamage1");
        Assert.Equal(1, Game.Get<towerAttack>("arrowTower(Clone)").damageLevel);
        Assert.Equal(150, Game.Hud.gold);
        Assert.Contains("[starDamage1] starOn", screen);
        Assert.Contains("damageText: 100", screen);
    }

    [Fact]
    public void StarsOutOfOrderOrUnaffordableBuyNothingAndFollowThePickedTower()
    {
        Game game = new Game();
        BuyTowerOnTile1(game, "arrowTowerButton");
        towerAttack tower = Game.Get<towerAttack>("arrowTower(Clone)");
        // Trace with 139 gold: starDamage2 before starDamage1 buys nothing, starDamage1 buys level
        // 1 (139 - 50 = 89), and pressing starDamage1 again buys nothing. starDamage2 then stays
        // off with gold held at 89.
        Game.Hud.gold = 139;
        game.Run("click tile1");

        game.Run("click starDamage2");
        game.Run("click starDamage1");
        game.Run("click starDamage1");
        string screen = game.Run("click starDamage2");
        Assert.Equal(1, tower.damageLevel);
        Assert.Equal(89, Game.Hud.gold);
        Assert.Contains("[starDamage2] starOff", screen);

        // A second arrow tower on tile2 shows its own level-0 stars and damage, so the star panel
        // reflects the picked tower rather than the last one upgraded.
        game.Run("click cancelUpgrade");
        Game.Hud.gold = 100;
        game.Run("click tile2");
        game.Run("click arrowTowerButton");
        game.Run("wait 0.1");
        screen = game.Run("click tile2");
        Assert.Contains("[starDamage1] starOff", screen);
        Assert.Contains("damageText: 50", screen);
    }

    [Fact]
    public void ATowerShootsTheNearestEnemyInRangeEveryFireRateSeconds()
    {
        Game game = new Game();
        Game.Hud.gold = 200;
        BuyTowerOnTile1(game, "magicTowerButton");
        // The boss is 10 units from tile1 at (15, -15). The orc is 25 units away and must never be
        // hit.
        monsterStatus boss = Place("Boss", 15, -5).GetComponent<monsterStatus>();
        monsterStatus orc = Place("Orc", 15, -40).GetComponent<monsterStatus>();

        // No hit lands within 1.5 seconds. One 30-point hit lands by 2.5 seconds and another by
        // 4.5 seconds.
        game.Run("wait 1.5");
        Assert.Equal(500, boss.currentHP);
        game.Run("wait 1");
        Assert.Equal(470, boss.currentHP);
        game.Run("wait 2");
        Assert.Equal(440, boss.currentHP);
        Assert.Equal(200, orc.currentHP);
    }

    [Fact]
    public void ATowerHoldsFireOutOfRangeAndUpgradesRaiseDamageRangeAndRate()
    {
        Game game = new Game();
        BuyTowerOnTile1(game, "arrowTowerButton");
        towerAttack tower = Game.Get<towerAttack>("arrowTower(Clone)");
        // The boss is 47 units from tile1. With no upgrades it takes no damage and no arrow
        // projectile exists.
        monsterStatus boss = Place("Boss", 15, 32).GetComponent<monsterStatus>();

        game.Run("wait 2.2");
        Assert.Equal(500, boss.currentHP);
        Assert.Null(GameObject.Find("arrowProjectile(Clone)"));

        Game.Hud.gold = 1000;
        game.Run("click tile1");
        // Level 1 gives damage 30, range 2600 and fire rate 1.7. Level 2 gives damage 40, range
        // 3600 and fire rate 1.4.
        for (int level = 1; level <= 2; level++)
        {
            game.Run("click starDamage" + level);
            game.Run("click starRange" + level);
            game.Run("click starSpeed" + level);
            Assert.Equal(20 + 10 * level, tower.damage);
            Assert.Equal(1600 + 1000 * level, tower.attackRange);
            Assert.Equal(2 - 0.3f * level, tower.fireRate, 3);
        }
        // Exactly one level-2 hit of 40 lands within 3.5 seconds, leaving 460.
        game.Run("wait 3.5");
        Assert.Equal(460, boss.currentHP);
    }
}
