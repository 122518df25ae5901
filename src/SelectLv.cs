/*
 * Runs the mode and level picker. Start preloads the Game scene with activation held, labels the
 * level buttons and shows lock overlays. Picking a level sets Common.Cur_Lv and opens the task
 * panel. Starting an open level, or an open free mode, releases the preloaded scene at once. A
 * locked one first goes through an AndroidTool ad call, whose callback saves the unlock and then
 * releases the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectLv : MonoBehaviour
{
    public GameObject ChooseMode;
    public GameObject Level_Mode;
    public RectTransform level_panel;
    public RectTransform task_panel;
    public GameObject lockImg;

    AsyncOperation async;

    void Start()
    {
        async = SceneManager.LoadSceneAsync("Game");
        async.allowSceneActivation = false;
        // Child i is level i+1. For example, child 2 is labelled 3 and its lock is read with index
        // 2, which matches Cur_Lv - 1 in Btn_StartGame. Child 0 is not touched.
        for (int i = 1; i < level_panel.childCount; i++)
        {
            level_panel.GetChild(i).name = (i + 1).ToString();
            level_panel.GetChild(i).Find("on/shader").GetComponent<Text>().text = (i + 1).ToString();
            level_panel.GetChild(i).Find("on/Text").GetComponent<Text>().text = (i + 1).ToString();
            // A true result hides the lock overlay (child 1), so true means the level is open.
            if (Common.Get_Level_Lock(i))
            {
                level_panel.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                level_panel.GetChild(i).GetChild(1).gameObject.SetActive(true);
            }
        }

         if(Common.Get_FreedomMode_Lock())
        {
            lockImg.SetActive(false);
        }
         else
        {
            lockImg.SetActive(true);
        }
             
    }




    public void Btn_SelectLv(Text text)
    {

        AndroidTool.single.InsertFunc();
        // The level number comes from the button's label, which Start wrote as i+1. int.Parse
        // throws if the label is not a number.
        Common.Cur_Lv = int.Parse(text.text);
        task_panel.gameObject.SetActive(true);
    }

    public void Btn_CloseTask()
    {
        task_panel.gameObject.SetActive(false);
    }

    public void Btn_StartGame()
    {
        Debug.Log(Common.Cur_Lv);
        Debug.Log(Common.Get_Level_Lock(Common.Cur_Lv-1));
        // For a locked level the scene is not released here. Only UnlockLevel releases it, when
        // the ad callback runs.
        if (!Common.Get_Level_Lock(Common.Cur_Lv - 1))
        {
            print("观看视频解锁关卡");
            AndroidTool.single.CallAdEvent(AndroidToolEnum.UnLockAirPlane, UnlockLevel);

            return;
        }
        async.allowSceneActivation = true;


    }

    public void UnlockLevel()
    {
        //关卡解锁
        Common.Save_Level_Lock(Common.Cur_Lv - 1);
        Debug.Log("解锁");
        async.allowSceneActivation = true;

    }

    public void Btn_Back()
    {
        // Back works in two steps: from the level list it returns to the mode choice, and only
        // from the mode choice does it load the Main scene.
        if (ChooseMode.activeSelf)
            SceneManager.LoadScene("Main");
        else
        {
            AndroidTool.single.InsertFunc();
            Level_Mode.SetActive(false);
            ChooseMode.SetActive(true);
        }
    }

    public void Btn_FreedomMode()
    {


        if (!Common.Get_FreedomMode_Lock())
        {
            print("观看视频解锁自由模式");
            AndroidTool.single.CallAdEvent(AndroidToolEnum.UnLockAirPlane, UnlockFreedom);
            return;
        }

        async.allowSceneActivation = true;
        // Free mode uses the same Game scene. is_Freedom is what makes Mission skip loading a
        // level prefab.
        Common.is_Freedom = true;
    }

    public void UnlockFreedom()
    {
        //自由模式解锁
        Common.Set_FreedomMode_Lock();
        //进入自由模式
        Common.is_Freedom = true;
        async.allowSceneActivation = true;
    }

    public void Btn_LevelMode()
    {
        AndroidTool.single.InsertFunc();
        Level_Mode.SetActive(true);
        ChooseMode.SetActive(false);
        // Clearing is_Freedom undoes an earlier free-mode choice, so Mission loads the prefab for
        // Cur_Lv.
        Common.is_Freedom = false;

    }




}
