/*
 * Checks the side puzzles (chest, magic book, runestone song and the dwarf's and mage's voice
 * lines) by moving the player with at and clicking, then reading printed sounds, GUI text and the
 * HUD's gold, HP and potion counts.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests
{
    static readonly int[] Song = { 1, 1, 2, 2, 3, 3, 2 };

    private static string Strike(Game game, params int[] stones)
    {
        string printed = "";
        foreach (int stone in stones)
        {
            // Stone n stands at x = -65 + 5n, so 1, 2 and 3 lie at -60, -55 and -50; each strike
            // stands on z -133, then steps to z -140.
            string x = (-65 + 5 * stone).ToString();
            printed += game.Run("at " + x + " 0 -133") + game.Run("at " + x + " 0 -140");
        }
        return printed;
    }

    private static void AssertInOrder(string printed, string voice, int lines)
    {
        int last = -1;
        for (int line = 1; line <= lines; line++)
        {
            // Searching from last + 1 makes each line follow the one before; a missing line gives
            // -1, which fails at > last.
            int at = printed.IndexOf("sound: " + voice + line, last + 1);
            Assert.True(at > last, voice + line + " missing or out of order");
            last = at;
        }
    }

    private static void AssertVoiceLines(string spot, string farSpot, string voice, int lines, string wait)
    {
        Game game = new Game();
        game.Run("at " + farSpot);
        Assert.DoesNotContain("sound: " + voice, game.Run("wait 1.1"));
        game.Run("at " + spot);
        string first = game.Run("wait 2.5");
        Assert.Contains("sound: " + voice + "1", first);
        Assert.DoesNotContain("sound: " + voice + "2", first);
        AssertInOrder(first + game.Run("wait " + wait), voice, lines);
    }

    [Fact]
    public void ChestPaysOnceWithinSixUnitsAndDisappears()
    {
        Game game = new Game();
        game.Run("at -80 0 -114");
        game.Run("wait 1");
        Assert.Equal(100, Game.Hud.gold);
        Assert.NotNull(GameObject.Find("Chest"));

        game.Run("at -80 0 -115");
        string near = game.Run("wait 1.5");
        // One unit nearer pays once, as splitting on the win sound gives two parts: gold 100 to
        // 350, potions 2 to 3 and 2 to 4.
        Assert.Equal(2, near.Split("sound: win").Length);
        Assert.Contains("goldNumber: 350 GP", near);
        Assert.Equal(3, Game.Hud.healthPotions);
        Assert.Equal(4, Game.Hud.manaPotions);
        Assert.Null(GameObject.Find("Chest"));
    }

    [Fact]
    public void BookShowsNearbyAndFiveHitsWinGoldAndPotionsOnce()
    {
        Game game = new Game();
        game.Run("at -120 0 -84.5");
        Assert.DoesNotContain("[magicBook]", game.Run("wait 2"));
        game.Run("at -120 0 -80");
        Assert.Contains("[magicBook] magicBookTexture", game.Run("wait 0.5"));

        for (int hit = 0; hit < 5; hit++)
        {
            game.Run("click point1");
        }
        // Five hits pay 200 gold and three more of each potion, and the book stays away.
        string won = game.Run("wait 0.1");
        Assert.Contains("sound: win", won);
        Assert.Contains("goldNumber: 300 GP", won);
        Assert.DoesNotContain("[magicBook]", won);
        Assert.Equal(5, Game.Hud.healthPotions);
        Assert.Equal(5, Game.Hud.manaPotions);
        Assert.DoesNotContain("[magicBook]", game.Run("wait 4.5"));
    }

    [Fact]
    public void BookCostsHpAfterTenMissesNotCountingHitsAndComesBack()
    {
        Game game = new Game();
        game.Run("at -120 0 -80");
        game.Run("wait 2");
        for (int hit = 0; hit < 4; hit++)
        {
            game.Run("click point1");
        }
        game.Run("wait 4");
        // Four hits are not enough: HP holds at 2000 for 6 s, then drops 300 with no gold, and the
        // book returns with its hit count at 0.
        Assert.Equal(2000, Game.Hud.curHP);

        string failed = game.Run("wait 2");
        Assert.Equal(1700, Game.Hud.curHP);
        Assert.DoesNotContain("[magicBook]", failed);
        Assert.Equal(100, Game.Hud.gold);
        Assert.Contains("[magicBook] magicBookTexture", game.Run("wait 4"));
        Assert.Contains("hitNumber: 0", game.Run("wait 0.1"));
    }

    [Fact]
    public void RuneSongLightsTheLightAndPaysFifteenSecondsLater()
    {
        Game game = new Game();
        Assert.DoesNotContain("sound: note", Strike(game, 1, 2, 3));
        string song = Strike(game, Song);
        Assert.Contains("sound: note1", song);
        Assert.Contains("sound: runeSong", song);
        Assert.Contains("Eternal Light1 at (-55.0, 5.0, -130.0) shown", game.Run("look"));

        // The reward comes between 14.5 s and 15.1 s: 500 gold, five of each potion and the light
        // hidden.
        game.Run("wait 14.5");
        Assert.Equal(100, Game.Hud.gold);
        game.Run("wait 0.6");
        Assert.Equal(600, Game.Hud.gold);
        Assert.Equal(5, Game.Hud.healthPotions);
        Assert.Equal(5, Game.Hud.manaPotions);
        Assert.Contains("Eternal Light1 at (-55.0, 5.0, -130.0) hidden", game.Run("look"));
    }

    [Fact]
    public void WrongRunestoneStartsTheSongOver()
    {
        Game game = new Game();
        // Step trace: 1 gives 1, the wrong 2 resets to 0, 3 keeps 0, then 1, 1 give 2; a 3 where
        // the song wants 2 resets, and 1 starts over.
        Strike(game, 1, 2, 3, 1, 1);
        runeSong song = Game.Get<runeSong>("Runestone1");
        Assert.Equal(2, song.step);
        Strike(game, 3);
        Assert.Equal(0, song.step);
        Strike(game, 1);
        Assert.Equal(1, song.step);
    }

    [Fact]
    public void DwarfAndMageSayTheirLinesOneAfterAnotherWithinTenUnits()
    {
        AssertVoiceLines("-140 0 -95", "-140 0 -89.5", "dwarf", 6, "10.5");
        AssertVoiceLines("-100 0 -135", "-100 0 -129.5", "mage", 5, "8.5");
    }
}
