using System;
using UnityEngine;
using Xunit;

public class AdManagerTests : GameTest
{
    public AdManagerTests()
    {
        // As GameManager.Start sets up the networks
        AdManager.Get.InitializeAllAd();
        KlevinManager.Init();
    }

    static void Reward()
    {
        AdManager.Get.ShowRewardAd();
        EngineHost.Advance(1.1f);
    }

    [Fact]
    public void RewardedAd_NewUser_PlaysCsj_CountsTheView_AndRewardsOnce()
    {
        TaskManager.Get.AcceptTenEveryTask();
        int first = 0, second = 0;
        AdManager.Get.ShowRewardAd(() => first++);
        AdManager.Get.ShowRewardAd(() => second++);
        EngineHost.Advance(1.1f);
        Assert.Equal((1, 0), (first, second));
        Assert.Equal((1, 1, 1), (Ads.csjNum, Data.AdNum, Data.TaskProgress[1]));
    }

    [Fact]
    public void RewardedAd_OldUserShortOfCsjCallbacks_PlaysCsj()
    {
        Data.IsOldUser = true;
        Data.totalMoney = 95;
        Data.csjCbk = 2;
        AdManager.Get.NextAd();
        Reward();
        Assert.Equal((1, 0), (Ads.csjNum, Ads.ylbNum));
    }

    [Fact]
    public void RewardedAd_OldUser_PlaysTheCurrentPlatform_ElseTheNextWithAnAd()
    {
        Data.IsOldUser = true;
        AdManager.Get.NextAd();
        Reward();
        Assert.Equal(1, Ads.ylbNum);
        YlbAdManager.Get.HasAd = false;
        Reward();
        Assert.Equal((1, 1), (Ads.ylbNum, Ads.ylhNum));
    }

    [Fact]
    public void RewardedAd_NoPlatformHasAnAd_ResetsTheOthersCounts_AndFallsBackToCsj()
    {
        Data.IsOldUser = true;
        AdManager.Get.SetRank(0, 1, 2, 3, 4, 5, 6);
        Ads.csjNum = 3;
        Ads.kVNum = 1;
        YlbAdManager.Get.HasAd = KsAdManager.Get.HasAd = SigMobAdManager.Get.HasAd = false;
        YlhAdManager.HasAd = OneWaySDK.HasAd = KlevinManager.HasAd = false;
        Reward();
        // KV ranked first is current: Csj's count was reset before it played, KV's was kept and moved on
        Assert.Equal(1, Ads.csjNum);
        Assert.Equal(1, Ads.currPriority);
    }

    [Fact]
    public void RewardedAd_ErrorPaths()
    {
        int rewarded = 0;
        GameManager.IsHaveWifi = false;
        AdManager.Get.ShowRewardAd(() => rewarded++);
        Assert.Contains("此功能暂未开启", log.ToString());

        GameManager.IsHaveWifi = true;
        Data.AdNum = 30;
        AdManager.Get.ShowRewardAd(() => rewarded++);
        EngineHost.Advance(1.1f);
        Assert.Contains("今日广告次数已用完！", log.ToString());
        Assert.Equal((0, 0), (rewarded, Ads.csjNum));

        Data.AdNum = 0;
        GameManager.IsExemptAd = true;
        CsjAdManager.Get.HasAd = false;
        AdManager.Get.ShowRewardAd(() => rewarded++);
        EngineHost.Advance(1.1f);
        Assert.Equal((1, 1), (rewarded, Ads.csjNum));
    }

    [Fact]
    public void CutRule_MovesOnWhenTheQuotaFillsWithinMaxTime_ElseDropsTheOldestView()
    {
        AdManager.Get.SetEachNum(2, 5, 1, 1);
        AdManager.Get.GetReward(0);
        AdManager.Get.GetReward(0);
        EngineHost.Advance(0.6f);
        Assert.Equal((1, 0), (Ads.currPriority, Ads.csjNum));

        AdManager.Get.SetMaxTime(3600, 60, 3600, 3600);
        Ads.ylbNum = 4;
        Ads.adTime.Add(DateTime.Now.AddMinutes(-2).ToString());
        AdManager.Get.GetReward(1);
        EngineHost.Advance(0.6f);
        Assert.Equal((1, 4, 1), (Ads.currPriority, Ads.ylbNum, Ads.adTime.Count));
    }

    [Fact]
    public void NextAd_LoadsTheNewCurrentPlatform_AndWrapsAfterSeven()
    {
        YlbAdManager.Get.HasAd = false;
        AdManager.Get.NextAd();
        Assert.True(YlbAdManager.Get.HasAd);
        for (int i = 0; i < 6; i++)
        {
            AdManager.Get.NextAd();
        }
        Assert.Equal(0, Ads.currPriority);
    }

    [Fact]
    public void SplashAd_OneWayWhenItHasOne_ElseCsj_AndTheMusicPauses()
    {
        AudioManager.Get.PlayBg();
        AdManager.Get.ShowSplashAd();
        OneWaySDK.HasAd = false;
        AdManager.Get.ShowSplashAd();
        Assert.False(AudioManager.Get.bg.isPlaying);
        Assert.Equal((1, 1), (Count("OneWay 开屏广告"), Count("Csj 开屏广告")));
    }

    [Fact]
    public void Interstitial_NoneBelowLevelTwo_EveryOtherFromTwo_EveryCallFromSix()
    {
        int Shown(int level)
        {
            Data.LevelGrade = level;
            int before = Count("Csj 插屏广告");
            for (int i = 0; i < 4; i++)
            {
                AdManager.Get.ShowFullScreenVideoAd();
            }
            EngineHost.Advance(1.1f);
            return Count("Csj 插屏广告") - before;
        }
        Assert.Equal((0, 2, 4), (Shown(1), Shown(2), Shown(6)));
    }

    [Fact]
    public void FeedAd_KeepsIsOpenFeeUntilTheFeedIsGone()
    {
        AdManager.Get.ShowFeedAd(true);
        Assert.True(GameManager.IsOpenFee);
        AdManager.Get.DisFeedAd();
        EngineHost.Advance(1.2f);
        Assert.True(GameManager.IsOpenFee);
        EngineHost.Advance(0.2f);
        Assert.False(GameManager.IsOpenFee);
    }

    [Fact]
    public void DownLoadTask_ShowsTheSwitchedOnPlatform_AndRewardsWithoutAQuota()
    {
        AdManager.Get.IsCsjDownLoadTaskCanShow = false;
        AdManager.Get.IsYlbDownLoadTaskCanShow = true;
        AdManager.Get.ShowDownLoadTaskReward();
        EngineHost.Advance(0.6f);
        Assert.Equal(1, DownLoadTaskTool.Get.StartTaskPlatform);
        Assert.Equal((0, 0, 1), (Ads.csjNum, Ads.ylbNum, Data.AdNum));
    }

    [Fact]
    public void AdUp_NeedsTheLocation_AndAdIdLastsToTheNextStart()
    {
        AdManager.Get.adUp = true;
        Assert.True(AdManager.Get.adUp);
        LocationTool.Get.IsCanOpenDownLoadTask = false;
        Assert.False(AdManager.Get.adUp);
        AdManager.Get.adId = true;
        EngineHost.Restart();
        Assert.True(AdManager.Get.adId);
    }
}
