using UnityEngine;

/// <summary> 找不同核心玩法 </summary>
public class FindDifferentCoreCtr : MonoBehaviour
{
    public static FindDifferentCoreCtr Ins;

    /// <summary> 当前关卡 </summary>
    public int Level;

    private void Awake()
    {
        Ins = this;
    }

    /// <summary> 开始玩家当前等级的关卡 </summary>
    public void StartGame()
    {
        Level = UnityDoDesSingle<GameDataManager>.Get.GameDataModel.LevelGrade;
        Debug.Log("开始第" + Level + "关");
    }
}
