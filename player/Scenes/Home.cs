// The Home scene: the menu and the scripts on it, with the objects they read and tap.
using UnityEngine;

static partial class Scenes
{
    static void Home()
    {
        Stage();
        var background = new GameObject("Background", typeof(SpriteRenderer), typeof(scaleBG));
        background.GetComponent<SpriteRenderer>().sprite = Art("background");
        Script<AdmobAds>();
        Script<MainMenu>();
        Script<FireBaseNotification>();
        Script<Upgrade>();
        // Wire makes the listed number of items for each named array field; an array field left
        // out of this list gets an empty array.
        Script<puzzleManager>(("ques", 10), ("ans", 20), ("Q_images", 2), ("Ans_images", 3));

        // RateApp's own object, which Script names after the type, takes the third place in the
        // row.
        GameObject[] shares = { new GameObject("Exit"), new GameObject("Home"), Script<RateApp>().gameObject,
            new GameObject("facebook"), new GameObject("twitter"), new GameObject("googleplus") };
        // The six sit in a row at y 4, with x starting at -7 and stepping by 2: -7, -5, -3, -1, 1,
        // 3.
        for (var i = 0; i < shares.Length; i++) Button(shares[i], -7 + 2 * i, 4);

        Script<GamePromoScript>();
        for (var i = 1; i <= 4; i++) Button(new GameObject("Game" + i), -9 + 2 * i, -4);

        var ads = Script<NewGameAdsScripts>();
        // Wire's placeholder objects carry an Image and an Animator but no SpriteRenderer.
        ads.NewGameAdsImage.AddComponent<SpriteRenderer>();
        Button(ads.NewGameAdsImage, 0, 0);
        Button(ads.CloseNewGame, 3, 2);
    }
}
