using Xunit;

public class SmokeTests
{
    [Fact]
    public void PlayReachesTheMainSceneWithItsHud()
    {
        Game game = new Game();
        string screen = game.Run("wait 0.1");
        Assert.Contains("goldNumber: 100 GP", screen);
    }
}
