using System.Text.RegularExpressions;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// The order matters: the test opens Scenes[i] with "click changeScene i", so each name's index
    /// is the argument its menu button passes.
    /// </summary>
    static readonly string[] Scenes = { "NumbersOnly", "CountOnly", "SpelOnly", "MatchOnly", "FindOnly", "SpelPowerOnly", "AfterOnly", "BeforeOnly", "BetweenOnly", "LargestOnly", "SmallestOnly" };

    [Fact]
    public void HomeStartKeepsTheScreenAwakeStartsTheStoreRegistersNotificationsAndHidesRestore()
    {
        var game = new Game(Game.NewPrefs());
        var started = game.Run();
        Assert.Contains("screen stays awake", started);
        Assert.Contains("store initialised", started);
        Assert.Contains("notifications registered YOUR_ONESIGNAL_APP_ID", started);
        var shown = game.Run("show");
        Assert.NotNull(Game.Shown(shown, "UpgradeObj"));
        Assert.Null(Game.Shown(shown, "Restore"));
    }

    [Fact]
    public void MenuButtonsOpenEachLearningSceneAndTheBackKeyReturnsHome()
    {
        var game = new Game(Game.NewPrefs());
        for (var i = 0; i < Scenes.Length; i++)
        {
            Assert.Contains("scene " + Scenes[i], game.Run("click changeScene " + i));
            var back = game.Run("key Escape");
            Assert.Contains("scene Home", back);
            Assert.DoesNotContain("quit", back);
        }
        // Index 13 leads to Home. Escape there quits and loads no scene, unlike Escape from a
        // learning scene, which goes back to Home without quitting.
        Assert.Contains("scene Home", game.Run("click changeScene 13"));
        var quit = game.Run("key Escape");
        Assert.Contains("quit", quit);
        Assert.DoesNotContain("scene", quit);
    }

    [Fact]
    public void MenuQuitsAndOpensTheStorePages()
    {
        var game = new Game(Game.NewPrefs());
        // Indexes 14 and 15 both open the app's store page, 16 opens the publisher search and 12
        // quits.
        Assert.Contains("url market://details?id=com.example.numbersapp", game.Run("click changeScene 14"));
        Assert.Contains("url market://details?id=com.example.numbersapp", game.Run("click changeScene 15"));
        Assert.Contains("url market://search?q=pub:Example%20Studio", game.Run("click changeScene 16"));
        Assert.Contains("quit", game.Run("click changeScene 12"));
    }

    [Fact]
    public void AnUnpaidPurchaseLeavesTheUpgradeShown()
    {
        var prefs = Game.NewPrefs();
        var game = new Game(prefs);
        Assert.Contains("store refused purchase kids_math_num_sku", game.Run("click changeScene 11"));
        Assert.NotNull(Game.Shown(game.Run("show"), "UpgradeObj"));
        game.Stop();
        Assert.NotNull(Game.Shown(new Game(prefs).Run("show"), "UpgradeObj"));
    }

    [Fact]
    public void APaidPurchaseHidesTheUpgradeAndStopsTheAds()
    {
        var prefs = Game.NewPrefs();
        var game = new Game(prefs);
        game.Run();
        // The store would call the listener this way once the player paid; the stand-in never does.
        var engine = game.Type("Stubs.Engine");
        // The game's types live in the Game's own load context, so the test can't name them
        // directly. It asks each registered object for a MainMenu component by Type and takes the
        // first that has one.
        var menu = ((IEnumerable<object>)engine.GetProperty("Objects").GetValue(null))
            .Select(o => o.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(o, new object[] { game.Type("MainMenu") }))
            .First(c => c != null);
        // The private iapMan field holds the listener whose ProcessPurchase the store would call;
        // the purchase is handed to it with the upgrade's product id.
        var store = menu.GetType().GetField("iapMan", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(menu);
        var product = Activator.CreateInstance(game.Type("UnityEngine.Purchasing.Product"), "kids_math_num_sku");
        store.GetType().GetMethod("ProcessPurchase").Invoke(store, new[] { Activator.CreateInstance(game.Type("UnityEngine.Purchasing.PurchaseEventArgs"), product) });

        Assert.Null(Game.Shown(game.Run("show"), "UpgradeObj"));
        // Without the purchase, the fourth menu round trip shows an ad (see the next fact), and 20
        // learning clicks pass the seventeenth that shows one. Neither may print an ad here, and
        // the hidden upgrade must stay hidden after a restart.
        for (var i = 0; i < 4; i++) Assert.DoesNotContain("ad interstitial", game.Run("click changeScene 1", "key Escape"));
        for (var i = 0; i < 20; i++) game.Run("click changeScene 1");
        Assert.DoesNotContain("ad interstitial", game.Run(Enumerable.Repeat("click Click_Event 0", 20).ToArray()));
        game.Stop();
        Assert.Null(Game.Shown(new Game(prefs).Run("show"), "UpgradeObj"));
    }

    [Fact]
    public void MenuChangesShowAnInterstitialEverySecondTimeOnceLoaded()
    {
        var game = new Game(Game.NewPrefs());
        // Rounds 1 to 8 each open scene 1 and go back. Ads show on rounds 4, 6 and 8: every second
        // round, and none before the fourth.
        var shown = Enumerable.Range(1, 8).Where(_ => game.Run("click changeScene 1", "key Escape").Contains("ad interstitial shown")).ToArray();
        Assert.Equal(new[] { 4, 6, 8 }, shown);

        // The ad service reports a failed load (no network, no fill) this way; the stand-in never does.
        game.Type("AdmobAds").GetMethod("HandleInterstitialFailedToLoad").Invoke(null, new object[] { null, null });
        Assert.Contains("ad interstitial loaded ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID child-directed\n", game.Run("click changeScene 1", "key Escape"));
        Assert.Contains("ad interstitial shown", game.Run("click changeScene 1", "key Escape"));
    }

    [Fact]
    public void LearningButtonsShowAnInterstitialEverySeventeenthTimeCountingAcrossRestarts()
    {
        var prefs = Game.NewPrefs();
        var game = new Game(prefs);
        game.Run("click changeScene 1");
        // The count survives the restart: 10 clicks here and 6 after the relaunch make 16 with no
        // ad, the 17th click shows one, and the next 16 clicks show none.
        Assert.DoesNotContain("ad interstitial shown", game.Run(Enumerable.Repeat("click Click_Event 0", 10).ToArray()));
        game.Stop();

        game = new Game(prefs);
        game.Run("click changeScene 1");
        Assert.DoesNotContain("ad interstitial shown", game.Run(Enumerable.Repeat("click Click_Event 0", 6).ToArray()));
        Assert.Contains("ad interstitial shown", game.Run("click Click_Event 0"));
        Assert.DoesNotContain("ad interstitial shown", game.Run(Enumerable.Repeat("click Click_Event 0", 16).ToArray()));
    }

    [Fact]
    public void RateAndShareTapsOpenTheirAddressesReloadHomeAndQuit()
    {
        var game = new Game(Game.NewPrefs());
        game.Run();
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.Kids123learningNumbers.Free", game.Run("tap RateApp"));
        Assert.Contains("&link=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.Kids123learningNumbers.Free&name=Kids+123", game.Run("tap facebook"));
        Assert.StartsWith("url http://twitter.com/intent/tweet?text=Hi%2C+I+like", game.Run("tap twitter"));
        Assert.Contains("url https://plus.google.com/share?url=https://play.google.com/", game.Run("tap googleplus"));
        Assert.StartsWith("scene Home", game.Run("tap Home"));
        // Exit prints only the quit, with no scene load.
        Assert.Equal("quit", game.Run("tap Exit").Trim());
    }

    [Fact]
    public void GamePromotionTapsOpenTheShippedAddresses()
    {
        var game = new Game(Game.NewPrefs());
        game.Run();
        for (var i = 1; i <= 4; i++)
            Assert.Equal("url market://details?id=com.example.game" + i, game.Run("tap Game" + i).Trim());
        // A locked promotion opens nothing and prints nothing.
        Assert.Equal("", game.Run("tap Locked1"));
    }

    [Theory]
    [InlineData("1000x1000", "view=0,0.22,1,0.56", "size=10x10")]
    [InlineData("2400x1080", "view=0.1,0,0.8,1", "size=22.22x10")]
    public void TheCameraIsBoxedTo16By9AndTheBackgroundFillsTheScreen(string screen, string view, string size)
    {
        // SCREEN_SIZE is set before the launch so the device reads it, and it is cleared in
        // finally so later facts get the default screen. The view is a 16:9 box: for 1000x1000 the
        // height is 1000×9/16 / 1000 = 0.5625 and y = (1 − 0.5625)/2 ≈ 0.22. For 2400x1080 the
        // width is 1080×16/9 / 2400 = 0.8 and x = 0.1. With the view 10 units high, the background
        // is 10 × 2400/1080 = 22.22 wide.
        Environment.SetEnvironmentVariable("SCREEN_SIZE", screen);
        try
        {
            var shown = new Game(Game.NewPrefs()).Run("show");
            Assert.EndsWith(view, Game.Shown(shown, "Main Camera"));
            Assert.EndsWith(size, Game.Shown(shown, "Background"));
        }
        finally { Environment.SetEnvironmentVariable("SCREEN_SIZE", null); }
    }

    [Fact]
    public void ThePuzzleHidesOnTheRightSumAndDrawsAgainOnAWrongOne()
    {
        var game = new Game(Game.NewPrefs());
        game.Run();
        for (var round = 0; round < 2; round++)
        {
            var shown = game.Run("click generateQuestion", "show");
            // Reads the number after image= on the named object's `show` line.
            int Picture(string name) => int.Parse(Regex.Match(Game.Shown(shown, name), @"image=(\d+)").Groups[1].Value);
            var sum = Picture("Q_images1") + Picture("Q_images2");
            // The answer objects are named by their number, so their lines start with digits
            // followed by image=.
            var answers = shown.Split('\n').Where(l => Regex.IsMatch(l, @"^\d+ image=")).Select(l => l.Split(' ')[0]).ToArray();
            Assert.Equal(3, answers.Length);
            Assert.Contains(sum.ToString(), answers);
            // Each answer shows its own number's picture, fully opaque.
            Assert.All(answers, a => Assert.EndsWith("image=" + a + " alpha=1", Game.Shown(shown, a)));
            if (round == 0)
            {
                // The first round picks a wrong answer, and the puzzle screen must stay shown. The
                // second round picks the sum, and the puzzle screen must be hidden.
                var wrong = game.Run("click checkAnswer " + answers.First(a => a != sum.ToString()), "show");
                Assert.Contains("Answer wrong!", wrong);
                Assert.Contains("Reseult = ", wrong);
                Assert.NotNull(Game.Shown(wrong, "puzzleScreen"));
            }
            else
            {
                var right = game.Run("click checkAnswer " + sum, "show");
                Assert.Contains("Answer correct!", right);
                Assert.Null(Game.Shown(right, "puzzleScreen"));
            }
        }
    }
}
