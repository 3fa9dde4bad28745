using UnityEngine;
using UnityEngine.UI;

/// <summary> 提示：显示一会儿后隐藏 </summary>
public class Tooltip : MonoBehaviour
{
    static Tooltip ins;
    Text text;

    void Awake()
    {
        text = gameObject.AddComponent<Text>();
    }

    public static void ShowTooltip(string str)
    {
        if (ins == null)
        {
            GameObject go = new GameObject("Tooltip");
            DontDestroyOnLoad(go);
            ins = go.AddComponent<Tooltip>();
        }
        Debug.Log("提示:" + str);
        ins.text.text = str;
        ins.gameObject.SetActive(true);
        ins.StartCoroutine(Tool.DelayedAction(() => ins.gameObject.SetActive(false), 2f));
    }
}
