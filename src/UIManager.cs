using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 面板基类：打开时收到数据 </summary>
public class BasePanel : MonoBehaviour
{
    public object data;

    public virtual void OnOpen()
    {
    }
}

/// <summary> 界面管理：面板首次打开时创建 </summary>
public class UIManager : UnityDoDesSingle<UIManager>
{
    Dictionary<Type, BasePanel> panels = new Dictionary<Type, BasePanel>();

    public T OpenUI<T>(object data = null) where T : BasePanel, new()
    {
        T panel = GetPanel<T>();
        if (panel == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(go);
            panel = go.AddComponent<T>();
            panels[typeof(T)] = panel;
        }
        Debug.Log("打开界面:" + typeof(T).Name);
        panel.gameObject.SetActive(true);
        panel.data = data;
        panel.OnOpen();
        return panel;
    }

    public void HideUI<T>() where T : BasePanel
    {
        GetPanel<T>()?.gameObject.SetActive(false);
    }

    public T GetPanel<T>() where T : BasePanel
    {
        panels.TryGetValue(typeof(T), out BasePanel panel);
        return panel as T;
    }

    public void ClearUI<T>() where T : BasePanel
    {
        T panel = GetPanel<T>();
        if (panel != null)
        {
            Destroy(panel.gameObject);
            panels.Remove(typeof(T));
        }
    }
}
