using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary> 数据存取：每个类型一个 json 文件 </summary>
public static class JsonTool
{
    static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

    static string FilePath<T>()
    {
        return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json");
    }

    public static T Read<T>() where T : new()
    {
        if (!File.Exists(FilePath<T>()))
        {
            return new T();
        }
        return JsonConvert.DeserializeObject<T>(File.ReadAllText(FilePath<T>()), settings);
    }

    public static void Save<T>(T data)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath<T>(), JsonConvert.SerializeObject(data, settings));
    }
}
