/*
 * Drives the main scene. Awake publishes the instance through the static Ins, and Start runs a
 * fixed startup sequence: data load, home UI, core gameplay, guide, tasks, ads, periodic network
 * refresh and login. Static flags such as IsHaveWifi, IsOpenSing and the sync flags are shared
 * with other classes and gate which network and ad calls run. After a round, GoSettlement credits
 * gold and opens the settlement panel, and GoMain returns to the home panel and may open the
 * cheats panel based on a win counter. Reward amounts are recomputed on every read from fixed
 * bases scaled by GetCoinFactor, which switches factor past level 50.
 */
using System.Threading.Tasks;
using Wind;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary> 游戏主入口 </summary>
public class GameManager : MonoBehaviour
{

    private static GameManager ins;
    /// <summary>
    /// 游戏启动分支
    /// </summary>
    public static GameManager Ins;
    public bool IsSameData = false;
    /// <summary>
    /// 是否再次点开重新拉到热更新界面
    /// </summary>
    public static bool IsOpenSing = false;
    public static bool IsOpenFee = false;
    public bool isAdvance = false;

    /// <summary> 防止非中心主界面跳转新手引导 </summary>
    public static bool IsGoMain = false;

    /// <summary>
    /// Guard that is set while GoSettlement runs, so a second call during its wait does nothing. It
    /// is cleared once the settlement panel has been opened.
    /// </summary>
    public bool IsSettlement = false;
    private GoWorkPanle goworkPanle;

    /// <summary>
    /// Number of wins after which GoMain may show the cheats panel again once the player is past
    /// level 8. It is compared against curropenmijiIndex.
    /// </summary>
    private int openmijiIndex = 6;
    /// <summary>
    /// Set by the first default AppTask call so that later default calls return early.
    /// AppTask(false) bypasses it.
    /// </summary>
    bool isapp = false;

    /// <summary>
    /// Wins counted by GoMain since the cheats panel check last matched. It is kept only in memory,
    /// so it starts at zero on each launch.
    /// </summary>
    private int curropenmijiIndex = 0;

    /// <summary>
    /// Returned by JudgeInstall whenever GameDataManager.IsOpenHB is true.
    /// </summary>
    public static bool IsHaveJudgeInstall = false;

    public TextAsset Text;

    /// <summary> 完成观赛奖励 </summary>
    public const int GoWordAward = 5000;

    // 添加静态字段来存储气泡出现的概率
    public static float BubbleProbability = 0.8f; // 80% 的概率

    public const string WXID = "YOUR_WECHAT_APP_ID";


    public const int DownLoadVersion = 103;

    public static int OneWithdrawNeedAdNum = 2;
    /// <summary> 每多少元提现需要增加的广告量 </summary>
    public static Dictionary<int, int> WithdrawAdNeedNum = new Dictionary<int, int> {
    { 30,8 },
    { 50,14 },
    { 100,28 },
    { 200,56 },
    { 500,170 },
    { 1000,340 },
    };


    public const string NoWifiToolitpStr = "此功能暂未开启";

    /// <summary> 是否有网络 </summary>
    public static bool IsHaveWifi = true;

    /// <summary> 免广告 </summary>
    public static bool IsExemptAd = false;


    /// <summary> 每日提现次数 </summary>
    public const int EverydayWithdrawMaxNum = 3;

    public const int EverydayTicketMaxNum = 300;

    /// <summary> 金币系数 十级后</summary>
    public static float coinFactor = 1f;
    /// <summary>
    /// Used instead of coinFactor by GetCoinFactor once LevelGrade exceeds 50.
    /// </summary>
    public static float coinFactor50 = 1f;


    /// <summary> 是否开启了一键提现功能 </summary>
    public static bool IsOneUp = false;

    /// <summary>
    /// 联网数据是否请求结束
    /// </summary>
    public static bool IsSyncData = false;

    /// <summary>
    /// 联网时间对齐是否请求结束
    /// </summary>
    public static bool IsSyncTime = false;

    /// <summary>
    /// 拉取数据与网络时间同步提示
    /// </summary>
    public static bool IsNeedSync = false;

    /// <summary>
    /// Unity runs Awake before any Start in the loaded scene, so other objects can use Ins from
    /// their own Start.
    /// </summary>
    private void Awake()
    {
        Ins = this;
    }

