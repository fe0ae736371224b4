/*
 * Holds one ad object that lives across scene loads, builds its ad clients in Awake and shows
 * banners, a native banner, interstitials and rewarded videos through them. Banner views are
 * destroyed and rebuilt at the asked position on each show call. The interstitial and rewarded
 * clients are created once and reloaded after every show attempt. A rewarded show stores its
 * payment in reward, and the rewarded client's OnAdClosed handler pays it and then clears it.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

/// <summary>
/// The game's ad glue: banners, the native banner, interstitials and rewarded videos through the ad
/// network clients. Made in the loading scene and kept across scene loads.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    public string banner_id = "banner";
    public string native_id = "native_banner";
    public string interstitial_id = "interstitial";
    public string rewarded_id = "rewarded_video";

    IBannerClient banner;
    INativeExpressAdClient native_banner;
    IInterstitialClient interstitial;
    IInterstitialClient rewarded_video;
    // What a rewarded video watched to its end pays.
    System.Action reward;

    void Awake()
    {
        // A second copy, such as one in a reloaded loading scene, destroys itself and returns
        // before building any clients. That leaves the kept instance as the only owner of the
        // clients and of the OnAdClosed subscription.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        banner = GoogleMobileAdsClientFactory.BuildBannerClient();
        native_banner = GoogleMobileAdsClientFactory.BuildNativeExpressClient();
        interstitial = GoogleMobileAdsClientFactory.BuildInterstitialClient();
        interstitial.CreateInterstitialAd(interstitial_id);
        interstitial.LoadAd(new AdRequest());
        rewarded_video = GoogleMobileAdsClientFactory.BuildInterstitialClient();
        rewarded_video.OnAdClosed += rewarded_video_closed;
        rewarded_video.CreateInterstitialAd(rewarded_id);
        rewarded_video.LoadAd(new AdRequest());
    }

    //Banner....
    void show_banner(AdPosition position)
    {
        // Destroying first makes each call replace the earlier view with one at the new position.
        banner.DestroyBannerView();
        banner.CreateBannerView(banner_id, AdSize.Banner, position);
        banner.LoadAd(new AdRequest());
        banner.ShowBannerView();
    }
    public void ShowBannerAtBottom()
    {
        show_banner(AdPosition.Bottom);
    }
    public void ShowBannerAtTopLeft()
    {
        show_banner(AdPosition.TopLeft);
    }
    public void ShowBannerAtBottomLeft()
    {
        show_banner(AdPosition.BottomLeft);
    }
    public void HideBanner()
    {
        banner.HideBannerView();
    }

    //Native Banner....
    public void ShowBannerAsNative_BR_Admob()
    {
        native_banner.DestroyNativeExpressAdView();
        native_banner.CreateNativeExpressAdView(native_id, AdSize.Banner, AdPosition.BottomRight);
        native_banner.LoadAd(new AdRequest());
        native_banner.ShowNativeExpressAdView();
    }
    public void HideBannerAsNative_Admob()
    {
        native_banner.HideNativeExpressAdView();
    }

    //Interstitial....
    void show_interstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
        }
        // The next ad is requested after every attempt, shown or not, so a later call can find one
        // loaded.
        interstitial.LoadAd(new AdRequest());
    }
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
    {
        show_interstitial();
    }
    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
    {
        show_interstitial();
    }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp()
    {
        show_interstitial();
    }
    public void QuitAd_HeyzApp_Admob()
    {
        show_interstitial();
    }

    //Rewarded Video....
    void show_rewarded_video(System.Action toPay)
    {
        // reward is set before the loaded check. If no video is loaded, nothing is shown and this
        // payment waits until a later show replaces it or a close pays it.
        reward = toPay;
        if (rewarded_video.IsLoaded())
        {
            rewarded_video.ShowInterstitial();
        }
        rewarded_video.LoadAd(new AdRequest());
    }
    /// <summary>
    /// The menu's diamond and coin buttons: a watched video counts down that button's videos.
    /// </summary>
    public void RewardedVideoShow_unity_Admob(bool isDimond, int index)
    {
        if (isDimond)
        {
            show_rewarded_video(() => UI_Manager.instance.rewardedBtnClicked_Dimond(index));
        }
        else
        {
            show_rewarded_video(() => UI_Manager.instance.rewardedBtnClicked_Coin(index));
        }
    }
    /// <summary>
    /// The complete and fail pages' video: watched to its end, it pays Game_Manager's reward.
    /// </summary>
    public void RewardedVideoShow_Reward()
    {
        // The method group binds Game_Manager.instance now, at show time, whereas the lambdas
        // above read UI_Manager.instance only when the video closes.
        show_rewarded_video(Game_Manager.instance.get_rewarded_Reward);
    }
    void rewarded_video_closed(object sender, System.EventArgs args)
    {
        System.Action toPay = reward;
        // Clearing before paying means one close pays at most once, even if the payment starts
        // another show. A close with nothing stored pays nothing.
        reward = null;
        if (toPay != null)
        {
            toPay();
        }
    }
}
