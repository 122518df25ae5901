/*
 * Runs one level's session. It publishes Instance and sets up the map on Start. GameWin and
 * GameLose end the level by stopping the plane's sound and disabling this object's first two
 * children. It also handles the pause, view and scene buttons; pausing works through
 * Time.timeScale, so every button that leaves the scene resets it to 1 first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    //暂停面板
    public GameObject pause_panel;
    //游戏胜利面板
    public GameObject GameWin_panel;
    //游戏失败面板
    public GameObject GameLose_panel;
    public GameObject new_user;
    public GameObject snow_map;
    public GameObject grass_map;
    public Transform camera_trans;
    public GameObject drive_Room;
    int Cur_View;
    void Awake()
    {
        //单例
        Instance = this;
    }

    void Start()
    {
        // Free mode swaps in the snow map; otherwise level 1 shows the new_user object.
        AudioMgr.ins.StopMusic();
        if(Common.is_Freedom)
        {
            snow_map.SetActive(true);
            grass_map.SetActive(false);
        }
        else
        {
            if (Common.Cur_Lv == 1)
                new_user.SetActive(true);
        }
        
    }
    public void Btn_ChangeView()
    {
        // Cur_View 0 is the outside view. Switching to 1 moves the camera into the cockpit, hides
        // layer 11 and shows drive_Room.
        if(Cur_View==0)
        {
            camera_trans.localPosition = new Vector3(-0.21f,2.42f,4);
            // Assigning ~(1 << 11) replaces the whole mask, so every other layer becomes visible
            // in cockpit view. The way back only ORs layer 11 in again.
            camera_trans.GetComponent<Camera>().cullingMask = ~(1 << 11);
            drive_Room.SetActive(true);
            Cur_View = 1;
        }
        else
        {
            camera_trans.localPosition = new Vector3(-0, 5.96f, -24.94f);
            camera_trans.GetComponent<Camera>().cullingMask |= 1 << 11;
            drive_Room.SetActive(false);
            Cur_View = 0;
        }
    }
    public void GameWin()
    {
        AirPlane.Instance.GetComponent<AudioSource>().Stop();
        AudioMgr.ins.PlaySound("win");
        print("GameOver");

        //取消飞机与地球的碰撞事件
        this.transform.GetChild(0).gameObject.SetActive(false);
        this.transform.GetChild(1).gameObject.SetActive(false);
        // Invoke runs on scaled time, so the win panel appears 1.5 seconds later unless time is
        // frozen. Show_GameWinPanel must keep this name.
        Invoke("Show_GameWinPanel", 1.5f);
        SDK.GameWin();
    }
    public void GameLose()
    {

        SDK.GameLose();
        AudioMgr.ins.PlaySound("failed");
        AirPlane.Instance.GetComponent<AudioSource>().Stop();
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        // Unlike a win, the lose panel appears at once.
        GameLose_panel.SetActive(true);
    }
    void Show_GameWinPanel()
    {
        GameWin_panel.SetActive(true);
    }
    public void Btn_Pause()
    {
        SDK.GamePause();
        AndroidTool.single.InsertFunc();
        AirPlane.Instance.GetComponent<AudioSource>().Pause();
        pause_panel.SetActive(true);
        // A timeScale of 0 stops every deltaTime-scaled motion and delays any pending Invoke until
        // Btn_Resume.
        Time.timeScale = 0;
    }
    public void Btn_Resume()
    {
        AirPlane.Instance.GetComponent<AudioSource>().UnPause();
        Time.timeScale = 1;
        pause_panel.SetActive(false);
        
    }
    public void Btn_Home()
    {
        // timeScale is global and survives a scene load, so it is reset before leaving a paused
        // game.
        Time.timeScale = 1;
        SceneManager.LoadScene("Main");
    }
    public void Btn_Retry()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Game");
    }
    public void Btn_Continue()
    {
        Debug.Log("当前关卡" + Common.Cur_Lv);
        Debug.Log("解锁关卡" + Common.Cur_Lv);
        // Saves an unlock under the number of the level just finished, then moves Cur_Lv on and
        // reloads the Game scene.
        Common.Save_Level_Lock(Common.Cur_Lv);
        Common.Cur_Lv++;
        SceneManager.LoadScene("Game");
    }

}
