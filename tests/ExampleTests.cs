using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The scroll-view UI library's examples (jobs 25-28), each played through the player.</summary>
public class ExampleTests
{
    /// <summary>What `show` prints of each cell: object name, alpha and text, in order.</summary>
    static List<(string cell, string alpha, string text)> Cells(Game game) =>
        Regex.Matches(game.Run("show"), "^(Cell\\d+) (?:image=none alpha=(\\S+) )?text=\"(.*)\"$", RegexOptions.Multiline)
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value)).ToList();

    [Theory]
    [InlineData("Example01Scene")]
    [InlineData("Example03Scene")]
    public void TheCellsShowCell0OnwardsAndFollowADrag(string scene)
    {
        var game = new Game(Game.NewPrefs(), scene);
        Assert.Equal($"scene {scene}\n", game.Run());
        Assert.Equal(new[] { "Cell 0", "Cell 1", "Cell 2", "Cell 3" }, Cells(game).Select(c => c.text));
        game.Run("click OnDrag 10");
        Assert.Equal(Enumerable.Range(7, 7).Select(i => "Cell " + i), Cells(game).Select(c => c.text));
        // Past the end the position stops on the last of the twenty items.
        game.Run("click OnDrag 50");
        Assert.Equal(Enumerable.Range(16, 4).Select(i => "Cell " + i), Cells(game).Select(c => c.text));
    }

    [Fact]
    public void PressingACellScrollsToItAndSelectsIt()
    {
        var game = new Game(Game.NewPrefs(), "Example02Scene");
        game.Run();
        var before = Cells(game);
        Assert.Equal("1", before.Single(c => c.text == "Cell 0").alpha);
        Assert.DoesNotContain(before, c => c.text == "Cell 6");

        game.Run("click OnPressedCell " + before.Single(c => c.text == "Cell 3").cell, "wait 0.5");
        var after = Cells(game);
        // Centred on Cell 3: Cell 0 to Cell 6 show, and only Cell 3 is marked.
        Assert.Equal(Enumerable.Range(0, 7).Select(i => "Cell " + i), after.Select(c => c.text).Order());
        Assert.Equal(new[] { "Cell 3" }, after.Where(c => c.alpha == "1").Select(c => c.text));
        Assert.Equal("0.77", after.Single(c => c.text == "Cell 0").alpha);
    }

    [Fact]
    public void TheMaskFollowsTheCooldown()
    {
        var game = new Game(Game.NewPrefs(), "CooldownScene");
        float CutOff() => float.Parse(Regex.Match(game.Run("show"), "cutoff=(\\S+)").Groups[1].Value, CultureInfo.InvariantCulture);
        game.Run();
        Assert.Equal(0, CutOff());
        game.Run("click OnPointerDown CooldownButton", "wait 0.5");
        Assert.InRange(CutOff(), 0.45f, 0.6f);
        game.Run("wait 0.6");
        Assert.Equal(1, CutOff());
    }
}
