// The learning scenes that MainMenu opens, each with its script and the objects it reads.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void NumbersOnly()
    {
        Stage();
        // The numbers alone: the spelling picture that SpelOnly shows is not in this scene.
        Script<NextButton>(("Question_Img", 20)).Q1.SetActive(false);
    }

    static void CountOnly()
    {
        Stage();
        var count = Script<Count>(("Candy", 20));
        count.nAnimatorCount.AddComponent<SpriteRenderer>();
        count.nAnimatorBackCount.AddComponent<SpriteRenderer>();
        foreach (var candy in count.Candy) candy.SetActive(false);
    }

    static void SpelOnly()
    {
        Stage();
        var next = Script<NextButton>(("Question_Img", 20));
        // Start shows no picture of its own, so the scene opens on the first number's.
        next.Q1.GetComponent<Image>().sprite = next.Question_Img[0];
    }

    static void MatchOnly()
    {
        var match = Quiz<Match>();
        // The script points these at the pictures picked; the scene has no objects of its own for them.
        match.ftSrAni.SetActive(false);
        match.stSrAni.SetActive(false);
    }

    static void FindOnly() => Quiz<Find>();
    static void SpelPowerOnly() => Quiz<SpelPower>();
}
