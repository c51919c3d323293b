/*
 * Each test drives a new Game, either left at the menu by Game(true) or already played into the
 * main scene, through typed commands, then checks the printed text or fields read via Game.Get and
 * Game.Hud. Run returns only what its own command printed, so each Contains or DoesNotContain
 * covers just that stretch of time.
 */
using UnityEngine;
using Xunit;

public class MenuAndHudTests
{
    [Fact]
    public void PlayKeyClicksFadesTheMusicAndLoadsTheMainSceneAfterThreeSeconds()
    {
        Game game = new Game(true);
        AudioSource music = GameObject.Find("Music").audio;
        Assert.Contains("sound: click", game.Run("key p"));
        // At 0.97 s the volume must round to 0.60 at two decimals, so the fade has begun but not
        // ended.
        game.Run("wait 0.97");
        Assert.Equal(0.6f, music.volume, 2);
        // These bound the load: not printed between 0.97 s and 2.87 s, printed by 3.07 s, with the
        // music already silent.
        Assert.DoesNotContain("level: mainScene", game.Run("wait 1.9"));
        Assert.Equal(0f, music.volume);
        Assert.Contains("level: mainScene", game.Run("wait 0.2"));
    }

    [Fact]
    public void CreditsKeyShowsCreditsDisablesPlayAndReturnsToTheMenu()
    {
        Game game = new Game(true);
        Assert.Contains("[Menu] creditsTexture", game.Run("key c"));
        Assert.False(Game.Get<playButton>("PlayButton").enable);
        Assert.DoesNotContain("sound: click", game.Run("key p"));
        // Half a second is enough for the credits to close.
        game.Run("wait 0.5");
        Assert.Contains("[Menu] menuTexture", game.Run("key c"));
        Assert.True(Game.Get<playButton>("PlayButton").enable);
    }

    [Fact]
    public void CreditsDoNotCloseBeforeHalfASecond()
    {
        Game game = new Game(true);
        game.Run("key c");
        game.Run("wait 0.3");
        Assert.Contains("[Menu] creditsTexture", game.Run("key c"));
    }

    [Fact]
    public void CreditsTapOpensOnlyAfterTheFirstSecondAndATouchCloses()
    {
        Game game = new Game(true);
        Assert.Contains("[Menu] menuTexture", game.Run("tap CreditsButton"));
        game.Run("wait 1");
        Assert.Contains("[Menu] creditsTexture", game.Run("tap CreditsButton"));
        game.Run("wait 0.5");
        Assert.Contains("[Menu] menuTexture", game.Run("tap CreditsButton"));
        Assert.True(Game.Get<playButton>("PlayButton").enable);
    }

    [Fact]
    public void HudShowsClockCountersAndHpKeyAddsUpToMax()
    {
        Game game = new Game();
        string screen = game.Run("wait 1");
        Assert.Contains("clockText: Next Wave in:  0:13", screen);
        Assert.Contains("goldNumber: 100 GP", screen);
        Assert.Contains("HealthNumber: 2", screen);
        Assert.Contains("ManaNumber: 2", screen);
        Assert.Contains("waveText: Wave: 0 / 5", screen);
        Assert.Contains("monstersLeftText: Monesters Left: 0", screen);
        Assert.Contains("CastleLifeText: Castle Life: 1000 / 1000", screen);
        game.Run("key h");
        // The second and third presses together reach only 3000, the cap this test expects.
        Assert.Equal(2500f, Game.Hud.curHP);
        game.Run("key h");
        game.Run("key h");
        Assert.Equal(3000f, Game.Hud.curHP);
        Assert.Contains("quit", game.Run("key escape"));
    }

    [Fact]
    public void DeathRespawnsAtSpawnCubeCostsCastleLifeAndEmptyCastleShowsGameOver()
    {
        Game game = new Game();
        // Zeroing curHP directly is enough; the death is handled within the next 0.1 s.
        Game.Hud.curHP = 0;
        string died = game.Run("wait 0.1");
        Assert.Contains("sound: playerDeath", died);
        Assert.DoesNotContain("gameOver", died);
        // Respawn puts the body on the spawn cube with 3000 HP, and the death costs 100 castle
        // life, 1000 to 900.
        Assert.Equal(GameObject.Find("SpawnLocationCube").transform.position, GameObject.Find("PlayerBody").transform.position);
        Assert.Equal(3000f, Game.Hud.curHP);
        Assert.Equal(900f, Game.Hud.nexusCurrentLife);
        // With 50 left, a further death must show 0 / 1000 and draw the gameOver texture.
        Game.Hud.nexusCurrentLife = 50;
        Game.Hud.curHP = 0;
        string over = game.Run("wait 0.1");
        Assert.Contains("CastleLifeText: Castle Life: 0 / 1000", over);
        Assert.Contains("gui: texture gameOver", over);
    }

