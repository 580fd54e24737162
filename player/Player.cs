// Does the engine's part that the scene files and the phone's screen do: builds a scene's objects
// (Scenes), runs frames, and turns command lines into button clicks, touches and keys.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
    const float FrameTime = 1f / 30;

    public Player(string scene)
    {
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Frame();
    }

    /// <summary>One frame; a scene loaded at its end gets its first frame too, so its Starts have run.</summary>
    static void Frame()
    {
        var loaded = Engine.ScenesLoaded;
        Engine.Frame(FrameTime);
        if (Engine.ScenesLoaded != loaded && Engine.Objects.Count > 0) Engine.Frame(FrameTime);
    }

    public bool Running => !Engine.QuitRequested;

    /// <summary>The engine saves the preferences when the app ends.</summary>
    public void Stop() => PlayerPrefs.Save();

    public void Execute(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var arg = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "click": Click(arg); break;
            case "tap": Tap(arg); break;
            case "key": Engine.KeysDown.Add(Enum.Parse<KeyCode>(arg)); Frame(); break;
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>A UI button: calls that public method of the scene's script that has it, the named object's first.</summary>
    static void Click(string arg)
    {
        var parts = arg.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var target = Engine.Objects.Where(o => o.activeInHierarchy).OrderBy(o => o.name != parts.ElementAtOrDefault(1))
            .SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Select(b => (b, m: b.GetType().GetMethod(parts[0], BindingFlags.Instance | BindingFlags.Public)))
            .FirstOrDefault(t => t.m != null);
        if (target.m == null) { Console.WriteLine("no button calls " + parts[0]); return; }
        var parameter = target.m.GetParameters().FirstOrDefault();
        object[] args = parameter == null ? null
            : new object[] { parameter.ParameterType == typeof(int) ? int.Parse(parts[1]) : Find(parts[1]) };
        try { target.m.Invoke(target.b, args); }
        catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
        Frame();
    }

    /// <summary>A touch that begins over the object's place on the screen, for one frame.</summary>
    static void Tap(string name)
    {
        var target = Find(name);
        if (target == null || Camera.main == null) { Console.WriteLine("nothing to tap: " + name); return; }
        Engine.Touch = Camera.main.WorldToScreenPoint(target.transform.position);
        Frame();
    }

    /// <summary>Runs frames for that much game time, at the pace of the clock.</summary>
    static void Wait(float seconds)
    {
        for (var t = 0f; t < seconds - 1e-4f; t += FrameTime)
        {
            Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
            Frame();
        }
    }

    static string Number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>Each active object with what it shows.</summary>
    static void Show()
    {
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var parts = o.GetComponents<Component>().Select(c => c switch
            {
                Image i => $"image={i.sprite?.name ?? "none"} alpha={Number(i.color.a)}{(i.enabled ? "" : " disabled")}",
                SpriteRenderer r => $"sprite={r.sprite?.name ?? "none"}" + (r.sprite == null ? "" : $" size={Number(r.sprite.bounds.size.x * o.transform.localScale.x)}x{Number(r.sprite.bounds.size.y * o.transform.localScale.y)}"),
                Camera k => $"view={Number(k.rect.x)},{Number(k.rect.y)},{Number(k.rect.width)},{Number(k.rect.height)}",
                Text t => $"text=\"{t.text}\"",
                UnityEngine.UI.Extensions.SoftMaskScript m => $"cutoff={Number(m.CutOff)}",
                _ => null,
            }).Where(p => p != null);
            Console.WriteLine(string.Join(" ", new[] { o.name }.Concat(parts)));
        }
    }
}
