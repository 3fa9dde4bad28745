// Stand-ins for outside services that are not here and are not rebuilt: the game's server
// (HttpTool, with WeChat sign-in), analytics (StatisticsManager, StatisticsConfig) and the location
// service (LocationTool). Each request or event is only logged.
using System;
using UnityEngine;

public class HttpTool : UnityDoDesSingle<HttpTool>
{
    static void Request(string name) => Debug.Log("Http " + name);

    public void PostVerify(int adid) => Request("PostVerify " + adid);
    public void SendAds() => Request("SendAds");
    public void GetPassportNow() => Request("GetPassportNow");
    public void RefreshApk() => Request("RefreshApk");
    public void UploadingGameData() => Request("UploadingGameData");
    public void GetDownLoadTaskConfig() => Request("GetDownLoadTaskConfig");
    public void RefreshWebDownLoadTaskData() => Request("RefreshWebDownLoadTaskData");

    public void RefreshWebData(Action callback)
    {
        Request("RefreshWebData");
        callback?.Invoke();
    }

    /// <summary> WeChat sign-in: the code gives the token </summary>
    public void WXSion(string code, Action callback)
    {
        Request("WXSion " + code);
        GameDataManager.Get.GameDataModel.Token = "wx_" + code;
        JsonTool.Save(GameDataManager.Get.GameDataModel);
        callback?.Invoke();
    }
}

public static class StatisticsConfig
{
    public enum EventId
    {
        RedCheatSetSuccess,
    }
}

public class StatisticsManager : UnityDoDesSingle<StatisticsManager>
{
    public void SendAdEvent(string adName) => Debug.Log("Statistics ad " + adName);
    public void SendEvent() => Debug.Log("Statistics event");
    public void SendEvent(StatisticsConfig.EventId eventId) => Debug.Log("Statistics event " + eventId);
    public void Init(float rate) => Debug.Log("Statistics init " + rate);
}

public class LocationTool : UnityDoDesSingle<LocationTool>
{
    public bool IsCanOpenDownLoadTask = true;
}
