using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program anew, on a fresh engine with empty saves, and plays it by its commands.</summary>
public abstract class GameTest
{
    protected GameTest() => Restart(null);

    /// <summary>A new run of the program: the scripts' static state starts over and the saves are read again.</summary>
    protected static void Restart(string saveFile)
    {
        Common.Cur_Lv = 2;
        Common.Cur_AirPlane_Index = 0;
        Common.is_Freedom = false;
        Common.is_CN = true;
        Game.Boot(saveFile);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            var said = Game.Run(command);
            Assert.True(command == "look" || said == "", said);
        }
    }

    /// <summary>The Java side reports that a video of this ad type was watched; then a frame runs.</summary>
    protected static void AdWatched(AndroidToolEnum type)
    {
        Find("AndroidObj").SendMessage("AdSuccessCallBack", ((int)type).ToString());
        Engine.Frame();
    }

    protected static void StartLevel(int lv) => Do("tap Start", "tap Choose", "tap LevelMode", "tap Lv" + lv, "tap StartGame", "look");

    /// <summary>Level 1's tutorial, then its route up to the last landing.</summary>
    protected static readonly string[] Route = { "wait 36", "enter Gate1", "enter Gate2", "hit Pad1", "hit Man" };

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static AirPlane Plane => AirPlane.Instance;
    protected static string Sound => AudioMgr.ins.effect_audio.clip?.name;
    protected static string LastAndroidCall => AndroidJavaObject.calls[AndroidJavaObject.calls.Count - 1];
    protected static string Material(string gate) => Find(gate).GetComponent<MeshRenderer>().sharedMaterial.name;
    protected static float Angle(float degrees) => ((degrees % 360) + 540) % 360 - 180;
}
