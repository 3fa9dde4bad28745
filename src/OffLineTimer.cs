using System;
using UnityEngine;

/// <summary> 离线计时 </summary>
public class OffLineTimer : UnityDoDesSingle<OffLineTimer>
{
    /// <summary> 记下离开的时间 </summary>
    public void Off()
    {
        PlayerPrefs.SetString("OffLineTime", DateTime.Now.Ticks.ToString());
    }

    /// <summary> 离开了多久，首次运行为零 </summary>
    public void Up(Action<TimeSpan> callback)
    {
        string ticks = PlayerPrefs.GetString("OffLineTime", "");
        callback(ticks == "" ? TimeSpan.Zero : DateTime.Now - new DateTime(long.Parse(ticks)));
    }
}
