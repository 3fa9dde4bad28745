using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 角色数据 </summary>
[Serializable]
public class RoleData
{
    public int levelGrade = 1;
    public WeaponData EquipWeapon = new WeaponData();
    public SpeedAttribute speedAttribute = new SpeedAttribute();
    public int OfflineEarningsGrade = 1;
}
[Serializable]
public class WeaponData
{
    public int grade = 1;
}
[Serializable]
public class SpeedAttribute
{
    public int level = 1;
}

/// <summary> 游戏存档 </summary>
[Serializable]
public class GameDataModel
{
    public int LevelGrade = 1;
    public string Token;
    /// <summary> 是否去过设置页（安装未知来源） </summary>
    public bool IsGoSetting;
    public bool IsGetSettingAward;
    /// <summary> 提过现的老用户 </summary>
    public bool IsOldUser;
    public float totalMoney;
    /// <summary> 穿山甲回调次数 </summary>
    public int csjCbk;
    public int Glod;
    /// <summary> 今日已看激励广告次数 </summary>
    public int AdNum;
    /// <summary> 每日数据所属的日期 </summary>
    public string Day;
    /// <summary> 已接任务的进度，按任务 id </summary>
    public Dictionary<int, int> TaskProgress = new Dictionary<int, int>();
    public List<RoleData> Roles = new List<RoleData> { new RoleData() };
    public int CurrRole;

    public RoleData GetCurrRole()
    {
        return Roles[CurrRole];
    }
}

public class GameDataManager : UnityDoDesSingle<GameDataManager>
{
    /// <summary> 每日激励广告上限 </summary>
    public const int EverydayAdMaxNum = 30;

    /// <summary> 红包功能开关 </summary>
    public bool IsOpenHB = true;

    GameDataModel gameDataModel;
    public GameDataModel GameDataModel
    {
        get
        {
            if (gameDataModel == null)
            {
                gameDataModel = JsonTool.Read<GameDataModel>();
            }
            return gameDataModel;
        }
    }

    /// <summary> 跨天时每日数据重新开始 </summary>
    public void EveryDataInitialization()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (GameDataModel.Day != today)
        {
            GameDataModel.Day = today;
            GameDataModel.AdNum = 0;
            GameDataModel.TaskProgress.Clear();
            JsonTool.Save(GameDataModel);
        }
    }

    public void Init()
    {
        AudioManager.Get.PlayBg();
    }

    public void AddGlod(int num)
    {
        GameDataModel.Glod += num;
        JsonTool.Save(GameDataModel);
    }

    /// <summary> 今日剩余激励广告次数 </summary>
    public void GetAwardMultiplicity(out int residue, bool isAd)
    {
        residue = EverydayAdMaxNum - GameDataModel.AdNum;
    }

    /// <summary> 记一次已看完的激励广告 </summary>
    public void Subtract(bool isresidue)
    {
        GameDataModel.AdNum++;
        JsonTool.Save(GameDataModel);
    }
}
