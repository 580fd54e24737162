// The scroll-view UI library's example scenes: a scroll view with seven cells, each a UI object with
// a Text and an Animator (and an Image in Example02), and the cooldown button with its soft mask. A
// cell is pressed by its button: `click OnPressedCell <cell>`; a drag is `click OnDrag <items>`; the
// cooldown button by `click OnPointerDown CooldownButton`.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Examples = UnityEngine.UI.Extensions.Examples;

static partial class Scenes
{
    const int Cells = 7;

    static void Example01Scene() => ScrollScene<Examples.Example01Scene, Examples.Example01ScrollView, Examples.Example01ScrollViewCell>();
    static void Example02Scene() => ScrollScene<Examples.Example02Scene, Examples.Example02ScrollView, Examples.Example02ScrollViewCell>(typeof(Image));
    static void Example03Scene() => ScrollScene<Examples.Example03Scene, Examples.Example03ScrollView, Examples.Example03ScrollViewCell>();

    static void CooldownScene()
    {
        var button = UI("CooldownButton", typeof(Image), typeof(CooldownButton));
        UI("SoftMask", typeof(Image), typeof(SoftMaskScript), typeof(Examples.CooldownEffect_SAUIM))
            .GetComponent<Examples.CooldownEffect_SAUIM>().cooldown = button.GetComponent<CooldownButton>();
    }

    /// <summary>The cells first, so that their Starts run before the scene's fills them; then one
    /// object with the scene's script, the view and the position controller.</summary>
    static void ScrollScene<TScene, TView, TCell>(params Type[] more) where TView : MonoBehaviour
    {
        var cells = Enumerable.Range(0, Cells)
            .Select(i => UI("Cell" + i, more.Concat(new[] { typeof(Text), typeof(Animator), typeof(TCell) }).ToArray())).ToList();
        var view = UI("ScrollView", typeof(ScrollPositionController), typeof(TView), typeof(TScene));
        var list = (IList)typeof(TView).GetField("cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view.GetComponent<TView>());
        foreach (var cell in cells)
        {
            cell.transform.parent = view.transform;
            list.Add(cell.GetComponent(typeof(TCell)));
        }
    }

    /// <summary>A UI object, its scripts' empty component fields wired to its own components.</summary>
    static GameObject UI(string name, params Type[] components)
    {
        var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        foreach (var script in go.GetComponents<MonoBehaviour>())
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(script) == null)
                    f.SetValue(script, go.GetComponent(f.FieldType));
        return go;
    }
}
