/*
 * Drives the Game through scripted clicks and checks its printed output for the learning scenes:
 * stepping through the numbers 1 to 20, answering which slot shows the question's number, and
 * matching pairs. Each test starts a Game on fresh prefs and opens a scene by its menu number. It
 * then reads `show` output through Shown into a name-to-image map, and later clicks are chosen
 * from that map. In the answer and pair scenes, each earned reward is followed by button 0 for a
 * new board, and button 1 finally returns Home.
 */
using System.Text.RegularExpressions;
using Xunit;

public class LearningTests
{
    /// <summary>The clips that say the numbers 1 to 20.</summary>
    static readonly string[] Words = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
        "ele", "twel", "thirtin", "fourtin", "fiftin", "sixtin", "seventin", "eighttin", "ninetin", "twenty" };

    /// <summary>
    /// Reward art in the order rounds earn it; the reward tests play one round for each entry, four
    /// rounds in all.
    /// </summary>
    static readonly string[] Rewards = { "matchGoodSpr", "matchVeryGoodSpr", "matchGreatSpr", "matchExcellentSpr" };

    /// <summary>What `show` printed of each image: the number or art it shows, null where it is disabled.</summary>
    static Dictionary<string, string> Shown(string text) =>
        Regex.Matches(text, @"^(\S+) image=(\S+) alpha=\S+( disabled)?$", RegexOptions.Multiline)
            .ToDictionary(m => m.Groups[1].Value, m => m.Groups[3].Success ? null : m.Groups[2].Value);

    /// <summary>
    /// Takes the number as text, as Shown yields it: "1" gives "sound one\n" through Words[0], and
    /// any value outside 1 to 20 throws.
    /// </summary>
    static string Says(string number) => "sound " + Words[int.Parse(number) - 1] + "\n";

    /// <summary>Presses a button; checks that the number is then shown and said (SpelOnly also shows
    /// its picture, CountOnly as many candies).</summary>
    static void Step(Game game, string command, int number, int menu)
    {
        // Run takes the command and show together, and every check below searches the one string
        // it returns.
        var text = game.Run(command, "show");
        Assert.Contains(Says(number.ToString()), text);
        // The number may sit on nAnimator or nAnimatorBack; the trailing space keeps image=1 from
        // also matching image=12.
        Assert.Matches($"\nnAnimator(Back)? image={number} ", text);
        if (menu == 2) Assert.Contains($"\nQ1 image={number} ", text);
        // CountOnly must print exactly as many Candy lines as the number, e.g. three Candy lines
        // for 3.
        if (menu == 1) Assert.Equal(number, Regex.Matches(text, @"\nCandy\d+ ").Count);
    }

    /// <summary>
    /// Buttons as traced here: 1 steps back and wraps 1 to 20, 0 steps forward and wraps 20 to 1, 3
    /// keeps 2 and says it again, and 2 leaves for Home.
    /// </summary>
    [Theory]
    [InlineData(0, "Click_Event_Num_Only")] // NumbersOnly
    [InlineData(2, "Click_Event")] // SpelOnly
    [InlineData(1, "Click_Event")] // CountOnly
    public void NextAndPreviousStepThroughOneToTwentyAndSayTheNumber(int menu, string button)
    {
        var game = new Game(Game.NewPrefs());
        Step(game, $"click changeScene {menu}", 1, menu);
        Step(game, $"click {button} 1", 20, menu);
        Step(game, $"click {button} 0", 1, menu);
        Step(game, $"click {button} 0", 2, menu);
        Step(game, $"click {button} 3", 2, menu);
        Assert.Contains("scene Home", game.Run($"click {button} 2"));
    }

    /// <summary>Taps the answer slot that shows the question's number, or one that does not.</summary>
    static string Answer(Game game, Dictionary<string, string> board, bool right)
    {
        // Slots 1 to 3 sit on buttons 2 to 4, hence slot + 1; First takes the lowest slot whose
        // match with srAniQ1 equals right, and throws if no slot fits.
        var slot = Enumerable.Range(1, 3).First(i => (board["srAniA" + i] == board["srAniQ1"]) == right);
        return game.Run($"click Click_Event {slot + 1}", "show");
    }

    [Theory]
    [InlineData(4)] // FindOnly
    [InlineData(5)] // SpelPowerOnly
    public void TheSlotShowingTheQuestionsNumberIsRightAndSixNetRightAnswersEarnTheNextReward(int menu)
    {
        var game = new Game(Game.NewPrefs());
        var board = Shown(game.Run($"click changeScene {menu}", "show"));
        // Button 5 says the number that srAniQ1 shows.
        Assert.Contains(Says(board["srAniQ1"]), game.Run("click Click_Event 5"));
        var text = Answer(game, board, false);
        Assert.Contains("sound Aud10\n", text);
        // A wrong answer plays Aud10 and leaves every image and disabled state as it was.
        Assert.Equal(board, Shown(text));
        var rights = 7; // after the wrong answer, seven right ones make six net
        foreach (var reward in Rewards)
        {
            // The loop answers rights - 1 times and the line after it once more, so the first
            // round takes 7 right answers and each later round 6.
            for (var i = 1; i < rights; i++)
            {
                text = Answer(game, board, true);
                Assert.Matches("sound Aud[1-9]\n", text);
                // Re-read after each right answer so that the next pick uses the images now shown.
                board = Shown(text);
                Assert.DoesNotContain(null, board.Values);
                Assert.DoesNotContain("matchGreatAni", board.Keys);
            }
            text = Answer(game, board, true);
            Assert.Matches("sound Aud[1-9]\n", text);
            // The last right answer of a round shows its reward on matchGreatAni and disables the
            // question slot.
            Assert.Equal(reward, Shown(text)["matchGreatAni"]);
            Assert.Null(Shown(text)["srAniQ1"]);
            // Half a second later _BG_Monkey is shown at full alpha.
            Assert.Contains("\n_BG_Monkey image=none alpha=1\n", game.Run("wait 0.5", "show"));
            board = Shown(game.Run("click Click_Event 0", "show"));
            rights = 6;
        }
        Assert.Contains("scene Home", game.Run("click Click_Event 1"));
    }

    [Fact]
    public void MatchingEveryPairOfTheBoardEarnsTheNextReward()
    {
        var game = new Game(Game.NewPrefs());
        var board = Shown(game.Run("click changeScene 3", "show"));
        string[] top = { "srAniA1", "srAniA2", "srAniA3" }, bottom = { "srAniB1", "srAniB2", "srAniB3" };
        // other is the first bottom slot not matching A1; buttons 2 to 4 pick top slots and 5 to 7
        // bottom slots.
        var other = Array.FindIndex(bottom, s => board[s] != board["srAniA1"]);
        var text = game.Run("click Click_Event 2", $"click Click_Event {5 + other}", "show");
        // A mismatched pair says the top slot's number, then plays Aud10 and changes nothing.
        Assert.Contains(Says(board["srAniA1"]) + "sound Aud10\n", text);
        Assert.Equal(board, Shown(text));
        foreach (var reward in Rewards)
        {
            Assert.DoesNotContain(null, board.Values);
            Assert.DoesNotContain("matchGreatAni", board.Keys);
            for (var a = 0; a < 3; a++)
            {
                // board stays the map from the round's start, so slots matched earlier keep their
                // numbers there even though the output now shows them as null.
                var b = Array.FindIndex(bottom, s => board[s] == board[top[a]]);
                text = game.Run($"click Click_Event {2 + a}", $"click Click_Event {5 + b}", "show");
                Assert.Contains(Says(board[top[a]]), text);
                Assert.Matches("sound Aud[1-9]\n", text);
                Assert.Null(Shown(text)[top[a]]);
                Assert.Null(Shown(text)[bottom[b]]);
            }
            // After the third pair, text holds the last pair's output, which must show the reward.
            Assert.Equal(reward, Shown(text)["matchGreatAni"]);
            Assert.Contains("\n_BG_Monkey image=none alpha=1\n", game.Run("wait 0.5", "show"));
            board = Shown(game.Run("click Click_Event 0", "show"));
        }
        Assert.Contains("scene Home", game.Run("click Click_Event 1"));
    }
}
