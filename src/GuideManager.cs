using UnityEngine;

/// <summary> 新手引导 </summary>
public class GuideManager : UnityDoDesSingle<GuideManager>
{
    /// <summary> 当前引导步骤，0 为没有引导 </summary>
    public int GuideStep;

    public void FindGuideInfo()
    {
        GuideStep = PlayerPrefs.GetInt("GuideStep", 0);
    }

    public void StartGuideOver(int step)
    {
        GuideStep = step;
        PlayerPrefs.SetInt("GuideStep", step);
        Debug.Log("开始引导:" + step);
    }
}
