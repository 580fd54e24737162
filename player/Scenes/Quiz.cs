// The quiz scenes that MainMenu opens (the number after, before or between, the largest and the
// smallest, and Match, Find, SpelPower), each with its script and the objects it reads; the monkey
// background starts clear, for the script fades it in at the reward.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void AfterOnly() => Quiz<AfterScript>();
    static void BeforeOnly() => Quiz<BeforeScript>();
    static void BetweenOnly() => Quiz<BetweenScript>();
    static void LargestOnly() => Quiz<LargestScript>();
    static void SmallestOnly() => Quiz<SmallestScript>();

    static T Quiz<T>() where T : MonoBehaviour
    {
        Stage();
        var script = Script<T>();
        ((Image)typeof(T).GetField("_BG_Monkey").GetValue(script)).color = new Color(1, 1, 1, 0);
        return script;
    }
}
