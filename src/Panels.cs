using System;
using UnityEngine;
using UnityEngine.UI;

// 没有预制体和美术：按钮和文本在代码里创建，作空白占位；按钮的方法由 Inspector 绑定

/// <summary> 主界面 </summary>
public class HomeMainPlane : BasePanel
{
    /// <summary> 秘籍（安装奖励）按钮 </summary>
    public Button mijiBut;
    public Text levelGrade_text;

    void Awake()
    {
        mijiBut = new GameObject("mijiBut").AddComponent<Button>();
        DontDestroyOnLoad(mijiBut);
        levelGrade_text = gameObject.AddComponent<Text>();
    }

    public override void OnOpen()
    {
        RefreshLevelGrade_text();
    }

    public void RefreshLevelGrade_text()
    {
        levelGrade_text.text = "第" + UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade + "关";
    }
}

/// <summary> 任务界面 </summary>
public class TaskPanel : BasePanel
{
}

/// <summary> 观赛界面 </summary>
public class GoWorkPanle : BasePanel
{
}

/// <summary> 微信登录界面 </summary>
public class WXLoginPlane : BasePanel
{
}

public class SettlementPanelData
{
    public bool Iswin;
    public int hbMoney;
}

/// <summary> 结算界面 </summary>
public class SettlementPanel : BasePanel
{
    /// <summary> 继续按钮 </summary>
    public void ContinueBut()
    {
        GameManager.Ins.GoMain(((SettlementPanelData)data).Iswin);
    }
}

public enum GetEnmu
{
    /// <summary> 直接领取 </summary>
    Direct,
}

public class AwardPanelData
{
    public GetEnmu getEnmu;
    public int hbMoney;
    public Action<int> GetAction;
}

/// <summary> 奖励界面 </summary>
public class AwardPanel : BasePanel
{
    /// <summary> 领取按钮 </summary>
    public void GetBut()
    {
        AwardPanelData award = (AwardPanelData)data;
        award.GetAction?.Invoke(award.hbMoney);
        UnityDoDesSingle<UIManager>.Get.HideUI<AwardPanel>();
    }
}

public class CheatsPanelData
{
    public bool IHave;
    public bool isopenins;
}

/// <summary> 秘籍界面：去设置页允许安装未知来源 </summary>
public class CheatsPanel : BasePanel
{
    /// <summary> 去设置按钮 </summary>
    public void GoSettingBut()
    {
        UnityDoDesSingle<GameDataManager>.Get.GameDataModel.IsGoSetting = true;
        JsonTool.Save(UnityDoDesSingle<GameDataManager>.Get.GameDataModel);
        GameManager.Ins.OpenInstallMenu();
    }
}
