// Stand-ins for the seven ad networks' SDK wrappers (Csj, Ylb, Ylh, Ks, SigMob, OneWay, Klevin),
// which are not here and are not rebuilt. A network has an ad after its init or load call; its
// public HasAd flag lets a test take the ad away. A reward show that has an ad counts as watched
// at once: the network's reward and close callbacks call AdManager.GetReward and AdManager.Close.
// Splash, interstitial and feed shows are only logged.
using System;
using UnityEngine;

/// <summary> The callbacks that every network's reward and download-task shows make </summary>
static class AdNetwork
{
    public static bool ShowReward(bool hasAd, int adPlat)
    {
        if (hasAd)
        {
            AdManager.Get.GetReward(adPlat);
            AdManager.Get.Close();
        }
        return hasAd;
    }

    public static void ShowDownLoadTask(bool hasAd, int adPlat)
    {
        if (!ShowReward(hasAd, adPlat))
        {
            AdManager.Get.DownLoadTaskLoadError();
        }
    }
}

public class CsjAdManager : UnityDoDesSingle<CsjAdManager>
{
    public bool HasAd;
    public void InitAd() => HasAd = true;
    public void LoadRewardVideoAd() => HasAd = true;
    public void ShowSplashAd() => Debug.Log("Csj 开屏广告");
    public void ShowExpressInterstitialAd() => Debug.Log("Csj 插屏广告");
    public void ShowExpressFeedAd() => Debug.Log("Csj 信息流广告");
    public void DisFeedAd() => Debug.Log("Csj 关闭信息流广告");
    public bool ShowExpressRewardAd(Action action, bool isDownLoad) => AdNetwork.ShowReward(HasAd, 0);
    public void DirectShowRewardVideoAd() => AdNetwork.ShowDownLoadTask(HasAd, 0);
}

public class YlbAdManager : UnityDoDesSingle<YlbAdManager>
{
    public bool HasAd;
    public void Init() => HasAd = true;
    public void LoadRewardVideoAd() => HasAd = true;
    public bool ShowRewardVideoAd() => AdNetwork.ShowReward(HasAd, 1);
    public void DirectShowRewardVideoAd() => AdNetwork.ShowDownLoadTask(HasAd, 1);
    public static AndroidJavaObject GetActivity() => new AndroidJavaObject("android.app.Activity");
}

public static class YlhAdManager
{
    public static bool HasAd;
    public static void Init() => HasAd = true;
    public static void LoadRewardVideoAd() => HasAd = true;
    public static bool ShowReweadVideoAd() => AdNetwork.ShowReward(HasAd, 2);
}

public class KsAdManager : UnityDoDesSingle<KsAdManager>
{
    public bool HasAd;
    public void Init() => HasAd = true;
    public void LoadRewardVideoAd() => HasAd = true;
    public bool ShowReweadVideoAd() => AdNetwork.ShowReward(HasAd, 3);
}

public class SigMobAdManager : UnityDoDesSingle<SigMobAdManager>
{
    public bool HasAd;
    public void Init() => HasAd = true;
    public void LoadRewardVideoAd() => HasAd = true;
    public bool ShowRewardVideoAd() => AdNetwork.ShowReward(HasAd, 4);
}

public static class OneWaySDK
{
    public static bool HasAd;
    public static void configure() => HasAd = true;
    public static void loadRewardedAd() => HasAd = true;
    public static bool isSplashAdReady() => HasAd;
    public static void ShowSplashAdAd() => Debug.Log("OneWay 开屏广告");
    public static bool showRewardedAd(string placementId) => AdNetwork.ShowReward(HasAd, 5);
    public static void DirectShowRewardVideoAd() => AdNetwork.ShowDownLoadTask(HasAd, 5);
}

public static class KlevinManager
{
    public static bool HasAd;
    public static void Init() => HasAd = true;
    public static void LoadRewardVideoAd() => HasAd = true;
    public static bool ShowRewardVideoAd() => AdNetwork.ShowReward(HasAd, 6);
}
