// The learning scenes that MainMenu opens, each with its script and the objects it reads.
using UnityEngine;

static partial class Scenes
{
    static void CountOnly()
    {
        Stage();
        var count = Script<Count>(null, ("Candy", 20));
        count.nAnimatorCount.AddComponent<SpriteRenderer>();
        count.nAnimatorBackCount.AddComponent<SpriteRenderer>();
        foreach (var candy in count.Candy) candy.SetActive(false);
    }
}
