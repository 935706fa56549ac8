/*
 * Wraps Google Mobile Ads as a persistent singleton for the banner, interstitial and rewarded
 * video ads. Awake keeps the first instance and destroys later copies. Start attaches the rewarded
 * video handlers and loads an interstitial at once. Every load builds a fresh request through
 * createAdRequest. The Show methods play an ad only when one is ready and otherwise just log.
 * Every callback handler logs a decoded message.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class ShowAdmob : MonoBehaviour
{
    BannerView bannerView;
    InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Banner and interstitial unit ids are set in the inspector.
    /// </summary>
    public string banerUnitId;
    public string interUnitId;

    private static ShowAdmob mInstance = null;

    /// <summary>
    /// Looks up the instance lazily, so the getter returns null when no ShowAdmob exists in the
    /// scene.
    /// </summary>
    public static ShowAdmob Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<ShowAdmob>();
            }

            return mInstance;
        }
    }

    void Awake()
    {

        // Unity's bool conversion treats a destroyed instance as false, so a replacement can
        // register itself after the first one is gone.
        if (mInstance)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            mInstance = this;
        }
        // Keeps the object across scene loads, so the loaded interstitial survives the scene
        // change.
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        // Handlers are attached once to the shared rewarded video instance, in Start of the
        // surviving object.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        RequestShowBigBanner();
    }
    void Update()
    {
    }
    public void RequestShowSmallBanner()
    {
        string adUnitId = EncryptManager.getInstance().decode("OhYiKyclCwQ9HCMhPDULBzIWPysnLhUBLA0/JyEuHQEsEDQ8MA==");

        // SmartBanner width follows the screen, and the banner is anchored at the top.
        bannerView = new BannerView(banerUnitId, AdSize.SmartBanner, AdPosition.Top);
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        bannerView.LoadAd(createAdRequest());
    }

    public void RequestShowBigBanner()
    {
        string adUnitId = EncryptManager.getInstance().decode("OhYiKyclCwQ9HCMhPDULDD0MNDwmJR0ROhk9MTQ1CxA9ESUxPDULDTYKNA==");

        // ShowBigBanner needs this object, so Start must have run before any call to show it.
        interstitial = new InterstitialAd(interUnitId);
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        interstitial.LoadAd(createAdRequest());
    }
    /// <summary>
    /// Builds a request that marks the simulator and one device as test devices and adds a keyword,
    /// targeting values and an extra key/value pair.
    /// </summary>
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                                .AddTestDevice(EncryptManager.getInstance().decode("Q2lDXUFEYnJLYTAsNjURA0NpQ11BRGJyS2EwLDY1EQM="))  // My test device.
                                .AddKeyword(EncryptManager.getInstance().decode("FDkcCw=="))
                                .SetGender(Gender.Male)
                                .SetBirthday(new DateTime(1985, 1, 1))
                                .TagForChildDirectedTreatment(false)
                                .AddExtra(EncryptManager.getInstance().decode("EDcdAQcuNiI="), EncryptManager.getInstance().decode("ShpCXjM3"))
                                .Build();
    }

    public void RequestRewardBasedVideo()
    {
        string adUnitId = EncryptManager.getInstance().decode("OhYiKyclCwQ9HCMhPDULFzYPMDwxLhYEIB01MSM4EAA8BzAqKiQaDCcHOCoqOREXNg==");

        // Unlike the banner and the interstitial, the rewarded video passes the decoded unit id
        // with the request.
        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
    }

    public void ShowBigBanner()
    {
        // Shows only a fully loaded interstitial; otherwise it logs, and no new load is started
        // here.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print(EncryptManager.getInstance().decode("OjYFCwcCICwHMRACVRgnZR03BU4HFDUhCngICwFf"));
        }
    }
    public void ShowSmallBanner()
    {
        // bannerView is assigned only in RequestShowSmallBanner, which must run first.
        bannerView.Show();
    }

    public void ShowRewardBasedVideo()
    {
        // As with the interstitial, an unready video only produces a log line.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print(EncryptManager.getInstance().decode("IT0GDwcVdCcSKxQKVQc9IRY3UQ8RUT02UzYeGlUDMSQXIVEXEAV6"));
        }
    }




    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUFSE/NxAKEBV0IAU9HxpVAzEmFjEHCxFf"));
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // The failure reason from the SDK is appended to the log text.
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUEiQaNBQKIR4GIBA9GBgQMDBlFi4UAAFRJiAQPRgYEBV0MhosGU4YFCc2Ej8UVFU=") + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUFSE8KBQAEBV0IAU9HxpVAzEmFjEHCxE="));
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUFSEwNB4dHB8zZRYuFAABUSYgED0YGBAV"));
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUFSEwNB4dEBV0IAU9HxpVAzEmFjEHCxE="));
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUFSE/PRcaNAEkKRo7EBocHjplFi4UAAFRJiAQPRgYEBU="));
    }

    #endregion
    //InterStistial
    #region InterstitialAd callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUHSsHPQMdARggLBI0PQEUFTEhUz0HCxsFdDcWOxQHAxQwaw=="));
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUHSsHPQMdARggLBI0Nw8cHTEhJzc9ARQVdCAFPR8aVQMxJhYxBwsRUSMsBzBRAxACJyQUPUtO") + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUHSsHPQMdARggLBI0Ph4QHzEhUz0HCxsFdDcWOxQHAxQw"));
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUHSsHPQMdARggLBI0MgIaAj0rFHgUGBAfIGUBPRILHAcxIQ=="));
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUHSsHPQMdARggLBI0MgIaAjEhUz0HCxsFdDcWOxQHAxQw"));
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUHSsHPQMdARggLBI0PQsTBRU1AzQYDRQFPSodeBQYEB8gZQE9EgscBzEh"));
    }
    #endregion
    //Video
    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHhgqEjwUClUUIiAdLFEcEBIxLAU9FUA="));
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHhIkGjQUCiEeGCoSPFELAxQ6MVMqFA0QGCIgF3gGBwEZdCgWKwIPEhRuZQ==") + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHhs1FjYUClUUIiAdLFEcEBIxLAU9FQ=="));
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHgcxEioFCxFRMTMWNgVOBxQ3IBouFAo="));
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHhcpHCsUClUUIiAdLFEcEBIxLAU9FQ=="));
    }

    /// <summary>
    /// Reads the reward type and amount only to log them, so nothing is granted to the player in
    /// this handler.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHgYgBDkDChAVdCAFPR8aVQMxJhYxBwsRUTIqAXg=") + amount.ToString() + EncryptManager.getInstance().decode("Uw==") + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print(EncryptManager.getInstance().decode("OzkfChkUBiAEOQMKNxAnIBcOGAoQHhggFSwwHgUdPSYSLBgBG1ExMxY2BU4HFDcgGi4UCg=="));
    }
    #endregion
}
