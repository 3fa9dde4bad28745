/*
 * Checks the game manager's startup, resume, settlement, sign-in, timer and reward formulas,
 * driving the app through GameTest's engine host and reading results from panels, saved data and
 * the captured log. Each test starts from the fresh state GameTest builds, so a test sees only the
 * effects of its own steps. Log-based checks count occurrences of a text with Count.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests : GameTest
{
    [Fact]
    public void Start_FirstStart_SetsUpTheGame_AndOpensTheWeChatLogin()
    {
        // Loads scene 1 and runs one frame, so these checks see what GameManager.Start did.
        StartGame();
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Data.Day);
        Assert.True(Panel<HomeMainPlane>().gameObject.activeSelf);
        Assert.False(Panel<HomeMainPlane>().mijiBut.gameObject.activeSelf);
        Assert.False(Panel<TaskPanel>().gameObject.activeSelf);
        Assert.True(AudioManager.Get.bg.isPlaying);
        Assert.Equal(1, FindDifferentCoreCtr.Ins.Level);
        Assert.Equal(1, PlayerPrefs.GetInt("GuideStep"));
        Assert.Equal(0, Data.TaskProgress[1]);
        Assert.NotEqual("", PlayerPrefs.GetString("OffLineTime"));
        Assert.True(CsjAdManager.Get.HasAd && KlevinManager.HasAd);
        Assert.NotNull(Panel<WXLoginPlane>());
        Assert.Equal(0, Count("开屏广告"));
        // The three data refreshes appear only after five more seconds of engine time, while no
        // splash text was logged at start.
        EngineHost.Advance(5);
        Assert.Equal(3, Count("Http RefreshWebData"));
    }

    [Fact]
    public void Start_WithAToken_ShowsTheSplash_AndStartsANewDay()
    {
        // A saved token and a stale day make this a returning player on a new day: the day
        // rollover resets AdNum from 30 to 0.
        Data.Token = "wx_code";
        Data.Day = "2000-01-01";
        Data.AdNum = 30;
        Data.LevelGrade = 7;
        // With LevelGrade 7 at start, the guide step stays 0 and the button that is hidden on a
        // first start is shown.
        StartGame();
        Assert.Equal(0, Data.AdNum);
        Assert.Equal(1, Count("OneWay 开屏广告"));
        Assert.Null(Panel<WXLoginPlane>());
        Assert.Equal(0, PlayerPrefs.GetInt("GuideStep"));
        Assert.True(Panel<HomeMainPlane>().mijiBut.gameObject.activeSelf);
    }

    [Fact]
    public void ReturnFromBackground_JudgesTheTask_AndPaysTheInstallBonusOnce()
    {
        StartGame();
        AdManager.Get.IsYlbDownLoadTaskCanShow = true;
        DownLoadTaskTool.Get.StartTaskPlatform = 0;
        UIManager.Get.OpenUI<CheatsPanel>(new CheatsPanelData()).GoSettingBut();
        GameManager.IsHaveJudgeInstall = true;
        // While the app is paused no award panel opens; the resume that follows judges the task
        // and first sets StartTaskPlatform to -1.
        EngineHost.SendPause(true);
        Assert.Null(Panel<AwardPanel>());
        EngineHost.SendPause(false);

        Assert.Equal(-1, DownLoadTaskTool.Get.StartTaskPlatform);
        AdManager.Get.ShowDownLoadTaskReward();
        Assert.Equal(1, DownLoadTaskTool.Get.StartTaskPlatform);

        Assert.Contains("goAppDetailSettingIntent", log.ToString());
        Assert.Equal(200, ((AwardPanelData)Panel<AwardPanel>().data).hbMoney);
        // Claiming writes IsGetSettingAward to the saved JSON, which the next resume reads to
        // refuse a second payout.
        Panel<AwardPanel>().GetBut();
        Assert.True(JsonTool.Read<GameDataModel>().IsGetSettingAward);
        Assert.False(Panel<AwardPanel>().gameObject.activeSelf);

        Data.IsGoSetting = true;
        EngineHost.SendPause(false);
        Assert.False(Panel<AwardPanel>().gameObject.activeSelf);
        Assert.Contains("已领取过奖励！", log.ToString());
    }

    [Fact]
    public void GoSettlement_AddsTheGold_AndOpensTheSettlementOnce()
    {
        StartGame();
        GameManager.Ins.StartCoroutine(GameManager.Ins.GoSettlement(127.5f, true, 1));
        // The coroutine is started twice on purpose: gold rises by 51 only once, and one
        // settlement panel opens with 80 as its amount.
        GameManager.Ins.StartCoroutine(GameManager.Ins.GoSettlement(127.5f, true, 1));
        EngineHost.Advance(1.1f);
        Assert.Equal(51, Data.Glod);
        Assert.Equal(80, ((SettlementPanelData)Panel<SettlementPanel>().data).hbMoney);
        Panel<SettlementPanel>().ContinueBut();
        Assert.False(Panel<SettlementPanel>().gameObject.activeSelf);
    }

    [Fact]
    public void GoMain_OffersCheatsAtLevelSeven_AndEverySixthWinPastEight_UnlessInstallIsAllowed()
    {
        StartGame();
        Data.LevelGrade = 7;
        GameManager.Ins.GoMain();
        Assert.NotNull(Panel<CheatsPanel>());
        UIManager.Get.ClearUI<CheatsPanel>();

        Data.LevelGrade = 9;
        // The win count is kept across GoMain calls: at level 9 the first five calls open no
        // cheats panel and the sixth does.
        for (int i = 0; i < 5; i++)
        {
            GameManager.Ins.GoMain();
        }
        Assert.Null(Panel<CheatsPanel>());
        GameManager.Ins.GoMain();
        Assert.NotNull(Panel<CheatsPanel>());
        UIManager.Get.ClearUI<CheatsPanel>();

        // With install judging allowed, even level 7, which opened the panel above, opens none.
        GameManager.IsHaveJudgeInstall = true;
        Data.LevelGrade = 7;
        GameManager.Ins.GoMain();
        Assert.Null(Panel<CheatsPanel>());
    }

    [Fact]
    public void GetCode_SignsInWithACode_AndCancelsOtherwise()
    {
        StartGame();
        // A real code is saved with a "wx_" prefix, so "abc" becomes "wx_abc", and the login panel
        // closes.
        GameManager.Ins.GetCode("abc");
        Assert.Equal("wx_abc", JsonTool.Read<GameDataModel>().Token);
        Assert.Null(Panel<WXLoginPlane>());
        // Both refusal texts and null each log the cancel message once, giving the count of 3.
        foreach (string code in new[] { "拒绝了", "取消了", null })
        {
            GameManager.Ins.GetCode(code);
        }
        Assert.Equal(3, Count("登入已取消"));
    }

    [Fact]
    public void DownTimer_ShowsMinutesAndSeconds_AndEndsASecondAfterTheLastStep()
    {
        StartGame();
        Text text = new GameObject("time").AddComponent<Text>();
        bool done = false;
        // 125 seconds shows as minutes and zero-padded seconds, "2:05"; after 124 seconds it reads
        // "0:01" and the callback has not run, one more second runs it.
        GameManager.Ins.StartDownTimer(125, text, () => done = true);
        Assert.Equal("2:05", text.text);
        EngineHost.Advance(124);
        Assert.Equal(("0:01", false), (text.text, done));
        EngineHost.Advance(1);
        Assert.True(done);
    }

    [Fact]
    public void Formulas_GiveTheirWorkedExamples()
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        RoleData role = Data.GetCurrRole();
        role.levelGrade = 3;
        role.EquipWeapon.grade = 2;
        role.OfflineEarningsGrade = 3;
        // Level grade 3 and weapon grade 2 give a score of 127.5, which the gold formula turns
        // into 51, the same numbers the settlement test sees.
        Assert.Equal(127.5f, game.ScoreComputationalFormula(1.5f));
        Assert.Equal(51, (int)game.GoldFormula(127.5f));
        Assert.Equal(1320, game.OfflineEarningsFormula(200));
        Assert.Equal(40, game.UpgradeCostFormula(3));
        Data.LevelGrade = 10;
        // The same argument 4 gives 160 at level 10 and 240 at level 60.
        Assert.Equal(160, game.LevelNumValueFormula(4));
        Data.LevelGrade = 60;
        Assert.Equal(240, game.LevelNumValueFormula(4));
    }

    [Fact]
    public void RewardAmounts_ShrinkWithTheLevel_AndFollowTheCoinFactor()
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        // A new user at the default level gets 80 diamonds; an old user gets 30 to 32, falling to
        // 25 to 27 at level 30.
        Assert.Equal(80, game.DiamondAwardRange());
        Assert.InRange(GameManager.HBMoneyAward, 150, 170);
        Data.IsOldUser = true;
        Assert.InRange(game.DiamondAwardRange(), 30, 32);
        Assert.InRange(GameManager.HBMoneyAward, 100, 120);
        Data.LevelGrade = 30;
        Assert.InRange(game.DiamondAwardRange(), 25, 27);
        Data.LevelGrade = 60;
        // At level 60 a coin factor of 2 lifts the range to 40 to 50.
        GameManager.coinFactor50 = 2;
        Assert.InRange(game.DiamondAwardRange(), 40, 50);
        Assert.Equal((7000, 200, 40), (GameManager.OneHBAward, GameManager.SingInAward[6], GameManager.BubbleHBMaxAward.Range()));
    }

    [Fact]
    public void BootScene_LoadsTheMainSceneAfterASecond()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        // Scene 0 has not yet switched at 0.9 seconds; by 1.1 seconds scene 1 has created the
        // manager and shown the home panel.
        EngineHost.Advance(0.9f);
        Assert.Null(GameManager.Ins);
        EngineHost.Advance(0.2f);
        Assert.NotNull(GameManager.Ins);
        Assert.True(Panel<HomeMainPlane>().gameObject.activeSelf);
    }

    [Fact]
    public void TestButtons_WriteTheTextFile_SyncTheFlags_AndHide()
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.Text = new TextAsset("关卡数据");
        // Test copies the text asset's contents into a file under persistentDataPath, which
        // GameTest gives each test and deletes afterwards.
        game.Test();
        Assert.Equal("关卡数据", File.ReadAllText(Path.Combine(Application.persistentDataPath, "Zhuanwenjian.txt")));
        game.TestSync();
        Assert.True(GameManager.IsSyncData && GameManager.IsSyncTime);
        HideGo hide = new GameObject("HideGo").AddComponent<HideGo>();
        hide.hideGo();
        Assert.False(hide.gameObject.activeSelf);
    }
}
