/*
 * Static hooks for game-flow events (start, pause, win, lose and exit), called from scripts such
 * as Main.
 */
using UnityEngine;

public class SDK
{
    /// <summary>
    /// 游戏玩法
    /// </summary>
    public static void GameStart()
    {
    }

    public static void GamePause()
    {
       

    }

    public static void GameWin()
    {

    }


    public static void GameLose()
    {

    }

    public static void GameExit() 
    {
    }
}
