// Starts the player as a fresh launch of the app: in a load context of its own, so the engine's
// and the game's static state begin anew, with the preferences in the test's own folder. The
// engine and the game keep static state, so the tests run one at a time.
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class Game : AssemblyLoadContext
{
    readonly object player;
    readonly StringWriter output = new StringWriter();

    public Game(string prefs, string scene = "Home", string proxy = null, string installed = null) : base(isCollectible: true)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", prefs);
        // No test reaches the game's real download address: without a server of its own, a closed port.
        Environment.SetEnvironmentVariable("http_proxy", proxy ?? "http://127.0.0.1:1");
        Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", installed);
        Console.SetOut(output);
        player = Activator.CreateInstance(LoadFromAssemblyName(new AssemblyName("Player")).GetType("Player"), scene);
    }

    protected override Assembly Load(AssemblyName name) =>
        name.Name is "Player" or "Game" or "Stubs" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;

    /// <summary>Plays the command lines; returns what was printed since the last call.</summary>
    public string Run(params string[] lines)
    {
        foreach (var line in lines) player.GetType().GetMethod("Execute").Invoke(player, new object[] { line });
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>Ends the launch as the app's end does: the preferences are saved.</summary>
    public void Stop() => player.GetType().GetMethod("Stop").Invoke(player, null);

    public Type Type(string name) => Assemblies.Select(a => a.GetType(name)).First(t => t != null);

    /// <summary>The line that `show` printed for that object, or null when it is not shown.</summary>
    public static string Shown(string shown, string name) =>
        shown.Split('\n').FirstOrDefault(l => l == name || l.StartsWith(name + " "));

    public static string NewPrefs() => Directory.CreateTempSubdirectory("prefs").FullName;
}