    private void Start()
    {

        IsGoMain = true;
        // IsNeedSync is raised when either the data pull or the time alignment has not finished
        // yet. TestSync sets both flags, which skips this.
        if (!IsSyncData || !IsSyncTime)
        {
            IsNeedSync = true;
        }

        //数据初始化
        UnityDoDesSingle<GameDataManager>.Get.EveryDataInitialization();

        UnityDoDesSingle<UIManager>.Get.OpenUI<HomeMainPlane>();

        //背景音乐初始化
        UnityDoDesSingle<GameDataManager>.Get.Init();
        //核心玩法
        FindDifferentCoreCtr.Ins.StartGame();
        //游戏引导
        UnityDoDesSingle<GuideManager>.Get.FindGuideInfo();
        if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade == 1)
        {
            UnityDoDesSingle<GuideManager>.Get.StartGuideOver(1);
        }

        //任务管理器初始化
        AppTask();

        // The task panel is opened and then hidden straight away, so it has been opened once but
        // is not left on screen.
        UnityDoDesSingle<UIManager>.Get.OpenUI<TaskPanel>();
        UnityDoDesSingle<UIManager>.Get.HideUI<TaskPanel>();
        // Offline earnings and the package refresh are skipped entirely when there is no network
        // at startup.
        if (IsHaveWifi)
        {
            OffLineEarnings();
            UnityDoDesSingle<HttpTool>.Get.RefreshApk();
        }

        UnityDoDesSingle<AdManager>.Get.InitializeAllAd();
        // The splash ad is shown only for a player who already has a login token. Without a token,
        // the login panel is opened at the end of Start instead.
        if (!string.IsNullOrEmpty(UnityDoDesSingle<GameDataManager>.Get.GameDataModel.Token))
        {
            UnityDoDesSingle<AdManager>.Get.ShowSplashAd();
        }

        if (goworkPanle == null)
        {
            goworkPanle = UnityDoDesSingle<UIManager>.Get.GetPanel<GoWorkPanle>();
        }


        MijiFun();
        // The cheats button is visible only when JudgeInstall() is false and LevelGrade is at
        // least 7. For example, level 7 with IsOpenHB on and IsHaveJudgeInstall false shows it.
        UnityDoDesSingle<UIManager>.Get.GetPanel<HomeMainPlane>().mijiBut.gameObject.SetActive(!(JudgeInstall() || UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade < 7));
        // LoopFun runs its action at once and then every 300 seconds, so RefreshApk runs a second
        // time right at startup. IsHaveWifi is re-read on each pass.
        StartCoroutine(LoopFun(300, () =>
        {
            if (IsHaveWifi)
            {
                UnityDoDesSingle<HttpTool>.Get.RefreshApk();
                UnityDoDesSingle<HttpTool>.Get.RefreshWebData(() => { });
                UnityDoDesSingle<HttpTool>.Get.UploadingGameData();
                UnityDoDesSingle<HttpTool>.Get.GetDownLoadTaskConfig();
            }
        }));


        // 创建一个每5秒执行一次的协程
        StartCoroutine(LoopFun(5, () =>
        {
            if (IsHaveWifi)
            {
                UnityDoDesSingle<HttpTool>.Get.RefreshWebData(null);

                UnityDoDesSingle<HttpTool>.Get.RefreshWebDownLoadTaskData();
            }
        }));
        if (string.IsNullOrEmpty(UnityDoDesSingle<GameDataManager>.Get.GameDataModel.Token))
        {

            UnityDoDesSingle<UIManager>.Get.OpenUI<WXLoginPlane>();
        }

