// The learning scenes that MainMenu opens, each with its script and the objects it reads; the
// monkey background starts clear, for the scripts fade it in at the reward.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void NumbersOnly()
    {
        Stage();
        // The numbers alone: the spelling picture that SpelOnly shows is not in this scene.
        Script<NextButton>(null, ("Question_Img", 20)).Q1.SetActive(false);
    }

    static void CountOnly()
    {
        Stage();
        var count = Script<Count>(null, ("Candy", 20));
        count.nAnimatorCount.AddComponent<SpriteRenderer>();
        count.nAnimatorBackCount.AddComponent<SpriteRenderer>();
        foreach (var candy in count.Candy) candy.SetActive(false);
    }

    static void SpelOnly()
    {
        Stage();
        var next = Script<NextButton>(null, ("Question_Img", 20));
        // Start shows no picture of its own, so the scene opens on the first number's.
        next.Q1.GetComponent<Image>().sprite = next.Question_Img[0];
    }

    static void MatchOnly()
    {
        Stage();
        var match = Script<Match>();
        match._BG_Monkey.color = new Color(1, 1, 1, 0);
        // The script points these at the pictures picked; the scene has no objects of its own for them.
        match.ftSrAni.SetActive(false);
        match.stSrAni.SetActive(false);
    }

    static void FindOnly()
    {
        Stage();
        Script<Find>()._BG_Monkey.color = new Color(1, 1, 1, 0);
    }

    static void SpelPowerOnly()
    {
        Stage();
        Script<SpelPower>()._BG_Monkey.color = new Color(1, 1, 1, 0);
    }
}
