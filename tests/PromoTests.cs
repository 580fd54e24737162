/*
 * Runs the Game through a local HTTP proxy that serves promotion entries, each a .txt naming a
 * package and a .jpg picture, and checks when Home shows the promotion. Launch starts the game
 * behind Serve's proxy, and Visits returns to Home through menu button 13 with time to download.
 * The tests cover entry 1 on the third visit and entry 2 after a tap, the close button, skipping
 * an installed package, and retrying after a failed request.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

public class PromoTests
{
    /// <summary>
    /// Keys are request paths; a .txt body is the package id that the store url is built from, e.g.
    /// com.example.one.
    /// </summary>
    static Dictionary<string, string> Entries() => new()
    {
        ["/NewGameAds/1.txt"] = "com.example.one", ["/NewGameAds/1.jpg"] = "picture one",
        ["/NewGameAds/2.txt"] = "com.example.two", ["/NewGameAds/2.jpg"] = "picture two",
    };

    /// <summary>A proxy on this machine that answers each request with the file at its path, or 404.</summary>
    static string Serve(Dictionary<string, string> files)
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
        // returned url.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                using var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var reader = new StreamReader(stream);
                // A proxy request line carries the absolute url as its second token, so new Uri
                // can parse it and AbsolutePath finds the entry.
                var target = (await reader.ReadLineAsync()).Split(' ')[1];
                // Headers are read up to the blank line before the reply is written.
                while (await reader.ReadLineAsync() is { Length: > 0 }) { }
                // files is looked up on every request, so a test that edits the dictionary later
                // changes what is served.
                var found = files.TryGetValue(new Uri(target).AbsolutePath, out var body);
                var bytes = Encoding.UTF8.GetBytes(found ? body : "not found");
                // Content-Length and Connection: close mark the end of the reply, and the using
                // disposes the client after each one.
                var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(head).Concat(bytes).ToArray());
            }
        });
        return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    /// <summary>Launches on Home, the first visit; the first download of a launch is slow to start.</summary>
    static Game Launch(Dictionary<string, string> files, string installed = null)
    {
        var game = new Game(Game.NewPrefs(), proxy: Serve(files), installed: installed);
        game.Run("wait 2");
        return game;
    }

    /// <summary>Home visits through the menu's button 13, each given time for its download; then show.</summary>
    static string Visits(Game game, int count) =>
        game.Run(Enumerable.Repeat(new[] { "click changeScene 13", "wait 1" }, count).SelectMany(v => v).Append("show").ToArray());

    [Fact]
    public void TheThirdHomeVisitShowsThePromotionAndATapOpensItsStorePageThenTheNextEntryFollows()
    {
        var game = Launch(Entries());
        Assert.DoesNotContain("NewGameAdsImage", game.Run("show"));
        Assert.DoesNotContain("NewGameAdsImage", Visits(game, 1));
        var shown = Visits(game, 1);
        Assert.Contains("\nNewGameAdsImage image=none alpha=1 sprite=1.jpg size=10.48x5.24\nCloseNewGame", shown);
        Assert.Contains("\nGrayBackground", shown);

        Assert.Contains("url market://details?id=com.example.one\n", game.Run("tap NewGameAdsImage", "wait 0.5"));
        // Two more visits after the tap show entry 2.
        Assert.Contains("sprite=2.jpg", Visits(game, 2));

        shown = game.Run("tap CloseNewGame", "show");
        Assert.DoesNotContain("url", shown);
        Assert.DoesNotContain("NewGameAdsImage", shown);
        Assert.DoesNotContain("CloseNewGame", shown);
        Assert.DoesNotContain("GrayBackground", shown);
    }

    [Fact]
    public void AnInstalledPackageIsSkippedToTheNextEntry()
    {
        var game = Launch(Entries(), "com.example.one");
        Assert.Contains("sprite=2.jpg", Visits(game, 3));
        Assert.Contains("url market://details?id=com.example.two\n", game.Run("tap NewGameAdsImage"));
    }

    [Theory]
    [InlineData("/NewGameAds/1.txt", 3)]
    [InlineData("/NewGameAds/1.jpg", 2)]
    public void AFailedRequestShowsNothingAndTheSameEntryIsTriedAgain(string failed, int visitsToShow)
    {
        var files = Entries();
        var body = files[failed];
        files.Remove(failed);
        var game = Launch(files);
        // With one file missing, nothing shows; once it is restored, entry 1 shows after 3 more
        // visits if the .txt failed, or after 2 if the .jpg failed.
        Assert.DoesNotContain("NewGameAdsImage", Visits(game, 3));

        files[failed] = body;
        Assert.Contains("sprite=1.jpg", Visits(game, visitsToShow));
    }
}