    [Fact]
    public void PotionTapsDrinkOneAndAdd750()
    {
        Game game = new Game();
        game.Run("wait 1");
        game.Run("tap healthPotionButton");
        string screen = game.Run("tap manaPotionButton");
        Assert.Contains("HealthNumber: 1", screen);
        Assert.Contains("ManaNumber: 1", screen);
        // Each potion adds 750, so curHP 2000 becomes 2750 and curMana 1500 becomes 2250.
        Assert.Equal(2750f, Game.Hud.curHP);
        Assert.Equal(2250f, Game.Hud.curMana);
    }

    [Fact]
    public void HealthPotionWaitsASecondBetweenDrinksAndNeedsOneLeft()
    {
        Game game = new Game();
        game.Run("wait 1");
        game.Run("tap healthPotionButton");
        Assert.Contains("HealthNumber: 1", game.Run("tap healthPotionButton"));
        game.Run("wait 1");
        game.Run("tap healthPotionButton");
        // Both potions are now drunk; the lowered HP shows that a tap with none left restores
        // nothing.
        Game.Hud.curHP = 1000;
        game.Run("wait 1");
        Assert.Contains("HealthNumber: 0", game.Run("tap healthPotionButton"));
        Assert.Equal(1000f, Game.Hud.curHP);
    }

    [Fact]
    public void SkipClickSetsTheClockToFiveSeconds()
    {
        Game game = new Game();
        game.Run("click skipButton");
        // Skip sets exactly 5; 0.1 s later 4.9 s remain and print as 0:04, so shown seconds are
        // cut down, not rounded.
        Assert.Equal(5f, Game.Hud.clockTime);
        Assert.Contains("clockText: Next Wave in:  0:04", game.Run("wait 0.1"));
    }

    [Fact]
    public void SkipIsIgnoredInTacticsAndOnceTheClockRanOut()
    {
        Game game = new Game();
        Game.Hud.tacticsButtonScript.inTactics = true;
        game.Run("click skipButton");
        // In tactics the clock must stay where it was, above 14 s, instead of jumping to 5.
        Assert.True(Game.Hud.clockTime > 14);
        Game.Hud.tacticsButtonScript.inTactics = false;
        Game.Hud.clockTime = 0.05f;
        game.Run("wait 0.1");
        // Once the clock passes zero its text is blank, and a later skip must leave clockTime
        // negative.
        Assert.Equal("", Game.Get<GUIText>("clockText").text);
        game.Run("click skipButton");
        Assert.True(Game.Hud.clockTime < 0);
    }

    [Fact]
    public void BoomFromTheChestIsRemovedAfterItsTime()
    {
        Game game = new Game();
        game.Run("at -80 0 -118");
        // The boom must exist 0.5 s and 1.3 s after reaching this spot and be gone by 1.5 s.
        game.Run("wait 0.5");
        Assert.NotNull(GameObject.Find("boom(Clone)"));
        game.Run("wait 0.8");
        Assert.NotNull(GameObject.Find("boom(Clone)"));
        game.Run("wait 0.2");
        Assert.Null(GameObject.Find("boom(Clone)"));
    }

    [Fact]
    public void ManagerUnloadsUnusedAssetsAfterTenSeconds()
    {
        Game game = new Game();
        // The message must fall between 9.8 s and 10.1 s after the constructor returns.
        Assert.DoesNotContain("unused assets unloaded", game.Run("wait 9.8"));
        Assert.Contains("unused assets unloaded", game.Run("wait 0.3"));
    }

    [Fact]
    public void MapButtonsAreDrawn()
    {
        Game game = new Game();
        string screen = game.Run("wait 0.1");
        Assert.Contains("gui: button mapTexture at (640, 10, 120, 48)", screen);
        Assert.Contains("gui: button \"Map\" at (15, 15, 200, 200)", screen);
    }

    [Fact]
    public void GlobeClickStepsItTowardThePointerAndADragCarriesIt()
    {
        Game game = new Game();
        // The drag's expected position implies an 800 by 480 screen, so (60, 300) is viewport
        // (0.075, 0.625); one 0.04 s wait must bring the globe to x below 0.1 and y above 0.6.
        Input.Click(new Vector3(60, 300, 0));
        game.Run("wait 0.04");
        Vector3 position = GameObject.Find("globe").transform.position;
        Assert.True(position.x < 0.1f && position.y > 0.6f);

        // Read as start point plus offset, the drag ends at (90, 282), and the globe must sit
        // exactly at that viewport point.
        game.Run("drag 80 288 10 -6");
        position = GameObject.Find("globe").transform.position;
        Assert.Equal(new Vector3(90f / 800, 282f / 480, 0), position);
    }

    [Fact]
    public void OldTowerSpotTapRunsItsSelected()
    {
        Game game = new Game();
        string tapped = game.Run("tap oldTowerSpot");
        Assert.Contains("log: 44444", tapped);
        Assert.Contains("sound: ding", tapped);
    }

    [Fact]
    public void TestScriptTurnsItsCameraBackOn()
    {
        Game game = new Game();
        Camera camera = Game.Get<Camera>("Main Camera");
        camera.enabled = false;
        game.Run("wait 0.1");
        Assert.True(camera.enabled);
    }
}
