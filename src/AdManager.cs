/*
 * Picks which rewarded-video ad platform to play and rotates among seven platforms by a priority
 * order. Each Number holds one platform's target view count and time window, and reads and writes
 * its running count through the AdModel that AdManager keeps and saves as JSON. ShowRewardAd
 * checks the gates, then SelectAd tries the platform at the saved priority index and steps through
 * the others. GetReward counts the view, and CutRule may then move the index with NextAd. Awake
 * must build the priority array before SetRank, SetEachNum or SetMaxTime run, and InitializeAllAd
 * must fill the download-task list before ShowDownLoadTaskReward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 广告数据（每一种类型）
/// </summary>
public class Number
{
    /// <summary>
    /// Views needed on this platform before CutRule checks whether it should hand over to the next
    /// platform.
    /// </summary>
    public int targetNum;
    string name;
    public int AdId;
    /// <summary>
    /// Maps the platform name to its field in the saved AdModel. A name outside the seven cases
    /// reads as -1, and writing to it changes nothing but still saves.
    /// </summary>
    public int currNum
    {
        get
        {
            switch (name)
            {
                case "CsjNumber":
                    return AdManager.Get.AdModel.csjNum;
                case "YlbNumber":
                    return AdManager.Get.AdModel.ylbNum;
                case "YlhNumber":
                    return AdManager.Get.AdModel.ylhNum;
                case "KsNumber":
                    return AdManager.Get.AdModel.ksNum;
                case "SigMobNumber":
                    return AdManager.Get.AdModel.sigmobNum;
                case "OneWayNumber":
                    return AdManager.Get.AdModel.oneWayNum;
                case "KVNumber":
                    return AdManager.Get.AdModel.kVNum;
            }
           
            return -1;
        }
        set
        {
          
            switch (name)
            {
                case "CsjNumber":
                    AdManager.Get.AdModel.csjNum = value;
                    break;
                case "YlbNumber":
                    AdManager.Get.AdModel.ylbNum = value;
                    break;
                case "YlhNumber":
                    AdManager.Get.AdModel.ylhNum = value;
                    break;
                case "KsNumber":
                    AdManager.Get.AdModel.ksNum = value;
                    break;
                case "SigMobNumber":
                    AdManager.Get.AdModel.sigmobNum = value;
                    break;
                case "OneWayNumber":
                    AdManager.Get.AdModel.oneWayNum = value;
                    break;
                case "KVNumber":
                    AdManager.Get.AdModel.kVNum = value;
                    break;
                default:
                    break;
            }
            // Each assignment writes the whole AdModel to disk, so counts survive a restart.
            AdManager.Get.Save();
        }
    }
    /// <summary>
    /// 最长广告间隔时间 单位（秒）
    /// </summary>
    public int maxTime = 3600;//1小时
    /// <summary>
    /// The name must match the string cases in currNum, LoadRewardAd and realShowReward, or the
    /// platform can never be loaded, shown or counted.
    /// </summary>
    public Number(int targetNum, string name, int AdId)
    {
        this.targetNum = targetNum;
        this.name = name;
        this.AdId = AdId;
    }
    /// <summary>
    /// The returned name is the key that the platform switches in AdManager compare against.
    /// </summary>
    public override string ToString()
    {
        return name;
    }
    public int ToId()
    {
        return AdId;
    }
}
/// <summary>
/// The saved state. currPriority indexes AdManager's priority array, and adTime holds the times of
/// the views counted on the current platform, oldest first, as DateTime.Now.ToString() strings that
/// CutRule parses back with Convert.ToDateTime, both in the current culture's format.
/// </summary>
[Serializable]
public class AdModel
{
    public int currPriority;
    public int csjNum;
    public int ylbNum;
    public int ylhNum;
    public int ksNum;
    public int sigmobNum;
    public int oneWayNum;
    public int kVNum;
    public List<string> adTime = new List<string>();
}
public class AdManager : UnityDoDesSingle<AdManager>
{
    
    const bool ISOPENAD=true;
    /// <summary>
    /// 新功能广告上线， 如果想要给一部分用户适配需要关闭这个开关
    /// </summary>
    bool xiaoadUp;
    /// <summary>
    /// Reads true only when LocationTool allows download tasks and the stored flag is set; the
    /// setter changes only the flag, so reading back can give false after setting true.
    /// </summary>
    public bool adUp
    {
        get 
        {
            return UnityDoDesSingle<LocationTool>.Get.IsCanOpenDownLoadTask&& xiaoadUp;
        }
        set 
        {
            xiaoadUp = value;
        }
    }

    /// <summary>
    /// Platform order. Slot currPriority is the current platform, and the slots hold the same
    /// Number objects as the fields below, so target and time changes show through here.
    /// </summary>
    Number[] priority;
    int playNum=0;

    Number csjNumber;
    Number ylbNumber;
    Number ylhNumber;
    Number ksNumber;
    Number sigmobNumber;
    Number oneWayNumber;
    Number kVNumber;
    /// <summary>
    /// Captured by ShowRewardAd and passed on to GameDataManager.Subtract when the reward is
    /// granted.
    /// </summary>
    bool isresidue;
    /// <summary>
    /// Going through the property getters creates all seven Numbers, with ids 0–6 and default
    /// targets 3, 5, 1, 1, 1, 1, 1. SetEachNum, SetMaxTime and GetNumber read the backing fields,
    /// so they rely on this running first.
    /// </summary>
    void Awake()
    {
        priority = new Number[] { CsjNumber, YlbNumber, YlhNumber, KsNumber, SigmobNumber, OneWayNumber, KVNumber };
    }
    /// <summary>
    /// Saved on every assignment. The index survives restarts while the array order is rebuilt, so
    /// after SetRank it may point at a different platform than before.
    /// </summary>
    int currPriority
    {
        get 
        {
            return AdModel.currPriority;
        }
        set 
        {
            AdModel.currPriority = value;
            Save();
        }
    }
    /// <summary>
    /// Loaded from JSON on first access; every count and timestamp read or written afterwards goes
    /// to this one instance.
    /// </summary>
    public AdModel AdModel
    {
        get
        {
            if (adModel == null)
            {
                adModel = JsonTool.Read<AdModel>();
            }
            return adModel;
        }
    }
    /// <summary>
    /// Each of these seven getters creates its Number lazily with a default target and the AdId
    /// that GetNumber and SetRank use. A setter replaces only the field, and priority picks up the
    /// new object the next time SetRank runs.
    /// </summary>
    public Number CsjNumber
    {
        get
        {
            
            if (csjNumber == null)
            {
                csjNumber = new Number(3, "CsjNumber",0);
            }
            return csjNumber;
        }
        set
        {
            csjNumber = value;
        }
    }
    public Number YlbNumber
    {
        get
        {
            if (ylbNumber == null)
            {
                ylbNumber = new Number(5, "YlbNumber",1);
            }
            return ylbNumber;
        }
        set
        {
            ylbNumber = value;
        }
    }
    public Number YlhNumber
    {
        get
        {
            if (ylhNumber == null)
            {
                ylhNumber = new Number(1, "YlhNumber", 2);
            }
            return ylhNumber;
        }
        set
        {
            ylhNumber = value;
        }
    }
    public Number KsNumber
    {
        get
        {
            if (ksNumber == null)
            {
                ksNumber = new Number(1, "KsNumber", 3);
            }
            return ksNumber;
        }
        set
        {
            ksNumber = value;
        }
    }
    public Number SigmobNumber
    {
        get
        {
            if (sigmobNumber == null)
            {
                sigmobNumber = new Number(1, "SigMobNumber", 4);
            }
            return sigmobNumber;
        }
        set
        {
            sigmobNumber = value;
        }
    }
    public Number OneWayNumber
    {
        get
        {
            if (oneWayNumber == null)
            {
                oneWayNumber = new Number(1, "OneWayNumber", 5);
            }
            return oneWayNumber;
        }
        set
        {
            oneWayNumber = value;
        }
    }
    public Number KVNumber
    {
        get
        {
            if (kVNumber == null)
            {
                kVNumber = new Number(1, "KVNumber", 6);
            }
            return kVNumber;
        }
        set
        {
            kVNumber = value;
        }
    }

    Number CurrAd
    {
        get
        {
            return priority[currPriority];
        }
    }
    /// <summary>
    /// Ids 0–5 map to their platforms, and any other value, negatives included, gives the KV
    /// platform.
    /// </summary>
    Number GetNumber(int id)
    {
        switch (id)
        {
            case 0:
                return csjNumber;
            case 1:
                return ylbNumber;
            case 2:
                return ylhNumber;
            case 3:
                return ksNumber;
            case 4:
                return sigmobNumber;
            case 5:
                return oneWayNumber;
            default:
                return kVNumber;
        }
    }
    /// <summary>
    /// A larger rank value puts a platform earlier. For example, SetRank(5, 3, 1) with the other
    /// defaults (Ks 0, Sigmob 10, OneWay 110, KV 100) gives OneWay, KV, Sigmob, Csj, Ylb, Ylh, Ks.
    /// The sort is not stable, so equal values have no guaranteed order.
    /// </summary>
    public void SetRank(int CsjIndex, int YlbIndex, int YlhIndex, int KsIndex = 0, int SigmobIndex = 10, int OneWayIndex = 110,int KVIndex=100)
    {
        CurrAd.ToString();
        List<adrand> adlist = new List<adrand>();
        adlist.Add(new adrand() { index = CsjIndex, id = 0 });
        adlist.Add(new adrand() { index = YlbIndex, id = 1 });
        adlist.Add(new adrand() { index = YlhIndex, id = 2 });
        adlist.Add(new adrand() { index = KsIndex, id = 3 });
        adlist.Add(new adrand() { index = SigmobIndex, id = 4 });
        adlist.Add(new adrand() { index = OneWayIndex, id = 5 });
        adlist.Add(new adrand() { index = KVIndex, id = 6 });
        // Negating CompareTo sorts the list in descending order.
        adlist.Sort((x, y) => -x.index.CompareTo(y.index));
        for (int i = 0; i < adlist.Count; i++)
        {
            // Every slot of priority is overwritten in sorted order; GetNumber returns the backing
            // fields, so the lazy getters must have run first or the slot becomes null.
            priority[i]= GetNumber(adlist[i].id);
        }
    }
    /// <summary>
    /// Wraps past the last slot, so 6 gives 0 with the seven-slot array.
    /// </summary>
    int getNext(int index)//获取索引后一位，循环
    {
        index++;
        if (index >= priority.Length)
        {
            index = 0;
        }
        return index;
    }
    /// <summary>
    /// Wraps below zero, so 0 gives 6.
    /// </summary>
    int getPre(int index)//获取前一位，循环
    {
        index--;
        if (index < 0)
        {
            index = priority.Length - 1;
        }
        return index;
    }
    /// <summary>
    /// Searches forward from the slot after index and skips each platform whose count has reached
    /// its target. For example, from slot 2, if slot 3 is at 1/1 and slot 4 is at 0/1, it returns
    /// slot 4.
    /// </summary>
    Number getNextNumber(int index)//获取索引后一位，如果下一位也超过则继续推到下一位，如果都超过限制，则返回最后一位
    {
        Number num=null;
        index = getNext(index);
        if (priority[index].currNum >= priority[index].targetNum)
        {
             Debug.Log("newreward getNextNumber inner" + index);
             num = getNextNumber(index);
        }
        else
        {
            num = priority[index];
        }
        return num;
    }
    /// <summary>
    /// Writes the backing fields directly, so the Numbers must already exist (Awake creates them).
    /// Targets are held in memory only and are not saved.
    /// </summary>
    public void SetEachNum(int CsjTargetNum, int YlbTargetNum, int YlhTargetNum, int KsTargetNum, int SigmobTargetNum = 1, int OneWayTargetNum = 10,int KVTargetNum=100) 
    {
        csjNumber.targetNum = CsjTargetNum;
        ylbNumber.targetNum = YlbTargetNum;
        ylhNumber.targetNum = YlhTargetNum;
        ksNumber.targetNum = KsTargetNum;
        sigmobNumber.targetNum = SigmobTargetNum;
        oneWayNumber.targetNum = OneWayTargetNum;
        kVNumber.targetNum = KVTargetNum;
    }
    /// <summary>
    /// Sets each platform's window in seconds, which CutRule compares against the age of the oldest
    /// counted view.
    /// </summary>
    public void SetMaxTime(int CsjMaxTime, int YlbMaxTime, int YlhMaxTime, int KsMaxTime, int SigmobMaxTime = 1800, int OneWayMaxTime = 1800, int KVMaxTime = 1800)
    {
        csjNumber.maxTime = CsjMaxTime;
        ylbNumber.maxTime = YlbMaxTime;
        ylhNumber.maxTime = YlhMaxTime;
        ksNumber.maxTime = KsMaxTime;
        sigmobNumber.maxTime = SigmobMaxTime;
        oneWayNumber.maxTime = OneWayMaxTime;
        kVNumber.maxTime = KVMaxTime;
    }

    /// <summary>
    /// Called after every rotation attempt has failed. It zeroes the exhausted platforms so that
    /// later selections can find them again.
    /// </summary>
    void refreshAdNum()
    {
        Debug.Log("newreward refreshAdNum");
        foreach (var item in priority)
        {
            // The current platform is skipped so its count keeps driving CutRule.
            if (item != CurrAd && item.currNum >= item.targetNum)
            {
                Debug.Log("newreward refreshAdNum"+item.AdId);
                item.currNum = 0;
            }
        }
    }
    /// <summary>
    /// Runs after each counted reward. Example: with target 3 and maxTime 3600, the third view
    /// makes the check. If the first view was 1800 s ago, the platform rotates. If it was 5400 s
    /// ago, that oldest time is dropped and the count falls to 2, so the window slides and the
    /// platform stays current.
    /// </summary>
    void CutRule()
    {
        if (CurrAd.currNum >= CurrAd.targetNum)
        {
           var AdTime=AdModel.adTime[0];
            DateTime firstAdTime = Convert.ToDateTime(AdTime);
            if (DateTime.Now.Subtract(firstAdTime).TotalSeconds > CurrAd.maxTime)
            {
                AdModel.adTime.Remove(AdTime);
                CurrAd.currNum -= 1;
                Save();
                Debug.Log(string.Format("没有在规定时间内达到广告请求上线，当前平台{0}已看广告次数减一，从新设置新的第一次观看广告时间:{1}-----{2}", CurrAd.ToString(), DateTime.Now.Subtract(firstAdTime).TotalSeconds, CurrAd.targetNum));
            }
            else
            {
                // Rotates without preloading. NextAd also zeroes the leaving platform's count.
                NextAd(false);
                AdModel.adTime = new List<string>();
                Save();
                Debug.Log(string.Format("规定时间内达到广告请求上线，切换到下一个平台{0}----{1}", CurrAd.ToString(), CurrAd.targetNum));
            }
            
        }
        else
        {
            Debug.Log("没有达到这个平台时间内最大请求上线！:" + CurrAd.targetNum);
        }
      
    }
   
    /// <summary>
    /// Clears the open flag 0.2 s later through a coroutine; PostVerify and the interstitial path
    /// set it.
    /// </summary>
    public void Close()
    {
        StartCoroutine(Tool.DelayedAction(() =>
        {
            GameManager.IsOpenSing = false;
        }, 0.2f));

    }
    /// <summary>
    /// adid is a platform AdId (0–6), the same value GetReward receives.
    /// </summary>
    public void PostVerify(int adid)
    {
        GameManager.IsOpenSing = true;
        HttpTool.Get.PostVerify(adid);

    }
    /// <summary>
    /// Busy flag: ShowRewardAd sets it to refuse a second request until selection or the reward
    /// path clears it.
    /// </summary>
    public bool isBeReawrd;
    /// <summary>
    /// Called once after a reward is granted, then cleared so it cannot fire twice.
    /// </summary>
    public Action RewardAction;
    /// <summary>
    /// Stats and server verification go out at once. The rest runs 0.5 s later: the view time is
    /// stored, the platform's count is raised, CutRule runs, the other systems are told and the
    /// callback fires.
    /// </summary>
    public void GetReward(int adPlat)
    {
        isBeReawrd = false;
        StatisticsManager.Get.SendAdEvent(GetNumber(adPlat).ToString());
        PostVerify(adPlat);
        StartCoroutine(Tool.DelayedAction(() =>
        {
            // The time is stored even for download-task rewards, which do not raise the count.
            AdModel.adTime.Add(DateTime.Now.ToString());
            isBeReawrd = false;
            // Download-task rewards do not count toward rotation. The flag is then cleared so that
            // only one reward skips counting.
            if (!isDownLoadTask)
            {
                Number current = GetNumber(adPlat);
                current.currNum += 1;
                Debug.Log("newreward adPlat:" + adPlat+ current.ToString()+current.currNum);
                CutRule();
            }
            isDownLoadTask = false;
            HttpTool.Get.SendAds();
            StatisticsManager.Get.SendEvent();
            GameDataManager.Get.Subtract(isresidue);
            TaskManager.Get.RefreshTask(new TaskArgs() { sign = "adv", amount = 1 });
            RewardAction?.Invoke();
            RewardAction = null;
            isBeReawrd = false;
            Save();
        }, 0.5f));
    }


    /// <summary>
    /// Set when a download-task ad is shown, and read and cleared by the next GetReward.
    /// </summary>
    public bool isDownLoadTask;

    /// <summary>
    /// Preloads the current platform's video, matched by the Number's name string.
    /// </summary>
    public void LoadRewardAd()
    {
        // 加载当前平台的激励视频
        switch (CurrAd.ToString())
        {
            case "CsjNumber":
                CsjAdManager.Get.LoadRewardVideoAd();
                break;
            case "YlbNumber":
                YlbAdManager.Get.LoadRewardVideoAd();
                break;
            case "YlhNumber":
                YlhAdManager.LoadRewardVideoAd();
                break;
            case "KsNumber":
                KsAdManager.Get.LoadRewardVideoAd();
                break;
            case "SigMobNumber":
                SigMobAdManager.Get.LoadRewardVideoAd();
                break;
            case "OneWayNumber":
                OneWaySDK.loadRewardedAd();
                break;
            case "KVNumber":
                KlevinManager.LoadRewardVideoAd();
                break;
        }
    }

    bool isInit;
    /// <summary>
    /// The isInit guard makes later calls do nothing. This call also builds DownLoadTaskList, which
    /// ShowDownLoadTaskReward indexes.
    /// </summary>
    public void InitializeAllAd()
    {
        if (isInit)
        {
            return;
        }
        else
        {
            isInit = true;
        }
        CsjAdManager.Get.InitAd();
        YlbAdManager.Get.Init();
        YlhAdManager.Init();
        KsAdManager.Get.Init();
        SigMobAdManager.Get.Init();
        OneWaySDK.configure();
        InitDownLoadTaskConfig();
    }


    /// <summary>
    /// Background music is paused first. OneWay's splash is used when it is ready, otherwise Csj's.
    /// </summary>
    public void ShowSplashAd()
    {
        AudioManager.Get.PauseBg();

        if (!OneWaySDK.isSplashAdReady())
        {
            CsjAdManager.Get.ShowSplashAd();
        }
        else
        {
            OneWaySDK.ShowSplashAdAd();
        }
    }

    bool b;
    /// <summary>
    /// The gates run in order: network, busy flag, then remaining daily views. Ad-exempt users get
    /// the reward straight away, credited to the current platform's id. Otherwise SelectAd runs 0.5
    /// s later.
    /// </summary>
    public void ShowRewardAd(Action action = null, bool isresidue = false)
    {

        if (!GameManager.IsHaveWifi)
        {
            Tooltip.ShowTooltip(GameManager.NoWifiToolitpStr);
            return;
        }
        Debug.Log("可以看广告吗-广告是否在播放--" + !isBeReawrd);
        if (isBeReawrd)
        {
            return;
        }
        // Set before the daily check, so each early return after this point clears it again.
        isBeReawrd = true;
        this.isresidue = isresidue;
        RewardAction = action;
        int residue;
        GameDataManager.Get.GetAwardMultiplicity(out residue,true);
        if (residue <= 0)
        {
            isBeReawrd = false;
            Tooltip.ShowTooltip("今日广告次数已用完！");
            return;
        }
        Debug.Log("今天已经看了" + (GameDataManager.EverydayAdMaxNum - residue));
        if (GameManager.IsExemptAd)
        {
          
            // No ad plays here: the reward is granted directly and counted on the current
            // platform.
            GetReward(CurrAd.AdId);
            Debug.Log("免广告");
            return;
        }
        StartCoroutine(Tool.DelayedAction(() =>
        {
            // Cleared before SelectAd, so a quick second tap after the delay can start another
            // selection.
            isBeReawrd = false;
            SelectAd();
        }, 0.5f));
        HttpTool.Get.GetPassportNow();
        Debug.Log("选择展示的广告");
    }
    bool fullScreenEnmu;
 
    int feeAdShowNum;
    int showFeeEnum;
    /// <summary>
    /// 展示插屏广告，仅显示二级关卡以后的
    /// </summary>

    public void ShowFullScreenVideoAd()
    {
        int cuLevle = GameDataManager.Get.GameDataModel.LevelGrade;
        // From level 2 on, the toggle flips on every call. At levels 2–5 only every other call
        // shows an ad, and from level 6 on every call does, each after a 1 s delay.
        if ( cuLevle>= 2)
        {
            if (fullScreenEnmu)
            {
                if (cuLevle >= 6)
                {
                    StartCoroutine(Tool.DelayedAction(() =>
                    {
                        GameManager.IsOpenSing = true;
                        ShowInterstitialAd();
                        
                        Debug.Log("SETT----展示插屏广告");
                    }, 1));
                }
                  
            }
            else
            {
                StartCoroutine(Tool.DelayedAction(() =>
                {
                    GameManager.IsOpenSing = true;
                    ShowInterstitialAd();
                   
                    Debug.Log("SETT----展示插屏广告");
                }, 1));
            }
           
            // Flips even when nothing was shown on this call.
            fullScreenEnmu = !fullScreenEnmu;
        }
    }

    public int kvInter=1;
    /// <summary>
    /// Interstitials come only from Csj, whatever the current priority.
    /// </summary>
    public void ShowInterstitialAd()
    {
        CsjAdManager.Get.ShowExpressInterstitialAd();
    }

    public bool adFeed = true;
    public int adFeedNum = 10;
    public bool IsCsjDownLoadTaskCanShow=true;

   
    /// <summary>
    /// Marks the feed as open; DisFeedAd clears the mark 1.3 s after closing it.
    /// </summary>
    public void ShowFeedAd(bool FeeEnum)
    {
        Debug.Log("SHOW----展示信息流");
        CsjAdManager.Get.ShowExpressFeedAd();
        GameManager.IsOpenFee = true;

    }
    public void DisFeedAd()
    {
        CsjAdManager.Get.DisFeedAd();
        Debug.Log("DIS----关闭信息流");
        StartCoroutine(Tool.DelayedAction(() =>
        {
            GameManager.IsOpenFee = false;
        }, 1.3f));

    }







    /// <summary>
    /// New users always get Csj. Then, if the stored Csj callback count is below floor(totalMoney /
    /// 30), Csj is forced; for example, with totalMoney 95 and csjCbk 2, 2 &lt; 3 picks Csj.
    /// Otherwise the current platform is tried, then the others in priority order.
    /// </summary>
    void SelectAd()
    {
        Debug.Log("newreward SelectAd"+CurrAd.AdId);

        if (!GameDataManager.Get.GameDataModel.IsOldUser)
        {
            Debug.Log("newreward 用户没提过现，优先播放穿山甲");
            if (!CsjAdManager.Get.ShowExpressRewardAd(null, false))
            {
                Tooltip.ShowTooltip("广告未加载,请再次点击");
            }
            return;
        }
      
        var totalMoney = GameDataManager.Get.GameDataModel.totalMoney;
        var cbkNum = GameDataManager.Get.GameDataModel.csjCbk;
        var needCbkNum = Mathf.Floor(totalMoney / 30);
        Debug.Log("newreward验证穿山甲回调" + totalMoney + ":" + cbkNum+":"+ needCbkNum);
        if (cbkNum < needCbkNum)
        {
            var isCsjPlaySucced = CsjAdManager.Get.ShowExpressRewardAd(null, false);
            Debug.Log("newreward 穿山甲回调不够，优先播放穿山甲");
            if (!isCsjPlaySucced)
            {
                Tooltip.ShowTooltip("广告未加载,请再次点击");
            }
            return;
        }

        // The loop below tries other platforms but never changes currPriority, so a fallback that
        // plays does not become the current platform.
        var isPlaySucced = realShowReward(CurrAd);
        var oldPriority = currPriority;
        // oldPriority moves one slot per pass while getNextNumber skips exhausted platforms. The
        // loop stops on success or once oldPriority has gone round to currPriority.
        while (!isPlaySucced)
        {//如果当前播放的广告流程已经完成，则切换下一个广告；
            Debug.Log("newreward getNextNumber out" + oldPriority);
            var next = getNextNumber(oldPriority);
            oldPriority = getNext(oldPriority);
            isPlaySucced = realShowReward(next);
            if (isPlaySucced)
            {
                break;
            }
            if (oldPriority == currPriority)
            {
                Debug.Log("newreward 当前没有任何可以播放的平台");
                break;
            }
        }
   
        // After every platform fails, the exhausted counts are reset and Csj gets a final try.
        if (!isPlaySucced)
        {
                refreshAdNum();
                if (!CsjAdManager.Get.ShowExpressRewardAd(null, false))
                {
                    Debug.Log("newreward 保底穿山甲");
                    Tooltip.ShowTooltip("广告未加载,请再次点击");
                }
        }
    }

    /// <summary>
    /// Returns whatever the platform's show call reports; a name outside the cases gives false.
    /// </summary>
    bool realShowReward(Number num)
    {
        Debug.Log("newreward播放:" + num +" 次数:"+num.currNum+"/"+ num.targetNum);
        bool isPlaySucced = false;
        switch (num.ToString())
        {
            case "CsjNumber":
                isPlaySucced=CsjAdManager.Get.ShowExpressRewardAd(null, false);
                Debug.Log("Current 广告平台  : CsjNumber");
                break;
            case "YlbNumber":
                isPlaySucced=YlbAdManager.Get.ShowRewardVideoAd();
                Debug.Log("Current 广告平台  : YlbNumber");
            break;
            case "YlhNumber":
                isPlaySucced=YlhAdManager.ShowReweadVideoAd();
                Debug.Log("Current 广告平台  : YlhNumber");
                break;
            case "KsNumber":
                isPlaySucced=KsAdManager.Get.ShowReweadVideoAd();
                Debug.Log("Current 广告平台  : KsNumber");
                break;
            case "SigMobNumber":
                isPlaySucced=SigMobAdManager.Get.ShowRewardVideoAd();
                Debug.Log("Current 广告平台  : SigMobNumber");
                break;
            case "OneWayNumber":
                isPlaySucced=OneWaySDK.showRewardedAd("default");
                Debug.Log("Current 广告平台  : OWNumber");
                break;
            case "KVNumber":
                isPlaySucced=KlevinManager.ShowRewardVideoAd();
                Debug.Log("Current 广告平台  : KVNumber");
                break;
            default:
                break;
        }
        return isPlaySucced;
    }
    /// <summary>
    /// Zeroes the leaving platform's count, moves the index with a wrap after 6 (matching the seven
    /// slots), clears the stored times and saves. When isload is true it preloads the new
    /// platform's video.
    /// </summary>
    public void NextAd(bool isload = true)
    {
        CurrAd.currNum = 0;
        currPriority++;
        if (currPriority > 6)
        {
            currPriority = 0;
        }
        AdModel.adTime = new List<string>();
        Save();
        if (isload)
        {
            LoadRewardAd();
        }
    }


    AdModel adModel;
    /// <summary>
    /// Writes the whole model in one call; currNum, currPriority and the reward path all use it.
    /// </summary>
    public void Save()
    {
        JsonTool.Save(AdModel);
    }

    /// <summary>
    /// Stored in PlayerPrefs as 1 or 0, and any value other than 1 reads as false.
    /// </summary>
    public bool adId
    {
        get
        {
            return PlayerPrefs.GetInt("AdId", 0) == 1;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt("AdId", 1);
            }
            else
            {
                PlayerPrefs.SetInt("AdId", 0);
            }
        }
    }

    /// <summary>
    /// 平台下载任务列表，（广告时段）（这使用于优先展示该平台下载的广告，但是可以不能下载任务，列表）
    /// </summary>
    List<Action> DownLoadTaskList;

    /// <summary>
    /// 下载任务开关
    /// </summary>
    List<bool> downLoadTaskSwitchList => new List<bool> { IsCsjDownLoadTaskCanShow, IsYlbDownLoadTaskCanShow, IsOneWayDownLoadTaskCanShow };

    /// <summary>
    /// 优亿玛的下载任务
    /// </summary>
    public bool IsYlbDownLoadTaskCanShow;
    /// <summary>
    /// 亿玛的下载任务
    /// </summary>
    public bool IsOneWayDownLoadTaskCanShow;

   

    /// <summary>
    /// Shared index into DownLoadTaskList and downLoadTaskSwitchList, whose slots match: 0 Csj, 1
    /// Ylb, 2 OneWay.
    /// </summary>
    int DownLoadTaskRewardInedx = 0;
    /// <summary>
    /// Shows the task ad at the current index if its switch is on. The index does not advance after
    /// a successful show, so the same platform repeats until NextDownLoadTaskReward or
    /// DownLoadTaskLoadError moves it. For example, at index 0 with Csj off and Ylb on, the index
    /// moves to 1 and Ylb's ad is shown.
    /// </summary>
    public void ShowDownLoadTaskReward()
    {
        if (IsCsjDownLoadTaskCanShow || IsYlbDownLoadTaskCanShow||IsOneWayDownLoadTaskCanShow)
        {

            if (downLoadTaskSwitchList[DownLoadTaskRewardInedx])
            {
                UnityDoDesSingle<DownLoadTaskTool>.Get.StartTaskPlatform = DownLoadTaskRewardInedx;
                DownLoadTaskList[DownLoadTaskRewardInedx].Invoke();
                Debug.Log("展示下载任务广告--" + DownLoadTaskRewardInedx);
                // Tells the next GetReward not to count this view toward platform rotation.
                isDownLoadTask = true;
            }
            else
            {
                // Skips to the next task platform and retries; the outer check keeps one switched on.
                DownLoadTaskLoadError();
            }


        }
    }
    /// <summary>
    /// Wraps by the list's count of 3, so it needs InitDownLoadTaskConfig to have run.
    /// </summary>
    public void NextDownLoadTaskReward()
    {
        DownLoadTaskRewardInedx++;
        if (DownLoadTaskRewardInedx >= DownLoadTaskList.Count)
        {
            DownLoadTaskRewardInedx = 0;
        }
    }
    /// <summary>
    /// Moves to the next task platform and tries again; public so that a failed load elsewhere can
    /// use it.
    /// </summary>
    public void DownLoadTaskLoadError()
    {
        NextDownLoadTaskReward();
        ShowDownLoadTaskReward();
    }

    /// <summary>
    /// The order must match downLoadTaskSwitchList, because both are read with the same index.
    /// </summary>
    void InitDownLoadTaskConfig()
    {
        DownLoadTaskList= new List<Action> { CsjAdManager.Get.DirectShowRewardVideoAd, YlbAdManager.Get.DirectShowRewardVideoAd, OneWaySDK.DirectShowRewardVideoAd };
    }

    /// <summary>
    /// Pairs a rank value with a platform id so that SetRank can sort the platforms by rank and
    /// then map them back through GetNumber.
    /// </summary>
    struct adrand
    {
        public int index;
        public int id;
    }

}