        KlevinManager.Init();
    }



    /// <summary>
    /// Accepts the daily tasks: first AcceptTenEveryTask, then every id in Config.EverydayTaskDic
    /// with true as the second argument. With the default argument it runs once per instance; pass
    /// false to run it again.
    /// </summary>
    public void AppTask(bool isreturn = true)
    {
        if (isreturn)
        {
            if (isapp)
            {
                return;
            }
            isapp = true;
        }

        // 每日任务初始化
        UnityDoDesSingle<TaskManager>.Get.AcceptTenEveryTask();
        Debug.Log("添加所有任务");
        // 其他任务初始化
        foreach (int id in Config.EverydayTaskDic.Keys)
        {
            UnityDoDesSingle<TaskManager>.Get.AcceptTask(id, true);
        }
    }
    /// <summary>
    /// Unity passes false when the app returns to the foreground. That is when a pending settings
    /// trip is settled by MijiFun and the cheats button visibility is recomputed with the same rule
    /// as Start.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        //从后台返回游戏调用
        if (!pauseStatus)
        {

            UnityDoDesSingle<DownLoadTaskTool>.Get.JudgeTask();

            MijiFun();

            UnityDoDesSingle<UIManager>.Get.GetPanel<HomeMainPlane>().mijiBut.gameObject.SetActive(!(JudgeInstall() || UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade < 7));
        }
        Debug.Log("当程序进入前台时" + pauseStatus + IsOpenSing + IsOpenFee);
    }

    /// <summary>
    /// Does nothing while IsOpenSing is true. Otherwise it shows the splash ad through
    /// Tool.DelayedAction with a 0.2f argument.
    /// </summary>
    public void ShowSplashAd()
    {
        if (!IsOpenSing)
        {
            StartCoroutine(Tool.DelayedAction(() =>
            {
                UnityDoDesSingle<AdManager>.Get.ShowSplashAd();
                IsOpenSing = false;
            }, 0.2f));
        }
    }

    /// <summary>
    /// Handles the return from the settings screen, and IsGoSetting is cleared first so this runs
    /// once per trip. If JudgeInstall() is then true and the 200 award was never claimed, the award
    /// panel opens and the cheats button is hidden. The claim flag is only set, saved and reported
    /// inside the panel's GetAction callback.
    /// </summary>
    private void MijiFun()
    {
        if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsGoSetting)
        {
            UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsGoSetting = false;
            if (JudgeInstall())
            {
                if (!UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsGetSettingAward)
                {
                    UnityDoDesSingle<UIManager>.Get.OpenUI<AwardPanel>(new AwardPanelData()
                    {
                        getEnmu = GetEnmu.Direct,
                        hbMoney = 200,
                        GetAction = (hb) =>
                         {
                             UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsGetSettingAward = true;

                             JsonTool.Save(UnityDoDesSingle<GameDataManager>.Get.GameDataModel);

                             UnityDoDesSingle<StatisticsManager>.Get.SendEvent(StatisticsConfig.EventId.RedCheatSetSuccess);

                         }

                    });
                    UnityDoDesSingle<UIManager>.Get.GetPanel<HomeMainPlane>().mijiBut.gameObject.SetActive(false);
                }
                else
                {
                    Tooltip.ShowTooltip("已领取过奖励！");
                }
            }

            // Saves on every settings trip, so the cleared IsGoSetting persists even when no award
            // panel was opened.
            JsonTool.Save(UnityDoDesSingle<GameDataManager>.Get.GameDataModel);
        }
    }
    /// <summary>
    /// Starts OffLineTimer with a callback that logs the offline time and calls Off. No earnings
    /// are credited here.
    /// </summary>
    private void OffLineEarnings()
    {
        UnityDoDesSingle<OffLineTimer>.Get.Up((offtime) =>
        {
            Debug.LogWarning(offtime);
            UnityDoDesSingle<OffLineTimer>.Get.Off();
        });
    }
    /// <summary>
    /// Returns to the home panel and restarts the core game. On a win with network, it counts wins
    /// and may open the cheats panel. At LevelGrade 7 every win qualifies, above 8 every sixth win
    /// does, and level 8 never does. The counter resets whenever the level rule matches, even if
    /// JudgeInstall() suppresses the panel; for example, at level 10 the sixth win opens it and the
    /// count restarts.
    /// </summary>
    public void GoMain(bool isWin = true)
    {
        UnityDoDesSingle<UIManager>.Get.HideUI<SettlementPanel>();
        UnityDoDesSingle<UIManager>.Get.OpenUI<HomeMainPlane>();
        FindDifferentCoreCtr.Ins.StartGame();
        if (isWin)
        {
            if (!IsHaveWifi)
            {
                return;
            }

            curropenmijiIndex++;
            if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade == 7 || (curropenmijiIndex >= openmijiIndex && UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade > 8))
            {
                if (!JudgeInstall())
                {
                    UnityDoDesSingle<UIManager>.Get.OpenUI<CheatsPanel>(new CheatsPanelData()
                    {
                        IHave = false,
                        isopenins = false,
                    });
                }

                curropenmijiIndex = 0;
            }
        }
    }

    /// <summary>
    /// Returns true, meaning the cheats prompt is not shown, whenever IsOpenHB is off. Otherwise it
    /// returns the static IsHaveJudgeInstall.
    /// </summary>
    public bool JudgeInstall()
    {

        if (!UnityDoDesSingle<GameDataManager>.Get.IsOpenHB)
        {
            return true;
        }
        return IsHaveJudgeInstall;
    }

    /// <summary>
    /// Works only in an Android build: it calls a static Java method on a plugin class, passing the
    /// activity obtained from YlbAdManager.
    /// </summary>
    public void OpenInstallMenu()
    {
        AndroidJavaClass mclass = new AndroidJavaClass("com.solrezo.install.Tool");

        mclass.CallStatic("goAppDetailSettingIntent", YlbAdManager.GetActivity());//调用java中方法,跳转安装未知来源界面
    }
    /// <summary>
    /// IsSettlement makes overlapping calls return without effect. After awaitTime seconds it adds
    /// GoldFormula(power) truncated to int (for example, power 250 gives 100 gold), opens the
    /// settlement panel with DiamondAwardRange() as the money and refreshes the home level text.
    /// </summary>
    public IEnumerator GoSettlement(float power, bool iswin = false, float awaitTime = 0)
    {
        if(!IsSettlement)
        {
            IsSettlement = true;
            yield return new WaitForSeconds(awaitTime);
            //看完广告按钮点击转速效果计算后结算界面订下
            UnityDoDesSingle<GameDataManager>.Get.AddGlod((int)GoldFormula(power));

            // DiamondAwardRange is called separately for this log and for the panel data below.
            Debug.Log(DiamondAwardRange());

            UnityDoDesSingle<UIManager>.Get.OpenUI<SettlementPanel>(new SettlementPanelData() { Iswin = iswin,hbMoney= DiamondAwardRange() });
            UnityDoDesSingle<UIManager>.Get.GetPanel<HomeMainPlane>().RefreshLevelGrade_text();
            IsSettlement = false;

            // Statistics are started only after LevelGrade passes 3.
            if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade > 3)
            {
                UnityDoDesSingle<StatisticsManager>.Get.Init(0.1f);
            }
        }
    }

    public void Test()
    {
        Tool.Zhuanwenjian(Text.text);

    }
    /// <summary>
    /// Formats seconds as minutes plus two-digit seconds: 125 gives "2:05" and 600 gives "10:00".
    /// Minutes are not padded.
    /// </summary>
    private string TimeConversion(float num)
    {
        return string.Format("{0}:{1}", (int)(num / 60), (num % 60).ToString("00"));
    }
    /// <summary>
    /// Shows a countdown in downTimeText through DownTimer. The returned Coroutine lets a caller
    /// stop it early with StopCoroutine.
    /// </summary>
    public Coroutine StartDownTimer(float time, Text downTimeText, Action Onconpont = null)
    {
        return StartCoroutine(DownTimer(time, (t) =>
        {
            downTimeText.text = TimeConversion(t);
        }, Onconpont));
    }

    /// <summary>
    /// 循环执行
    /// </summary>
    /// <param name="loopTime">循环执行延时时间</param>
    /// <param name="action">循环方法</param>
    /// <returns></returns>
    public static IEnumerator LoopFun(float loopTime, Action action = null)
    {
        // Never exits on its own; it ends only when the coroutine is stopped or its GameObject is
        // destroyed or deactivated.
        while (true)
        {
            action?.Invoke();
            yield return new WaitForSeconds(loopTime);
        }
    }

    /// <summary>
    /// Reports the remaining time, waits one second, then decrements, repeating while time is above
    /// 0, and then runs Onconpont. With time 3 it reports 3, 2 and 1 and finishes after three
    /// seconds. With time 0 it still reports 0 once and waits a second, because the check comes
    /// after the body.
    /// </summary>
    public IEnumerator DownTimer(float time, Action<float> Updateaction = null, Action Onconpont = null)
    {
        do
        {
            Updateaction?.Invoke(time);
            yield return new WaitForSeconds(1);
            time--;
        } while (time > 0);
        Onconpont?.Invoke();
    }

    /// <summary>
    /// Receives the login code string. Null or either of the two sentinel strings compared here
    /// ends the attempt with a tooltip. Any other value goes to HttpTool.WXSion, whose callback
    /// clears IsOpenSing and closes the login panel.
    /// </summary>
    public void GetCode(string str)
    {

        Debug.Log("code " + str);
        if (str != null && !str.Equals("拒绝了") && !str.Equals("取消了"))
        {

            UnityDoDesSingle<HttpTool>.Get.WXSion(str, () =>
            {
                IsOpenSing = false;
                UnityDoDesSingle<UIManager>.Get.ClearUI<WXLoginPlane>();

            });
        }
        else
        {
            IsOpenSing = false;
            Tooltip.ShowTooltip("登入已取消");
        }
    }
    /// <summary>
    /// 总计算公式
    /// </summary>
    public float ScoreComputationalFormula(float rank)
    {
        // Adds a base of 50, 10 per role level above 1, and 5 times weapon grade plus speed level,
        // then scales the total by rank. For example, role level 3, weapon 2, speed 4 and rank 1.5
        // give (50 + 20 + 30) × 1.5 = 150.
        return (50 + 10 * (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().levelGrade - 1) + ScoreComputationalFormula(
UnityDoDesSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().EquipWeapon.grade, UnityDoDesSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().speedAttribute.level)) * rank;
    }

    /// <summary>
    /// 转速
    /// </summary>
    private float ScoreComputationalFormula(int wraponGrade, int speedGrade)
    {
        // Also used by UpgradeCostFormula, which passes the same grade for both arguments.
        return 5 * (wraponGrade + speedGrade);
    }
    /// <summary>
    /// 金币计算公式
    /// </summary>
    public float GoldFormula(float num)
    {
        return num * 0.4f;
    }

    /// <summary>
    /// 等级展示计算公式
    /// </summary>
    public float LevelNumValueFormula(int grade)
    {
        // Base and step depend on the player's current LevelGrade, not on the grade argument. Up
        // to level 50 the result is 100 + 20 × (grade − 1); above it, 150 + 30 × (grade − 1). For
        // example, grade 3 at level 10 gives 140.
        int Base = UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade > 50 ? 3 : 2;
        int IncreasedBase = UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade > 50 ? 30 : 20;
        return 50 * Base + IncreasedBase * (grade - 1);
    }

    /// <summary>
    /// 离线收益计算公式 
    /// </summary>
    public int OfflineEarningsFormula(int minute)
    {
        // Minutes are capped at 120 but not floored. For example, 200 minutes at offline grade 2
        // give 120 × 8 = 960.
        minute = minute >= 120 ? 120 : minute;
        return minute * (5 + ((UnityDoDesSingle<GameDataManager>.Get.GameDataModel.GetCurrRole().OfflineEarningsGrade - 1) * 3));
    }

    /// <summary>
    /// 升级花费公式
    /// </summary>
    public int UpgradeCostFormula(int grade)
    {
        // Uses the same terms as the score formula, with grade for role, weapon and speed, then
        // multiplies by 0.4 and truncates. For example, grade 5 gives (50 + 40 + 50) × 0.4 = 56.
        return (int)((50 + 10 * (grade - 1) + ScoreComputationalFormula(grade, grade)) * 0.4f);
    }

    /// <summary>
    /// 奖励游标
    /// </summary>
    public int DiamondAwardRange()
    {
        // Chooses by completed levels (LevelGrade − 1). Five or fewer, for a player who is not an
        // old user, gets Top5DiamondAward. Otherwise below 20 uses the 30–32 scope, 20 to 50 uses
        // 25–27, and 51 or more uses 20–25, all scaled by GetCoinFactor. For example, LevelGrade
        // 25 means 24 completed, so the centre scope applies.
        if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade - 1 > 5 || UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsOldUser)
        {
            if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade - 1 >= 20)
            {
                if(UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade - 1 >= 51)
                {
                    return newDiamondMinAward.Range();
                }
                else
                {
                    return newDiamondCentreAward.Range();
                }
            }
            else
                return newDiamondMaxAward.Range();
        }
        else
            return Top5DiamondAward;
    }


    /// <summary>
    /// 钻石范围
    /// </summary>
    [HideInInspector]
    public ArticleScope newDiamondMaxAward => new ArticleScope(30 * GetCoinFactor(), 32 * GetCoinFactor());
    /// <summary>
    /// Like the other scope properties here, a new ArticleScope is built on every read, so a
    /// changed coin factor takes effect immediately.
    /// </summary>
    public ArticleScope newDiamondMinAward => new ArticleScope(20 * GetCoinFactor(), 25 * GetCoinFactor());
    public ArticleScope newDiamondCentreAward => new ArticleScope(25 * GetCoinFactor(), 27 * GetCoinFactor());

    /// <summary>
    /// 前5关钻石
    /// </summary>
    public int Top5DiamondAward => (int)(80 * GetCoinFactor());
    /// <summary>
    /// 单次红包金额 最大和最小
    /// </summary>
    public static int OneHBAward => (int)(3500 * GetCoinFactor());

    /// <summary>
    /// 红包金额 最大和最小
    /// </summary>
    public static ArticleScope HBMoneyMaxAward => new ArticleScope(150 * GetCoinFactor(), 170 * GetCoinFactor());
    public static ArticleScope HBMoneyMinAward => new ArticleScope(100 * GetCoinFactor(), 120 * GetCoinFactor());

    /// <summary>
    /// 红包金额 当前金额
    /// </summary>
    public static int HBMoneyAward
    {
        get
        {
            // Players with at most 5 completed levels who are not old users get the higher 150–170
            // scope; everyone else gets 100–120.
            if (UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade - 1 > 5 || UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsOldUser)
            {
                return HBMoneyMinAward.Range();
            }
            else
                return HBMoneyMaxAward.Range();
        }
    }

    /// <summary>
    /// 挂机收益金额 最大和最小
    /// </summary>
    public static ArticleScope OnLineMaxMoneyAward => new ArticleScope(120 * GetCoinFactor(), 160 * GetCoinFactor());
    public static ArticleScope OnLineMinMoneyAward => new ArticleScope(100 * GetCoinFactor(), 150 * GetCoinFactor());

    /// <summary>
    /// 首页气泡金额 最大和最小
    /// </summary>
    public static ArticleScope BubbleHBMinAward => new ArticleScope(10 * GetCoinFactor(), 15 * GetCoinFactor());
    public static ArticleScope BubbleHBMaxAward => new ArticleScope(20 * GetCoinFactor());


    /// <summary>
    /// 连续签到奖励 第1-7天奖励
    /// </summary>
    public static List<int> SingInAward
    {
        get
        {
            // Seven entries, with index 0 for day 1; the list is rebuilt on each read.
            List<int> singInAward = new List<int>();
            singInAward.Add((int)(50 * GetCoinFactor()));
            singInAward.Add((int)(50 * GetCoinFactor()));
            singInAward.Add((int)(60 * GetCoinFactor()));
            singInAward.Add((int)(60 * GetCoinFactor()));
            singInAward.Add((int)(80 * GetCoinFactor()));
            singInAward.Add((int)(80 * GetCoinFactor()));
            singInAward.Add((int)(100 * GetCoinFactor()));
            return singInAward;
        }
    }

    /// <summary>
    /// 离线奖励领取 第2-10次领取奖励
    /// </summary>
    public static List<int> OnlineRewards
    {
        get
        {
            // Four entries, rebuilt on each read.
            List<int> onlineRewards = new List<int>();
            onlineRewards.Add((int)(30 * GetCoinFactor()));
            onlineRewards.Add((int)(30 * GetCoinFactor()));
            onlineRewards.Add((int)(35 * GetCoinFactor()));
            onlineRewards.Add((int)(40 * GetCoinFactor()));
            return onlineRewards;
        }
    }

    /// <summary>
    /// 天降红包金额 最大和最小
    /// </summary>
    public static ArticleScope TianjiangHbAward => new ArticleScope(5 * GetCoinFactor(), 10 * GetCoinFactor());

    /// <summary>
    /// 金币系数
    /// </summary>
    /// <returns></returns>
    public static float GetCoinFactor()
    {
        // Logs the chosen factor on every call, and the reward properties above call it on each
        // read.
        Debug.Log(UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade > 50 ? coinFactor50 : coinFactor);
        // Above LevelGrade 50, coinFactor50 applies; otherwise coinFactor. Both start at 1.
        return UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade > 50 ? coinFactor50 : coinFactor;

    }

    public void TestSync()
    {
        // Marks both sync steps as finished; Start reads these flags to decide IsNeedSync.
        IsSyncData = IsSyncTime = true;
    }

    private void Update()
    {

    }
}
/// <summary>
/// 隐藏按钮方法（测试用）
/// </summary>
public class HideGo : MonoBehaviour
{
    /// <summary>
    /// Deactivates the GameObject this component is attached to.
    /// </summary>
    public void hideGo()
    {
        this.gameObject.SetActive(false);
    }

}
public class InitWebData : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds the method by its name string, so renaming text would stop the scene load
        // without a compile error.
        Invoke("text", 1f);
        ceshi();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void text()
    {
        // Index 1 is the scene's position in the build settings scene list.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
    async void ceshi()
    {
        await Task.Delay(TimeSpan.FromSeconds(1));
    }
}
