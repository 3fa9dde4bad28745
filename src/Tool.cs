using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class Tool
{
    /// <summary> 延时执行 </summary>
    public static IEnumerator DelayedAction(Action action, float time)
    {
        yield return new WaitForSeconds(time);
        action?.Invoke();
    }

    /// <summary> 转文件：把文本写入数据目录下的文件 </summary>
    public static void Zhuanwenjian(string text)
    {
        string path = Path.Combine(Application.persistentDataPath, "Zhuanwenjian.txt");
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(path, text);
        Debug.Log("文件已写入:" + path);
    }
}
