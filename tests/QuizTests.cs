/*
 * Plays each quiz scene from Home, where the answer is the number after, before or between the
 * shown ones, or the largest or smallest of them, and checks sounds, rewards and the way back
 * Home. Play opens a scene by number and reads the question and answer slots from show output.
 * Each turn, the local Right finds the right slot from the question numbers in the latest shown.
 */
using System.Text.RegularExpressions;
using Xunit;

public class QuizTests
{
    static readonly string[] Words = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
        "ele", "twel", "thirtin", "fourtin", "fiftin", "sixtin", "seventin", "eighttin", "ninetin", "twenty" };

    [Fact] public void AfterOnlyAsksTheNumberAfter() => Play(6, "srAniA", q => q[0] + 1, says: true);
    [Fact] public void BeforeOnlyAsksTheNumberBefore() => Play(7, "srAniA", q => q[0] - 1, says: true);
    /// <summary>
    /// Between takes the midpoint of the two question numbers, e.g. 4 and 6 give 5.
    /// </summary>
    [Fact] public void BetweenOnlyAsksTheNumberBetween() => Play(8, "srAniA", q => (q[0] + q[1]) / 2, says: true);
    /// <summary>
    /// Largest and Smallest pick among the question slots themselves.
    /// </summary>
    [Fact] public void LargestOnlyAsksTheLargest() => Play(9, "srAniQ", q => q.Max());
    [Fact] public void SmallestOnlyAsksTheSmallest() => Play(10, "srAniQ", q => q.Min());

    /// <summary>The numbers that `show` prints on the slots so named.</summary>
    static int[] Numbers(string shown, string slots) =>
        Regex.Matches(shown, $@"^{slots}\d image=(\d+)", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray();

    /// <summary>Opens the scene from Home and plays it: the question said, a wrong answer, then
    /// right answers, found from the question's numbers, up to the first two rewards; then Home.</summary>
    static void Play(int scene, string answers, Func<int[], int> right, bool says = false)
    {
        var game = new Game(Game.NewPrefs());
        game.Run("click changeScene " + scene);
        var shown = game.Run("show");
        int Right()
        {
            // Right reads the captured shown, so it sees whatever show printed last, and it
            // asserts that exactly one answer slot holds the value.
            var n = right(Numbers(shown, "srAniQ"));
            Assert.Single(Numbers(shown, answers), n);
            return Array.IndexOf(Numbers(shown, answers), n);
        }
        if (says) Assert.Equal($"sound {Words[Numbers(shown, "srAniQ")[0] - 1]}\n", game.Run("click Click_Event 5"));
        // Answer index i is on button i + 2; the next index modulo the slot count is a wrong slot,
        // e.g. with three slots and the right one at index 2, button 2.
        Assert.Equal("sound Aud10\n", game.Run($"click Click_Event {(Right() + 1) % Numbers(shown, answers).Length + 2}"));
        Assert.Equal(shown, game.Run("show"));
        // After one wrong answer, 7 right answers make six net for the first reward, then 6 more
        // earn the second.
        foreach (var (rights, reward) in new[] { (7, "matchGoodSpr"), (6, "matchVeryGoodSpr") })
        {
            for (var i = 1; i <= rights; i++)
            {
                Assert.Matches(@"^sound Aud[1-9]\n$", game.Run($"click Click_Event {Right() + 2}"));
                shown = game.Run("show");
                // Only the answer that earns the reward leaves a disabled line in show.
                Assert.Equal(i < rights, !shown.Contains(" disabled"));
            }
            Assert.Contains($"\nmatchGreatAni image={reward} alpha=1\n", shown);
            // The monkey reaches full alpha only after the 0.5 wait.
            Assert.DoesNotContain("_BG_Monkey image=none alpha=1\n", shown);
            Assert.Contains("\n_BG_Monkey image=none alpha=1\n", game.Run("wait 0.5", "show"));
            shown = game.Run("click Click_Event 0", "show");
            Assert.DoesNotContain("matchGreatAni", shown);
        }
        Assert.Contains("scene Home\n", game.Run("click Click_Event 1"));
    }
}
