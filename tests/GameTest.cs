using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in and the singletons are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Each test starts a fresh app, with its data in a folder of its own and its log caught </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        EngineHost.Restart();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
        GameManager.Ins = null;
        GameManager.IsHaveWifi = true;
        GameManager.IsExemptAd = GameManager.IsHaveJudgeInstall = GameManager.IsOpenFee = GameManager.IsOpenSing = false;
        GameManager.IsSyncData = GameManager.IsSyncTime = false;
        GameManager.coinFactor = GameManager.coinFactor50 = 1f;
        YlhAdManager.HasAd = OneWaySDK.HasAd = KlevinManager.HasAd = false;
        Console.SetOut(log);
        // The scenes as the host example registers them
        SceneManager.AddScene(0, () => new GameObject("InitWebData").AddComponent<InitWebData>());
        SceneManager.AddScene(1, () =>
        {
            new GameObject("FindDifferentCoreCtr").AddComponent<FindDifferentCoreCtr>();
            new GameObject("GameManager").AddComponent<GameManager>();
        });
    }

    protected static GameDataModel Data => GameDataManager.Get.GameDataModel;
    protected static AdModel Ads => AdManager.Get.AdModel;
    protected static T Panel<T>() where T : BasePanel => UIManager.Get.GetPanel<T>();

    /// <summary> The main scene, through GameManager.Start </summary>
    protected static void StartGame()
    {
        SceneManager.LoadScene(1);
        EngineHost.Advance(EngineHost.FrameTime);
    }

    protected int Count(string text) => log.ToString().Split(text).Length - 1;

    public void Dispose()
    {
        Console.SetOut(console);
        EngineHost.Restart();
        if (Directory.Exists(Application.persistentDataPath))
        {
            Directory.Delete(Application.persistentDataPath, true);
        }
    }
}
