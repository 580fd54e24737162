// The engine's frame loop, as the Unity player runs it: the loaded scene's objects, Awake when a
// component comes alive, Start before its first Update, Update each frame, coroutines, scene loads
// at the end of the frame, and the input of the current frame. The player in player/ builds the
// scenes (SceneBuilder) and drives the frames; what the device does is printed by Device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Stubs
{
    public static class Engine
    {
        sealed class Routine
        {
            public IEnumerator Body;
            public int Frame;
            public float ResumeAt;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static bool loading;
        static string pendingScene;
        static int frame;

        /// <summary>Builds the named scene's objects; set by the player.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Called after each frame's updates with its length, for tweens.</summary>
        public static event Action<float> Ticked;

        public static string SceneName { get; private set; } = string.Empty;
        public static int ScenesLoaded { get; private set; }
        public static float Time { get; private set; }
        public static float DeltaTime { get; private set; }
        public static bool QuitRequested { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>The input of the current frame: a touch that began at a screen point, keys down.</summary>
        public static Vector3? Touch;
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        internal static void Register(GameObject go) => objects.Add(go);

        public static void LoadScene(string name)
        {
            objects.Clear();
            routines.Clear();
            awoken.Clear();
            started.Clear();
            SceneName = name;
            ScenesLoaded++;
            Device.Print("scene " + name);
            loading = true;
            try { SceneBuilder(name); }
            finally { loading = false; }
            foreach (var go in objects.ToList()) if (go.activeInHierarchy) AwakeAll(go);
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        internal static void Quit()
        {
            QuitRequested = true;
            Device.Print("quit");
        }

        internal static void AwakeAll(GameObject go)
        {
            foreach (var c in go.Components.ToList()) Awake(c);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) AwakeAll(child.gameObject);
        }

        internal static void Awake(Component c)
        {
            if (loading || !(c is MonoBehaviour) || !awoken.Add(c)) return;
            Call(c, "Awake");
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            DeltaTime = seconds;
            Time += seconds;
            var live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live)
                if (b.enabled && awoken.Contains(b) && started.Add(b)) Call(b, "Start");
            foreach (var b in live)
                if (b.enabled && started.Contains(b)) Call(b, "Update");
            foreach (var r in routines.ToList())
                if (r.Frame < frame && Ready(r.Body.Current, r)) Step(r);
            Ticked?.Invoke(seconds);
            Touch = null;
            KeysDown.Clear();
            if (pendingScene != null && !QuitRequested)
            {
                var name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        /// <summary>Runs to the first yield now; the scene's routines end when it is unloaded.</summary>
        internal static void StartCoroutine(IEnumerator body)
        {
            var r = new Routine { Body = body };
            routines.Add(r);
            Step(r);
        }

        static bool Ready(object wait, Routine r) => wait switch
        {
            WaitForSeconds _ => Time >= r.ResumeAt,
            WWW www => www.isDone,
            _ => true,
        };

        static void Step(Routine r)
        {
            r.Frame = frame;
            bool more;
            try { more = r.Body.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            if (r.Body.Current is WaitForSeconds w) r.ResumeAt = Time + w.seconds;
        }

        static void Call(Component c, string method)
        {
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(c, null); }
                catch (TargetInvocationException e) { Report(e.InnerException); }
                return;
            }
        }

        /// <summary>An exception in a script is logged and the frame goes on, as in the engine.</summary>
        public static void Report(Exception e) =>
            Device.Print(e.GetType().Name + ": " + e.Message + " (at " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
    }
}
