/*
 * Bridges the game to native Android code through the Unity player's current activity. CallAdEvent
 * stores a callback for an AndroidToolEnum value and asks the native side for a video ad.
 * AdSuccessCallBack later looks the callback up by the number it receives and runs it. The other
 * public methods call a same-named activity method with no arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidTool : MonoBehaviour
{
    string evaluating = "EVALUATING";
    string str233="STR233";
    public delegate void AdCallBack();
    private static string objName= "AndroidObj";
    private static string gameVideo1 = "GameVideo1";
    private static string InsertScreen = "InsertScreen";
    private static AndroidTool _single;

    /// <summary>
    /// Creates a persistent host object on first use. AddComponent runs Awake at once, so actions
    /// and jo are ready before the getter returns.
    /// </summary>
    public static AndroidTool single {
        get {
            if(_single==null)
            {
                GameObject androidObject = new GameObject(objName);
                _single = androidObject.AddComponent<AndroidTool>();
                DontDestroyOnLoad(androidObject);
            }
            return _single; 
        }
    }
    private AndroidJavaClass jc;

    private AndroidJavaObject jo;
    private Dictionary<int,Delegate> actions;

    private void Awake() {
        actions = new Dictionary<int, Delegate>();
        // Every enum value gets an empty slot up front, so the indexer lookups never hit a missing
        // key.
        foreach(var item in System.Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add((int)item, null);
        }
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void CallAdEvent(AndroidToolEnum type,AdCallBack callBack)
    {
        // Replaces any earlier callback for this type instead of adding to it.
        actions[(int)type] = callBack;
        Ad1Func(type);
    }
    private void Ad1Func(AndroidToolEnum i = AndroidToolEnum.None)
    {
        int param = (int)i;
        Debug.Log($"视频广告{i}");
        // The enum is sent as its integer in text form, the same number AdSuccessCallBack parses
        // back.
        jo.Call(gameVideo1,param.ToString());
    }
    public void InsertFunc()
    {
        Debug.Log($"InsertFunc");
        jo.Call(InsertScreen);
    }

    public void KeFu()
    {
        Debug.Log("Kefu");
        jo.Call("KeFu");
    }
    public void MoreGame()
    {
        Debug.Log("MoreGame");
        jo.Call("MoreGame");
    }
    public void YinSi()
    {
        Debug.Log("YinSi");
        jo.Call("YinSi");
    }
    public void Quit()
    {
        Debug.Log("Quit");
        jo.Call("Quit");
    }



    void AdSuccessCallBack(string iStr="0")
    {
        // int.Parse throws on non-numeric text, and an empty slot throws as well, so an ad result
        // with no registered callback ends in an exception.
        var i = int.Parse(iStr);
        if (actions[i] == null)
        {
            throw new Exception($"此委托没有数据{(AndroidToolEnum)i}");
        }
        
        ((AdCallBack)actions[i])();
    }

    public void RemoveEvent(AndroidToolEnum type,AdCallBack callBack)
    {
        // Delegate subtraction leaves null when the last callback is removed, which returns the
        // slot to its empty state.
        actions[(int)type] = ((AdCallBack)actions[(int)type]) - callBack;
    }

}
