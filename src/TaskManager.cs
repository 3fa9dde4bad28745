using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary> 任务参数：计数标识与数量 </summary>
public class TaskArgs
{
    public string sign;
    public int amount;
}

public static class Config
{
    /// <summary> 每日任务：id -> 计数标识与完成数量 </summary>
    public static Dictionary<int, TaskArgs> EverydayTaskDic = new Dictionary<int, TaskArgs>
    {
        { 1, new TaskArgs() { sign = "adv", amount = 10 } },
    };
}

public class TaskManager : UnityDoDesSingle<TaskManager>
{
    /// <summary> 看十次激励视频的每日任务 </summary>
    const int TenAdvTaskId = 1;

    Dictionary<int, int> TaskProgress => GameDataManager.Get.GameDataModel.TaskProgress;

    public void AcceptTenEveryTask()
    {
        AcceptTask(TenAdvTaskId, true);
    }

    /// <summary> 接取任务，已接的不重复接 </summary>
    public void AcceptTask(int id, bool isSave)
    {
        if (TaskProgress.ContainsKey(id))
        {
            return;
        }
        TaskProgress[id] = 0;
        Debug.Log("接取任务" + id);
        if (isSave)
        {
            JsonTool.Save(GameDataManager.Get.GameDataModel);
        }
    }

    /// <summary> 同一标识的已接任务都加上数量 </summary>
    public void RefreshTask(TaskArgs args)
    {
        foreach (int id in TaskProgress.Keys.Where(id => Config.EverydayTaskDic[id].sign == args.sign).ToList())
        {
            TaskProgress[id] += args.amount;
        }
        JsonTool.Save(GameDataManager.Get.GameDataModel);
    }
}
