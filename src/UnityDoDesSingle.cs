using UnityEngine;

/// <summary> 跨场景单例：首次使用时创建，切换场景不销毁 </summary>
public class UnityDoDesSingle<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T ins;
    public static T Get
    {
        get
        {
            if (ins == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                ins = go.AddComponent<T>();
            }
            return ins;
        }
    }
}
