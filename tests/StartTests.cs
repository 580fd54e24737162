/*
 * Launches on fresh prefs and checks that Home comes first and that menu button 1 opens CountOnly,
 * saying one and showing Candy1.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void HomeStartsAndItsMenuButtonOpensTheCountingScene()
    {
        var game = new Game(Game.NewPrefs());
        Assert.StartsWith("scene Home", game.Run());
        var shown = game.Run("click changeScene 1", "show");
        Assert.Contains("scene CountOnly", shown);
        Assert.Contains("sound one", shown);
        Assert.Contains("\nCandy1", shown);
    }
}
