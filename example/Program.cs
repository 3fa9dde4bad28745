// Host example: does Unity's part and no more. It registers the two scenes, loads the first and
// runs the frames for some seconds (the first argument, 12 by default); the game's log goes to the
// console and its data to Application.persistentDataPath, so a second start goes on from the first.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 12f;

// 场景 0：启动场景；场景 1：主场景
SceneManager.AddScene(0, () => new GameObject("InitWebData").AddComponent<InitWebData>());
SceneManager.AddScene(1, () =>
{
    new GameObject("FindDifferentCoreCtr").AddComponent<FindDifferentCoreCtr>();
    new GameObject("GameManager").AddComponent<GameManager>();
});

Console.WriteLine("data: " + Application.persistentDataPath);
SceneManager.LoadScene(0);
EngineHost.Advance(seconds);
