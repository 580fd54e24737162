// The scenes, as the scene files would build them: each scene is a method of this class named
// after it. Wire fills a script's public and [SerializeField] fields with blank placeholder
// objects and art: objects named after the field, with an Image and an Animator; sprites named by
// the number in their field's name (sprite arrays 1..N); clips named after their field.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    public static void Build(string name)
    {
        var scene = typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic, Type.EmptyTypes);
        if (scene == null) Debug.LogError("Scene '" + name + "' is not in the build");
        else scene.Invoke(null, null);
    }

    /// <summary>What every scene of the game has: the camera, fitted to 16:9, and the back key.</summary>
    static void Stage()
    {
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(ControllingCameraAspectScript));
        camera.transform.localPosition = new Vector3(0, 0, -10);
        new GameObject("ExitScript", typeof(ExitScript));
    }

    /// <summary>An object holding the script, an AudioSource beside it, its fields wired.</summary>
    static T Script<T>(params (string field, int count)[] arrays) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name, typeof(AudioSource));
        var script = go.AddComponent<T>();
        Wire(script, arrays);
        return script;
    }

    static void Wire(MonoBehaviour script, params (string field, int count)[] arrays)
    {
        var fields = script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField)));
        foreach (var f in fields)
        {
            if (f.GetValue(script) is object value && !(value is Array a && a.Length == 0)) continue;
            var count = arrays.FirstOrDefault(p => p.field == f.Name).count;
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            Func<string, object> make = type == typeof(Sprite) ? Art
                : type == typeof(AudioClip) ? n => new AudioClip { name = n }
                : type == typeof(GameObject) ? n => Make(n)
                : typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type) ? n => Make(n, type).GetComponent(type)
                : null;
            if (make == null) continue;
            if (!f.FieldType.IsArray) { f.SetValue(script, make(f.Name)); continue; }
            var items = Array.CreateInstance(type, count);
            for (var i = 0; i < count; i++)
                items.SetValue(make(type == typeof(Sprite) ? (i + 1).ToString() : f.Name + (i + 1)), i);
            f.SetValue(script, items);
        }
    }

    /// <summary>A placeholder object: an Image, an Animator, and any other components asked for.</summary>
    static GameObject Make(string name, params Type[] components) =>
        new GameObject(name, new[] { typeof(Image), typeof(Animator) }.Concat(components).Distinct().ToArray());

    /// <summary>A tappable object: a 1x1 box collider at that place.</summary>
    static GameObject Button(GameObject go, float x, float y)
    {
        go.AddComponent<BoxCollider2D>();
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>Blank art, 1024 pixels square at 100 a unit, named by the number in its name.</summary>
    static Sprite Art(string name)
    {
        var number = Regex.Match(name, @"\d+");
        var texture = new Texture2D { name = number.Success ? number.Value : name };
        return Sprite.Create(texture, new Rect(0, 0, 1024, 1024), new Vector2(0.5f, 0.5f), 100);
    }
}
