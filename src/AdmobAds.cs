/*
 * Wraps the Google Mobile Ads banner, interstitial and rewarded-video objects in static members,
 * so any script can call them without a reference. showAds and homeShowAds count calls and, when
 * their interval is reached, ask LoadAndShowInterstitialAds or LoadAndShowHomeInterstitialAds to
 * show the shared interstitial; on other calls they only make sure a load is pending. The first
 * call to either loader only creates the interstitial, so the first ad can load on the next call
 * at the earliest. A purchase string in PlayerPrefs turns off both counters, and the main counter
 * is saved so its position survives restarts.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class AdmobAds : MonoBehaviour
{
    /// <summary>
    /// Static, so one banner, interstitial and rewarded video are shared by every caller and
    /// survive scene changes.
    /// </summary>
    static BannerView bannerView;
    static InterstitialAd interstitial;
    static RewardBasedVideoAd rewardBasedVideo;

    public static bool BannerViewLoaded = false;
    static string outputMessage = string.Empty;

    /// <summary>
    /// Loaded from AdsCount in Start and saved after every showAds call, so the interval carries
    /// over between sessions.
    /// </summary>
    static int count;
    /// <summary>
    /// Set true by the loaded and the failed-to-load handlers, so a failed load is tried again on
    /// the next call; both loaders send a new load request only while it is true.
    /// </summary>
    static bool AdmobLoadFailed = true;
    /// <summary>
    /// Not saved, so the home interval starts from 0 on each run.
    /// </summary>
    static int homeCount;

    /// <summary>
    /// Write-only; this class never reads the stored message.
    /// </summary>
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    void Start()
    {
        count = PlayerPrefs.GetInt("AdsCount", 0);
    }

    /// <summary>
    /// Creates a smart banner at the top of the screen, attaches the logging handlers, and starts
    /// loading straight away.
    /// </summary>
    static void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";


        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Also called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdOpened;
        // Called when the user returns from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load the ad.
        bannerView.LoadAd(createAdRequest());

    }

    /// <summary>
    /// Creates the interstitial and attaches its handlers but does not load it; a later call to one
    /// of the loaders sends the request.
    /// </summary>
    public static void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;

        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;

        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;

        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        //Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
    }

    /// <summary>
    /// Builds a new request on every call; the banner, the interstitial and the rewarded video all
    /// use it.
    /// </summary>
    static AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddKeyword("game")
            .TagForChildDirectedTreatment(true)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    static void RequestRewardBasedVideo()
    {
        string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";

        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
    }



    /// <summary>
    /// On the first call this only creates the interstitial. After that it sends a load request if
    /// no ad is loaded and the flag allows one, and otherwise shows a loaded ad only when loadAds
    /// is false. With loadAds true, nothing is ever shown.
    /// </summary>
    public static void LoadAndShowInterstitialAds(bool loadAds)
    {
        if (interstitial == null)
        {
            RequestInterstitial();

            //while the admob is not open just return
            return;
        }

        if (interstitial != null && !interstitial.IsLoaded() && AdmobLoadFailed)
        {
            interstitial.LoadAd(createAdRequest());
        }
        else if (interstitial.IsLoaded() && !loadAds)
        {
            interstitial.Show();
        }

    }

    /// <summary>
    /// Shows the interstitial only if an ad is loaded; calling this before RequestInterstitial has
    /// run hits a null reference.
    /// </summary>
    public static void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }

    public static void showAds()
    {
        // A matching purchase string ends the call before the counter moves.
        if (PlayerPrefs.GetString("ProPurchaseFVSL", "Test") == "SomSuccessPri") return;

        int freq = 18;
        // Every branch sets freq to 18, and a parse failure is caught and leaves it at 18. The
        // first call only records the current time under AdStartDate.
        try
        {
            string dt = PlayerPrefs.GetString("AdStartDate", string.Empty);
            if (dt == string.Empty)
            {
                freq = 18;
                PlayerPrefs.SetString("AdStartDate", DateTime.Now.ToString());
            }
            else
            {
                // parse the datetime from the string
                DateTime pt = DateTime.Parse(dt);
                // calculate the days
                double noOfDays = (DateTime.Now - pt).TotalDays;

                if (noOfDays <= 1)
                { freq = 18; }
                else if (noOfDays == 2)
                { freq = 18; }
                else if (noOfDays == 3)
                { freq = 18; }
                else if (noOfDays == 4)
                { freq = 18; }
                else if (noOfDays == 5)
                { freq = 18; }
                else if (noOfDays == 6)
                { freq = 18; }
                else if (noOfDays == 7)
                { freq = 18; }
                else if (noOfDays == 8)
                { freq = 18; }
                else if (noOfDays == 9)
                { freq = 18; }
                else if (noOfDays == 10)
                { freq = 18; }
                else if (noOfDays > 10)
                { freq = 18; }
            }
        }
        catch { }
        // Shows when count + 1 reaches 18, so every 17th call shows. Example: a stored 16 becomes
        // 17, 18 >= 18 shows the ad, and count resets to 0.
        count++;
        int value = PlayerPrefs.GetInt("Purchsed123", 0);
        // When this integer preference equals 11, no ad call is made, but the counter still
        // advances, resets and is saved.
        if (value != 11)
            if ((count + 1) >= freq)
            {
                LoadAndShowInterstitialAds(false);
            }
            else
            {
                LoadAndShowInterstitialAds(true);
            }
       
        if ((count + 1) >= freq) count = 0;

        // Saving on every call keeps the position in the interval if the app closes.
        PlayerPrefs.SetInt("AdsCount", count);
        PlayerPrefs.Save();

    }

    /// <summary>
    /// Follows the same steps as LoadAndShowInterstitialAds on the same interstitial, so home and
    /// in-game calls share one loaded ad.
    /// </summary>
    public static void LoadAndShowHomeInterstitialAds(bool loadAds)
    {
        if (interstitial == null)
        {
            RequestInterstitial();

            //while the admob is not open just return
            return;
        }

        if (interstitial != null && !interstitial.IsLoaded() && AdmobLoadFailed)
        {
            interstitial.LoadAd(createAdRequest());
        }
        else if (interstitial.IsLoaded() && !loadAds)
        {
            interstitial.Show();
        }

    }

    /// <summary>
    /// Uses an interval of 3, so every second call shows. Example: homeCount 0 becomes 1, 2 &lt; 3,
    /// so it only loads; the next call makes it 2, 3 &gt;= 3 shows, and it resets to 0.
    /// </summary>
    public static void homeShowAds()
    {
        if (PlayerPrefs.GetString("ProPurchaseFVSL", "Test") == "SomSuccessPri") return;

        int freq = 3;

        homeCount++;
        int value = PlayerPrefs.GetInt("Purchsed123", 0);
        if (value != 11)
            if ((homeCount + 1) >= freq)
            {
                LoadAndShowHomeInterstitialAds(false);
            }
            else
            {
                LoadAndShowHomeInterstitialAds(true);
            }
    

        if ((homeCount + 1) >= freq) homeCount = 0;

 
    }

    /// <summary>
    /// Shows only when a video is loaded, otherwise logs a message.
    /// </summary>
    static void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet.");
        }
    }



    #region Banner callback handlers

    public static void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
            + args.Message);
    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    static void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public static void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    /// <summary>
    /// Lets the loaders send load requests again.
    /// </summary>
    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        AdmobLoadFailed = true;
    }

    /// <summary>
    /// Lets the loaders send the failed request again on their next call.
    /// </summary>
    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        AdmobLoadFailed = true;
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    static void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion
    #region RewardBasedVideo callback handlers

    public static void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received.");
    }

    public static void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public static void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public static void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {

        print("HandleRewardBasedVideoStarted event received");
    }

    public static void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Only logs the reward type and amount; nothing is granted here.
    /// </summary>
    public static void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
                "HandleRewardBasedVideoRewarded event received for "
                            + amount.ToString() + " " + type);
    }

    public static void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }



    #endregion


}
