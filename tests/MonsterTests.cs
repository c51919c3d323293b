/*
 * Tests the main scene's monsters: wave timing and counts, the walk to the Nexus, the tile grid's
 * blocked tiles and distances, chasing the player under an attacker cap, and gold and removal on
 * death. Named scans Engine.Scene for an exact name, SpawnGolem clones the WaveManager's Golem
 * prefab, Kill only zeroes currentHP so the death follows on a later frame, and Attackers reads
 * playerStatus.currentMonstersAttacking.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class MonsterTests
{
    static List<GameObject> Named(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject go in Engine.Scene)
        {
            if (go.name == name) found.Add(go);
        }
        return found;
    }

    static GameObject SpawnGolem(float x, float z)
    {
        return (GameObject)Object.Instantiate(Game.Get<WaveManager>("Nexus").Golem, new Vector3(x, 0, z), Quaternion.identity);
    }

    static void Kill(GameObject monster)
    {
        monster.GetComponent<monsterStatus>().currentHP = 0;
    }

    static string At(float x, float z)
    {
        return string.Format(CultureInfo.InvariantCulture, "at {0} 0 {1}", x, z);
    }

    static int Attackers
    {
        get { return Game.Get<playerStatus>("PlayerBody").currentMonstersAttacking; }
    }

    [Fact]
    public void WaveFillsTheSixZonesAfter15SecondsAndTheNextComesAfterTheRest()
    {
        Game game = new Game();
        // The wave appears between 14.8 s and 15 s after the constructor: six golems and 18
        // trolls, one golem and three trolls per zone.
        Assert.Contains("monstersLeftText: Monesters Left: 0", game.Run("wait 14.8"));
        Assert.Contains("monstersLeftText: Monesters Left: 24", game.Run("wait 0.2"));
        List<GameObject> golems = Named("Golem(Clone)");
        Assert.Equal(6, golems.Count);
        Assert.Equal(18, Named("Troll(Clone)").Count);
        Vector3 first = golems[0].transform.position - GameObject.Find("Zone1").transform.position;
        for (int i = 0; i < 6; i++)
        {
            Vector3 offset = golems[i].transform.position - GameObject.Find("Zone" + (i + 1)).transform.position;
            Assert.True((offset - first).magnitude < 1, "golem " + i + " is off its zone");
        }
        // 25 two seconds on: the Boss joins the count, as the next test, leaving only the Boss
        // alive, reads 1.
        Assert.Contains("Monesters Left: 25", game.Run("wait 2"));
        foreach (GameObject monster in GameObject.FindGameObjectsWithTag("enemy")) Kill(monster);
        // Two seconds after every enemy dies the count is 0 and the countdown reads 0:19; wave 1
        // of 24 starts between 19.8 s and 20.1 s later.
        string rest = game.Run("wait 2.2");
        Assert.Contains("Monesters Left: 0", rest);
        Assert.Contains("clockText: Next Wave in:  0:19", rest);
        Assert.Contains("waveText: Wave: 0 / 5", game.Run("wait 19.8"));
        string next = game.Run("wait 0.3");
        Assert.Contains("waveText: Wave: 1 / 5", next);
        Assert.Contains("Monesters Left: 24", next);
    }

    [Fact]
    public void EveryMonsterOfTheWaveWalksFromItsZoneToTheNexus()
    {
        Game game = new Game();
        GameObject.Find("Boss").transform.position = new Vector3(-100, 0, -91);
        string output = game.Run("key f") + game.Run("wait 15");
        Vector3 nexus = GameObject.Find("Nexus").transform.position;
        Dictionary<GameObject, float> nearest = new Dictionary<GameObject, float>();
        for (int step = 0; step < 300; step++)
        {
            output += game.Run("wait 0.1");
            foreach (GameObject monster in GameObject.FindGameObjectsWithTag("enemy"))
            {
                float distance = Vector3.Distance(monster.transform.position, nexus);
                nearest[monster] = nearest.ContainsKey(monster) ? System.Math.Min(nearest[monster], distance) : distance;
            }
        }
        Assert.DoesNotContain("exception:", output);
        // 26 enemies: the 24 clones plus two others, and only the clones must have come within 15
        // units.
        Assert.Equal(26, nearest.Count);
        foreach (KeyValuePair<GameObject, float> monster in nearest)
        {
            if (monster.Key.name.EndsWith("(Clone)")) Assert.True(monster.Value < 15, monster.Key.name + " stopped " + monster.Value + " from the Nexus");
        }
    }

    [Fact]
    public void NextWaveWaitsForTheLastMonsterAndWaveTwoBringsAFourthTrollPerZone()
    {
        Game game = new Game();
        game.Run("wait 17.2");
        foreach (GameObject monster in GameObject.FindGameObjectsWithTag("enemy"))
        {
            if (monster.name != "Boss") Kill(monster);
        }
        string waiting = game.Run("wait 5");
        // With only the Boss alive the count stays 1, the wave number holds and no countdown
        // shows.
        Assert.Contains("Monesters Left: 1", waiting);
        Assert.Contains("Wave: 0 / 5", waiting);
        Assert.DoesNotContain("Next Wave in", waiting);
        Kill(GameObject.Find("Boss"));
        Assert.Contains("Monesters Left: 24", game.Run("wait 22.2"));
        foreach (GameObject monster in GameObject.FindGameObjectsWithTag("enemy")) Kill(monster);
        string third = game.Run("wait 22.2");
        Assert.Contains("Wave: 2 / 5", third);
        // Wave 2 of 5 brings 30: still six golems but 24 trolls, four per zone.
        Assert.Contains("Monesters Left: 30", third);
        Assert.Equal(6, Named("Golem(Clone)").Count);
        Assert.Equal(24, Named("Troll(Clone)").Count);
    }

    [Fact]
    public void KeyZLogsTheBlockedCountAndMarksEveryOpenTile()
    {
        Game game = new Game();
        // 10 blocked tiles plus 90 booms on open ones make 100 tiles; the wall grid[3, 2..7] gives
        // six blocked tiles and the four singles below give the rest.
        Assert.Contains("log: 10", game.Run("key z"));
        string world = game.Run("look");
        MyTile[,] grid = Game.Get<castleGraph>("Nexus").grid;
        Assert.Equal(90, Named("boom(Clone)").Count);
        foreach (MyTile tile in grid)
        {
            Assert.Equal(!tile.blocked, world.Contains("boom(Clone) at " + (tile.topLeft + Vector3.up * 40)));
        }
        for (int j = 2; j <= 7; j++) Assert.True(grid[3, j].blocked);
        Assert.True(grid[7, 5].blocked && grid[6, 3].blocked && grid[4, 2].blocked && grid[7, 7].blocked);
        Assert.Null(GameObject.Find("wall"));
    }

    [Fact]
    public void GridDistancesLeadAroundTheWallToTheNexusTile()
    {
        new Game();
        MyTile[,] grid = Game.Get<castleGraph>("Nexus").grid;
        Assert.True(Game.Get<MegaEpicAlgo>("Nexus").AlgoFinished);
        Assert.True(grid[5, 5].isFinal);
        Assert.Equal(0, grid[5, 5].distToTarget);
        Assert.Equal(1, grid[4, 5].distToTarget);
        // Distances count four-way steps round blocked tiles: [2, 5] via [2, 8], [4, 8] and [4, 5]
        // to [5, 5] is 3 + 2 + 3 + 1 = 9; [2, 2] via [2, 1] and [5, 1] is 1 + 3 + 4 = 8; [8, 5]
        // goes round [7, 5] via [8, 4], [6, 4] and [6, 5], 5 steps.
        Assert.Equal(9, grid[2, 5].distToTarget);
        Assert.Equal(8, grid[2, 2].distToTarget);
        Assert.Equal(5, grid[8, 5].distToTarget);
        // Tiles beside a blocked tile get no link into it, and the blocked [3, 5] keeps
        // int.MaxValue.
        Assert.Null(grid[2, 5].right);
        Assert.Null(grid[4, 5].left);
        Assert.Equal(int.MaxValue, grid[3, 5].distToTarget);
        Assert.Equal(tileType.FLOOR_1, grid[8, 8].eTileType);
        Assert.Equal(tileType.FLOOR_2, grid[1, 8].eTileType);
    }

    [Fact]
    public void GolemWalksTheGridToTheNexusAndTakesCastleLife()
    {
        Game game = new Game();
        GameObject golem = SpawnGolem(12, -8);
        Assert.Contains("Castle Life: 1000 / 1000", game.Run("wait 5"));
        // After 5 s the golem must have moved to x below 1 and z below -12, with the castle still
        // at 1000.
        Assert.True(golem.transform.position.x < 1 && golem.transform.position.z < -12, "golem left the grid line: " + golem.transform.position);
        string screen = game.Run("wait 3");
        float life = Game.Hud.nexusCurrentLife;
        // Three seconds on, life must be down by at least 100 and stay a multiple of 50.
        Assert.True(life <= 900 && life % 50 == 0, "castle life " + life);
        Assert.Contains("CastleLifeText: Castle Life: " + life + " / 1000", screen);
        Assert.True(golem.animation.IsPlaying("attack"));
    }

    [Fact]
    public void GolemsChaseWithinFifteenUnitsUpToTheAttackerCapAndLetGoBeyond()
    {
        Game game = new Game();
        // The golems stand 10, about 10.4 and about 11.7 units from the player at (-20, 0, -30),
        // all inside 15, yet only two may attack.
        for (int i = 0; i < 3; i++) SpawnGolem(-30, -30 - 3 * i);
        game.Run("at -20 0 -30");
        game.Run("wait 3");
        Assert.Equal(2, Attackers);
        Assert.True(Game.Hud.curHP < 2000);
        game.Run("at -20 0 -60");
        Assert.Equal(0, Attackers);
    }

    [Fact]
    public void TrollAndBossLandEveryHitOfTheirSwingsOnThePlayerAndAtTheNexus()
    {
        Game game = new Game();
        Game.Hud.hpRegPerSec = 0;
        Object.Instantiate(Game.Get<WaveManager>("Nexus").Troll, new Vector3(-100, 0, -95), Quaternion.identity);
        game.Run("wait 1");
        // With zero regeneration the exact values show each hit landing: 1970, then 100 and 150
        // lower.
        Assert.Equal(1970, Game.Hud.curHP);
        game.Run("at -45 0 -49");
        game.Run("wait 1");
        Assert.Equal(1870, Game.Hud.curHP);
        game.Run("wait 0.5");
        Assert.Equal(1720, Game.Hud.curHP);

        game.Run("at -150 0 -150");
        GameObject.Find("Boss").GetComponent<moveMonster>().speed = 4;
        // Steps 0.1 s at a time, at most 40 s, until the Boss's first hit changes curHP, then lets
        // the swing finish; it must take 250 in all.
        for (int step = 0; step < 400 && Game.Hud.curHP == 1720; step++) game.Run("wait 0.1");
        game.Run("wait 0.7");
        Assert.Equal(1470, Game.Hud.curHP);
    }

    [Fact]
    public void OrcWalksFromWaypointOneOnAndChasesThePlayerWithinTwenty()
    {
        Game game = new Game();
        Transform orc = GameObject.Find("Orc").transform;
        game.Run("wait 2.5");
        // At 2.5 s the orc is at x 100 to one decimal, and by 6 s at x 110 to 120, following its
        // waypoints.
        Assert.Equal(100, orc.position.x, 1);
        Assert.InRange(orc.position.z, -130f, -124f);
        game.Run("wait 3.5");
        Assert.InRange(orc.position.x, 110f, 120f);
        Assert.InRange(orc.position.z, -123f, -119f);
        game.Run("at 125 0 -110");
        game.Run("wait 3");
        Assert.Equal(1, Attackers);
        Assert.True(Game.Hud.curHP < 2000);
        Assert.True(orc.animation.IsPlaying("punch"));
    }

    [Fact]
    public void OrcWaitsForAFreeSlotAndThenChasesBeyondTwentyUnits()
    {
        Game game = new Game();
        Transform orc = GameObject.Find("Orc").transform;
        game.Run("at 115 0 -105");
        SpawnGolem(115, -95);
        SpawnGolem(110, -95);
        game.Run("wait 6");
        Assert.Equal(2, Attackers);
        // Two golems fill the cap of two, so the orc must keep to its waypoints below z -120.
        Assert.True(orc.position.z < -120, "orc left its waypoints: " + orc.position);
        game.Run("at 140 0 -105");
        game.Run("wait 3");
        Assert.Equal(1, Attackers);
        float x = orc.position.x;
        game.Run("at 0 0 -100");
        game.Run("wait 1");
        Assert.Equal(1, Attackers);
        // Now well over 20 units off, the orc must still chase, gaining over 4 units west within a
        // second.
        Assert.True(orc.position.x < x - 4, "orc stopped chasing at " + orc.position);
    }

    [Fact]
    public void SwordHitShowsTheHpLabelAndAKilledGolemPaysFortyGoldAndLeavesTheWave()
    {
        Game game = new Game();
        game.Run("wait 15.5");
        GameObject golem = Named("Golem(Clone)")[0];
        game.Run("key e");
        game.Run("wait 0.3");
        game.Run(At(golem.transform.position.x, golem.transform.position.z - 3));
        // One sword hit leaves the golem at 250 of 300; the label must sit within 0.01 of the
        // viewport point 3 units above it.
        Assert.Contains("hpLabel(Clone): 250  /  300", game.Run("wait 0.1"));
        ObjectLabel label = null;
        foreach (ObjectLabel each in Object.FindObjectsOfType(typeof(ObjectLabel)))
        {
            if (each.target == golem.transform) label = each;
        }
        Vector3 over = Camera.main.WorldToViewportPoint(golem.transform.position + Vector3.up * 3);
        Assert.True((label.transform.position - over).magnitude < 0.01f);
        Assert.DoesNotContain("hpLabel(Clone)", game.Run("wait 1.5"));
        Kill(golem);
        string death = game.Run("wait 0.1");
        Assert.Contains("hpLabel(Clone): x_X", death);
        // The kill pays 40 gold, 100 to 140, and the label turns to x_X.
        Assert.Contains("goldNumber: 140 GP", death);
        Assert.True(golem.animation.IsPlaying("Die"));
        // The body stays for the Die clip: still counted at 1.8 s, destroyed with its label by 2.1
        // s.
        Assert.Contains("Monesters Left: 25", game.Run("wait 1.8"));
        Assert.False(golem == null);
        Assert.Contains("Monesters Left: 24", game.Run("wait 0.3"));
        Assert.True(golem == null && label == null);
    }

    [Fact]
    public void EachMonsterTypePaysItsGoldAndIsRemovedAfterItsDeathClip()
    {
        Game game = new Game();
        game.Run("wait 17.2");
        GameObject troll = Named("Troll(Clone)")[0];
        GameObject boss = GameObject.Find("Boss");
        GameObject orc = GameObject.Find("Orc");
        Kill(troll);
        Kill(boss);
        Kill(orc);
        string death = game.Run("wait 0.1");
        // Troll, Boss and Orc together pay 515, 100 to 615; the count going 25 to 23 shows the Orc
        // is not counted.
        Assert.Contains("goldNumber: 615 GP", death);
        Assert.Contains("sound: boss4", death);
        Assert.True(troll.animation.IsPlaying("death") && orc.animation.IsPlaying("death") && boss.animation.IsPlaying("Die"));
        game.Run("wait 0.7");
        // The troll and orc are gone within 0.8 s, the Boss only between 0.8 s and 2.2 s.
        Assert.True(troll == null && orc == null);
        Assert.False(boss == null);
        Assert.Contains("Monesters Left: 23", game.Run("wait 1.4"));
        Assert.True(boss == null);
    }
}
