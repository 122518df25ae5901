/*
 * Holds game-wide static state and save data. Cur_Lv, Cur_AirPlane_Index and the mode flags carry
 * choices between scenes, and the per-level arrays are indexed by Cur_Lv − 1. The Get/Save pairs
 * keep level unlocks, star counts, plane unlocks and the free-mode unlock in PlayerPrefs, under
 * keys built from Tag, a fixed label and the number.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class Common
{
    /// <summary>
    /// 1-based level number. AirPlane subtracts 1 before indexing the ten-entry spawn tables, so
    /// the value must stay between 1 and 10.
    /// </summary>
    public static int Cur_Lv = 2;
    public static int Cur_AirPlane_Index=0;
  
    public static bool is_Freedom = false;
    public static bool is_CN = true;
    static string Tag = "";
    #region 每关的任务完成信息
    /// <summary>
    /// Ten entries, one per level, in the same order as Task_Mission_text_EN below.
    /// </summary>
    public static string[] Task_Mission_text = { "完成教学并穿过记分点，最后成功降落在停机坪。", "穿过三个记分点并成功降落在停机坪。", "接上乘客并将乘客送至指定地点。", "穿过五个记分点并成功降落在停机坪。", "穿过一个记分点并接上乘客。", "接上乘客并带着乘客穿过两个记分点。", "接上乘客并带着乘客穿过两个记分点，最后成功降落在停机坪。","穿过七个记分点并成功降落在停机坪。", "找到五名乘客接上并将五名乘客送至指定地点。",  "找到七名乘客接上并将七名乘客送至指定地点。" };

    public static string[] Task_Mission_text_EN = { "Finish the lesson and walk through the scorecard before landing on the tarmac.",
        "Crossed three scoring points and landed successfully on the tarmac.",
        "Pick up the passenger and deliver the passenger to the designated location.",
        "Through the five points and successfully landed on the tarmac.",
        "Go through a scorecard and pick up the passengers.","Pick up the passengers and lead them through the two scoring points.",
        "Passengers were picked up and led through two scoring points before landing successfully on the tarmac.",
        "Crossed seven scoring points and landed successfully on the tarmac.",
        "Find five passengers pick them up and take them to the designated location.",
        "Find seven passengers pick them up and take them to the designated location.",};
    #endregion
    /// <summary>
    /// Spawn position for each of the ten levels, indexed by Cur_Lv − 1 and paired entry by entry
    /// with Airplane_rotation.
    /// </summary>
    public static Vector3[] Airplane_pos = { new Vector3(909,31.3f,-15.2f),
                                            new Vector3(751.7f,25.4f,-931.1f),
                                            new Vector3(254,59.6f,-996.8f),
                                            new Vector3(-1142.7f,66.15f,658.38f),
                                            new Vector3(-604.5f,49.75f,782.9f),
                                            new Vector3(615.7f,54.7f,843),
                                            new Vector3(824.7f,139,873.7f),
                                            new Vector3(751.7f,25.4f,-931.1f),
                                            new Vector3(254,59.6f,-996.8f),
                                            new Vector3(-1142.7f,66.15f,658.38f)
                                            };
    /// <summary>
    /// Starting heading in degrees for each level, loaded into AirPlane's rotation_camera.
    /// </summary>
    public static float[] Airplane_rotation = { -140, -28.296f, 83.2f, 70, 101.5f,131.7f,131.7f, -28.296f, -117.1f,  8.291f };
    #region  等级是否解锁
    public static bool Get_Level_Lock(int lv)
    {
        // Level 0 always counts as unlocked without reading storage.
        if (lv == 0)
        {
            return true;
        }
        else if (PlayerPrefs.GetString(Tag+"_Lock_" + lv, "false") == "true")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static void Save_Level_Lock(int lv)
    {
        // Writes nothing for level numbers above 10.
        if (lv <= 10)
        {
            // Flags are stored as the strings true and false, and the getters compare against true
            // exactly.
            PlayerPrefs.SetString(Tag+"_Lock_" + lv, "true"); 
        }
    }
    #endregion

    #region 每一关游戏是否通关的记录
    //获取当前的游戏是是几颗星的通关
    public static int Get_Level_Star_Num(int lv)
    {
        // Returns 0 stars for a level that was never saved.
        return PlayerPrefs.GetInt(Tag+"_Star_"+lv,0);
    }

    //保存本关游戏是几颗星通关
    public static void Save_Level_Star_Num(int lv,int star_num)
    {
        PlayerPrefs.SetInt(Tag + "_Star_" + lv, star_num);
    }
    #endregion

    #region 飞机的解锁
    public static bool Get_AirPlane_Lock(int AirplaneID)
    {
        // Plane 1 is always unlocked.
        if (AirplaneID == 1)
        {
            return true;
        }
        else if(PlayerPrefs.GetString(Tag + "_AirPlaneLock_" +AirplaneID, "false")=="true")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static void Save_AirPlane_Lock(int AirplaneID)
    {
        PlayerPrefs.SetString(Tag + "_AirPlaneLock_" + AirplaneID, "true");
    }
    #endregion
    #region 自由模式的解锁
    /// <summary>
    /// Free mode uses one key with no number. It stays locked until Set_FreedomMode_Lock writes
    /// true.
    /// </summary>
    public static bool Get_FreedomMode_Lock()
    {
        if(PlayerPrefs.GetString(Tag + "_FreedomModeLock_","false")=="true")
        {
            return true;
        }
        return false;
    }
    public static void Set_FreedomMode_Lock()
    {
        PlayerPrefs.SetString(Tag + "_FreedomModeLock_", "true");
    }
    #endregion
}
