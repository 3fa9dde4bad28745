/// <summary> 下载任务 </summary>
public class DownLoadTaskTool : UnityDoDesSingle<DownLoadTaskTool>
{
    /// <summary> 已开始的下载任务平台 0 Csj 1 Ylb 2 OneWay，-1 为没有 </summary>
    public int StartTaskPlatform = -1;

    /// <summary> 回到游戏时：已开始的任务结束，换下一个下载任务平台 </summary>
    public void JudgeTask()
    {
        if (StartTaskPlatform < 0)
        {
            return;
        }
        StartTaskPlatform = -1;
        AdManager.Get.NextDownLoadTaskReward();
    }
}
