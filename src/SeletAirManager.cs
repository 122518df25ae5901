/*
 * Runs plane selection. Start preloads the level-select scene with activation held, and shows the
 * model for Common.Cur_AirPlane_Index. The click and arrow handlers swap the visible model, move
 * the circle marker and show or hide the lock icon. Choice releases the scene for an open plane.
 * For a locked plane it requests an ad, and UnlockAirPlane saves the unlock before releasing.
 * white is placed only in Start; later moves shift only circle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SeletAirManager : MonoBehaviour {

    public Transform choose_par;
    public Transform air_par;
    public RectTransform circle;
    public RectTransform white;

    public GameObject go_lock;
    AsyncOperation asyn;
    private void Start()
    {
         asyn = SceneManager.LoadSceneAsync("SelectLv");
        asyn.allowSceneActivation = false;

        // choose_par children are offset by one from the planes: plane 0 sits at child 1, so plane
        // 2 puts the markers on child 3.
        circle.transform.position = choose_par.GetChild(Common.Cur_AirPlane_Index + 1).position;
        white.transform.position = choose_par.GetChild(Common.Cur_AirPlane_Index + 1).position;

        
        // The lock icon starts hidden whatever the saved state, and is re-evaluated only when the
        // selection changes.
        go_lock.SetActive(false);
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(true);
    }

    /// <summary>
    /// index is the 1-based choose_par child, and the plane is index - 1, so button 3 shows air_par
    /// child 2. The lock check uses index itself, the same key as Cur_AirPlane_Index + 1 elsewhere.
    /// </summary>
    public void SeletAirPlane(int index)
    {
        // The previous model is hidden first, while Cur_AirPlane_Index still points at it.
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(false);
       
        circle.transform.position = choose_par.GetChild(index).position;
        Common.Cur_AirPlane_Index = index - 1;
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(true);

        if (Common.Get_AirPlane_Lock(index))
            go_lock.SetActive(false);
        else
            go_lock.SetActive(true);
    }

    public void Choice()
    {
        //是否需要解锁
        if (Common.Get_AirPlane_Lock(Common.Cur_AirPlane_Index + 1))
        {
            AndroidTool.single.InsertFunc();

            print("aa");

            asyn.allowSceneActivation = true;
        }
        else
        {
            print("观看视频解锁飞机");
            AndroidTool.single.CallAdEvent(AndroidToolEnum.UnLockAirPlane, UnlockAirPlane);
        }

       

        
    }
    public void UnlockAirPlane()
    {
        // The unlock is saved under the same 1-based key the lock checks read, and then the
        // preloaded scene is released.
        Common.Save_AirPlane_Lock(Common.Cur_AirPlane_Index + 1);
        asyn.allowSceneActivation = true;
    }

    public void Btn_Left()
    {
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(false);

        Common.Cur_AirPlane_Index -= 1;
        // Going left wraps around: from plane 0 with 4 planes, it lands on plane 3. Btn_Right
        // wraps from the last plane back to 0.
        if (Common.Cur_AirPlane_Index < 0)
            Common.Cur_AirPlane_Index = air_par.childCount - 1;

        circle.transform.position = choose_par.GetChild(Common.Cur_AirPlane_Index + 1).position;
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(true);

        if (Common.Get_AirPlane_Lock(Common.Cur_AirPlane_Index + 1))
            go_lock.SetActive(false);
        else
            go_lock.SetActive(true);
    }
    public void Btn_Right()
    {
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(false);
        Common.Cur_AirPlane_Index += 1;

        if (Common.Cur_AirPlane_Index >= air_par.childCount)
            Common.Cur_AirPlane_Index = 0;

        circle.transform.position = choose_par.GetChild(Common.Cur_AirPlane_Index + 1).position;
        air_par.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(true);

        if (Common.Get_AirPlane_Lock(Common.Cur_AirPlane_Index + 1))
            go_lock.SetActive(false);
        else
            go_lock.SetActive(true);

    }
}
