/*
 * Tests the player's weapons (sword combo, bow, wand fireball and arrow rain) by moving monsters
 * with Place, moving the player with "at", and pressing keys. Results are read back as monster HP,
 * HUD mana, animation state, and sound or label lines in the text returned by Game.Run. Each test
 * starts a fresh Game, so mana and monster HP begin at their defaults. Several tests rely on exact
 * wait lengths to land inside or outside cooldowns.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    static GameObject Place(string name, float x, float z)
    {
        GameObject monster = GameObject.Find(name);
        monster.transform.position = new Vector3(x, 0, z);
        return monster;
    }

    /// <summary>
    /// Returns the currentHP of the object's monsterStatus component.
    /// </summary>
    static int Hp(GameObject monster)
    {
        return monster.GetComponent<monsterStatus>().currentHP;
    }

    /// <summary>
    /// Returns the names of the weapon objects reported as shown, space separated, in the fixed
    /// order of the array below.
    /// </summary>
    static string Shown(Game game)
    {
        string world = game.Run("look");
        string shown = "";
        foreach (string name in new[] { "sword2", "Bow", "arrow", "wand", "wandEffect" })
        {
            // Multiline mode anchors each "look" line separately. The optional \r handles CRLF
            // line ends. Requiring " at" right after the name stops "wand" from matching the
            // "wandEffect" line.
            if (Regex.IsMatch(world, "^" + name + " at .* shown\r?$", RegexOptions.Multiline))
            {
                shown += name + " ";
            }
        }
        return shown.Trim();
    }

    [Fact]
    public void SwordSwingsInTurnAndItsHitDamagesBleedsAndPinsTheMonster()
    {
        Game game = new Game();
        // The 16-second wait runs before Golem(Clone) is looked up.
        game.Run("wait 16");
        Animation sword = Game.Get<Animation>("sword2");
        string output = game.Run("key e") + game.Run("wait 0.3");
        Assert.True(sword.IsPlaying("sword2"));
        GameObject golem = Place("Golem(Clone)", -100, -93);
        // Stepping to z -96.5 brings the swinging sword within reach of the golem at -93.
        string hit = game.Run("at -100 0 -96.5") + game.Run("look");
        output += game.Run("at -100 0 -100") + game.Run("wait 1.5");
        Assert.Equal(250, Hp(golem));
        Assert.Contains("blood(Clone) at (-100.0, 2.5, -93.0) shown", hit);
        // The hit pins the golem in place. One second later it has moved below z -94.
        Assert.Equal(-93f, golem.transform.position.z);
        game.Run("wait 1");
        Assert.True(golem.transform.position.z < -94);
        output += game.Run("key e");
        Assert.True(sword.IsPlaying("sword3"));
        output += game.Run("wait 1.2") + game.Run("key e") + game.Run("wait 0.5");
        Assert.True(sword.IsPlaying("sword4"));
        // (.|\n) lets the match span lines. The swing sounds must appear in this order across the
        // output.
        Assert.Matches("swordSwing3(.|\n)*swordSwing2(.|\n)*swordSwing1", output);
    }

    [Fact]
    public void SwordHitsTheBossWhichSpeaksItsLinesInTurn()
    {
        Game game = new Game();
        game.Run("wait 1.2");
        string voice = "";
        // Nine swings at 50 damage each: swing 0 expects 450/500 and swing 8 expects 50/500.
        for (int swing = 0; swing < 9; swing++)
        {
            string output = game.Run("key e") + game.Run("wait 0.3");
            Place("Boss", -100, -93);
            output += game.Run("at -100 0 -96.5");
            if (swing == 0) Assert.Contains("blood(Clone) at (-100.0, 2.5, -93.0) shown", game.Run("look"));
            output += game.Run("wait 0.1") + game.Run("at -100 0 -100") + game.Run("wait 0.8");
            Assert.Contains("hpLabel(Clone): " + (450 - 50 * swing) + "  /  500", output);
            foreach (Match line in Regex.Matches(output, "sound: (boss\\d)")) voice += line.Groups[1].Value + " ";
        }
        // Across all nine hits, the boss speaks only boss1 and then boss2.
        Assert.Equal("boss1 boss2", voice.Trim());
    }

    [Fact]
    public void SwordSwingsAreOverOneSecondApartAndTheComboRestartsAfterSixSeconds()
    {
        Game game = new Game();
        Animation sword = Game.Get<Animation>("sword2");
        game.Run("wait 1.2");
        game.Run("key e");
        game.Run("wait 0.5");
        game.Run("key e");
        // A press 0.5 seconds after the first swing is ignored and the animation stays on sword2.
        // A press 1.1 seconds in advances to sword3.
        Assert.True(sword.IsPlaying("sword2"));
        game.Run("wait 0.6");
        game.Run("key e");
        Assert.True(sword.IsPlaying("sword3"));
        // After more than six idle seconds, the combo restarts at sword2.
        game.Run("wait 6.1");
        game.Run("key e");
        Assert.True(sword.IsPlaying("sword2"));
    }

    [Fact]
    public void SwordDamagesOncePerSixTenthsOfASecondAndOnlyMidSwing()
    {
        Game game = new Game();
        game.Run("wait 16");
        game.Run("key e");
        game.Run("wait 0.3");
        GameObject golem = Place("Golem(Clone)", -100, -93);
        // Entering reach twice in the same swing damages only once.
        game.Run("at -100 0 -96.5");
        game.Run("at -100 0 -100");
        game.Run("at -100 0 -96.5");
        Assert.Equal(250, Hp(golem));
        game.Run("at -100 0 -100");
        // After 0.6 seconds the swing has passed its damaging window, so stepping in again does
        // nothing.
        game.Run("wait 0.6");
        game.Run("at -100 0 -96.5");
        Assert.Equal(250, Hp(golem));
    }

    [Fact]
    public void SwitchCyclesSwordBowWandAndShowsTheWeapon()
    {
        Game game = new Game();
        Assert.Equal("sword2", Shown(game));
        game.Run("key q");
        Assert.Equal(attackButtonScript.WeaponSelected.BOW, Game.Hud.eWeaponSelected);
        Assert.Equal("Bow arrow", Shown(game));
        // Tapping weaponButton advances the weapon just as "key q" does.
        game.Run("tap weaponButton");
        Assert.Equal(attackButtonScript.WeaponSelected.WAND, Game.Hud.eWeaponSelected);
        Assert.Equal("wand wandEffect", Shown(game));
        game.Run("key q");
        Assert.Equal(attackButtonScript.WeaponSelected.SWORD, Game.Hud.eWeaponSelected);
        Assert.Equal("sword2", Shown(game));
    }

    [Fact]
    public void FireballCostsManaAndDamagesEnemiesWithinThreeUnitsOfItsHit()
    {
        Game game = new Game();
        GameObject boss = Place("Boss", -100, -91);
        GameObject orc = Place("Orc", -95, -90);
        // The fireball costs 100 mana (1500 to 1400) and takes 80 from the boss (500 to 420). The
        // orc keeps 200.
        string output = game.Run("key f") + game.Run("wait 0.6");
        Assert.Contains("sound: fireballCast", output);
        Assert.Contains("sound: fireballHit", output);
        Assert.Equal(1400, Game.Hud.curMana);
        Assert.Equal(420, Hp(boss));
        Assert.Equal(200, Hp(orc));
    }

    [Fact]
    public void FireballNeedsItsManaCostAndTheWandAttackCastsIt()
    {
        Game game = new Game();
        // With 99 mana the cast is refused and nothing is spent.
        Game.Hud.curMana = 99;
        Assert.DoesNotContain("fireballCast", game.Run("key f"));
        Assert.Equal(99, Game.Hud.curMana);
        game.Run("key q");
        game.Run("key q");
        Game.Hud.curMana = 100;
        Assert.Contains("sound: fireballCast", game.Run("key e") + game.Run("wait 0.1"));
        // Selecting the wand makes "key e" cast the fireball, leaving at most 1 mana from 100.
        Assert.True(Game.Hud.curMana <= 1);
    }

    [Fact]
    public void BowBoltDamagesTheEnemyItHits()
    {
        Game game = new Game();
        GameObject boss = Place("Boss", -100, -93);
        // The bolt takes 40 from the boss and is gone after the hit.
        game.Run("key b");
        game.Run("wait 0.3");
        Assert.Equal(460, Hp(boss));
        Assert.Null(GameObject.Find("bolt(Clone)"));
    }

    [Fact]
    public void BowAttackShootsAtMostOncePerBowSpeed()
    {
        Game game = new Game();
        GameObject boss = Place("Boss", -100, -93);
        game.Run("key q");
        // The second quick press fires nothing: after 0.9 seconds only one 40-point hit has
        // landed.
        game.Run("key e");
        game.Run("key e");
        game.Run("wait 0.9");
        Assert.Equal(460, Hp(boss));
        game.Run("wait 0.2");
        // At 1.1 seconds another shot is allowed, giving a second hit of 40.
        game.Run("key b");
        game.Run("wait 0.3");
        Assert.Equal(420, Hp(boss));
    }

    [Fact]
    public void ArrowRainCostsManaAndTakes300FromEnemiesWithin70Units()
    {
        Game game = new Game();
        GameObject boss = Place("Boss", -100, -35);
        GameObject orc = Place("Orc", -100, -20);
        // Arrow rain costs 300 mana and takes 300 from the boss. The rainBoom effect is still
        // present after 1.2 seconds and gone after 6.2 seconds, along with the rain.
        string output = game.Run("key x") + game.Run("wait 1.2");
        Assert.Contains("sound: arrowRain", output);
        Assert.Contains("sound: rainImpact", output);
        Assert.Equal(1200, Game.Hud.curMana);
        Assert.Equal(200, Hp(boss));
        Assert.Equal(200, Hp(orc));
        Assert.NotNull(GameObject.Find("rainBoom(Clone)"));
        game.Run("wait 5");
        Assert.Null(GameObject.Find("rainBoom(Clone)"));
        Assert.Null(GameObject.Find("rain(Clone)"));
    }

    [Fact]
    public void ArrowRainWaitsTwoSecondsAndAPressWithTooLittleManaRestartsTheWait()
    {
        Game game = new Game();
        // Two quick presses charge only once. After 2 seconds, a press with 299 mana is refused
        // but restarts the wait. A press 1.9 seconds later is refused even with 1500 mana, and one
        // at 2.1 seconds charges 300.
        game.Run("key x");
        game.Run("key x");
        Assert.Equal(1200, Game.Hud.curMana);
        game.Run("wait 2");
        Game.Hud.curMana = 299;
        game.Run("key x");
        Assert.Equal(299, Game.Hud.curMana);
        Game.Hud.curMana = 1500;
        game.Run("wait 1.9");
        game.Run("key x");
        Assert.Equal(1500, Game.Hud.curMana);
        game.Run("wait 0.2");
        game.Run("key x");
        Assert.Equal(1200, Game.Hud.curMana);
    }
}
