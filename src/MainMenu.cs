/*
 * Drives the home menu. On Start it keeps the screen awake, creates an in-app purchase manager and
 * hides the upgrade button if a purchase is already recorded in PlayerPrefs. changeScene maps
 * button indexes to loading the game scenes, each preceded by an ad call, or to buying, quitting,
 * reloading Home and opening store pages. Purchase results come back through the
 * PurchaseCompleteCall event subscribed in Start, which rechecks the stored marker before hiding
 * the upgrade button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public GameObject Locked1;
    public GameObject Locked2;
    public GameObject Locked3;
    public GameObject Locked4;
    public GameObject Locked5;
    public GameObject UpgradeObj;

	private MyIAPManager iapMan;
	private string appUrl = "market://details?id=com.example.numbersapp";
	private string devUrl = "market://search?q=pub:Example%20Studio";
	private RuntimePlatform platform = Application.platform;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Subscribing right after construction lets a completed purchase report back to this menu.
		iapMan = new MyIAPManager ();
		iapMan.PurchaseCompleteCall += PurchaseCompleteCall;
        purchaseVisible();
	}
    void PurchaseCompleteCall(bool purchased)
    {
        // Both the callback flag and the stored string must agree; the default "Test" means a
        // missing key keeps the button shown.
        if(purchased&&PlayerPrefs.GetString("ProPurchaseFVSL", "Test")=="SomSuccessPri")
        {
            purchaseVisible();
        }
    }
    void purchaseVisible()
    {
        // With no upgrade object assigned, the null check skips hiding without raising an error.
        if(PlayerPrefs.GetString("ProPurchaseFVSL", "Test")=="SomSuccessPri"&&UpgradeObj!=null)
        {
            UpgradeObj.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Turns a screen point into world space through the main camera and returns the name of the 2D
	/// collider there, or an empty string if none.
	/// </summary>
	string checkTouch(Vector3 pos){
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		Collider2D hit = Physics2D.OverlapPoint (touchPos);
		if (hit) {
			return hit.transform.gameObject.name;

		}
		return string.Empty;
	}

	/// <summary>
	/// Indexes 0 to 10 show an ad and then load a game scene. 11 starts a purchase, 12 quits, 13
	/// reloads Home without an ad, 14 and 15 both open the app's store page, and 16 opens the
	/// developer page.
	/// </summary>
	public void changeScene(int index){
		switch (index) {

		case 0:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("NumbersOnly");
			break;

		case 1:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("CountOnly");
			break;

		case 2:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("SpelOnly");
			break;

		case 3:
			AdmobAds.homeShowAds ();			//matchOnly
			SceneManager.LoadScene ("MatchOnly");
			break;

		case 4:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("FindOnly");
			break;

		case 5:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("SpelPowerOnly");
			break;

		case 6:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("AfterOnly");
			break;

		case 7:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("BeforeOnly");
			break;

		case 8:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("BetweenOnly");
			break;

		case 9:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("LargestOnly");
			break;

		case 10:
			AdmobAds.homeShowAds ();
			SceneManager.LoadScene ("SmallestOnly");
			break;

		case 11:
			iapMan.PurchaseProduct ();
			break;

		case 12:
			Application.Quit();
			break;

		case 13:
			SceneManager.LoadScene ("Home");
			break;
		case 14:
			Application.OpenURL (appUrl);
			break;
		case 15:
			Application.OpenURL (appUrl);
			break;
		case 16:
			Application.OpenURL (devUrl);
			break;
		}
	}
}
