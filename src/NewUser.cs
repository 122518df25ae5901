/*
 * Runs the first-flight tutorial. Start picks the Chinese or English tips, hides the mission and
 * both control panels, and schedules ChangeTips_Text to run at once and then every 5 seconds. Each
 * tick shows the next tip and turns a hint animation on or off by tip index. The tick after the
 * last tip stops the schedule, hides the tip box and reveals the mission and its pointer.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewUser : MonoBehaviour
{
    public RectTransform vertical_ui;
    public RectTransform move_ui;

    public AnimationClip landespace_ani;
    public AnimationClip vertical_ani;

    public Text tips;
    int tips_index = 0;

    public GameObject mission_go;
    public GameObject mission_poiner;


    #region 新用户CN
    /// <summary>
    /// Both tip arrays must keep seven entries in the same order, because ChangeTips_Text ties the
    /// control hints to indexes 1 through 6.
    /// </summary>
    string[] teach_text_CN = new string[]
    {
        "新晋飞行员你好，在本教程中，你将学会如何驾驶你的直升飞机。",
        "首先，使用“右控制”起飞和上升。",
        "太棒了！",
        
        "然后使用“水平左控制”进行方向的控制。",
        "太棒了！",
        
        "最后使用“垂直右控制”前进后退。",
        "做的好！教程已结束。飞往前方检查点完成任务吧。"
    };
    #endregion

    #region New User EN
    string[] teach_text_EN = new string[]
  {
        "Hello new pilot, in this tutorial, you will learn how to fly your helicopter.",
        "First, use 'right control'to take off and rise." ,
        "perfect!"  ,

        "Then use 'horizontal left control' for direction control." ,
        "perfect!"  ,

        "Finally, use 'vertical right control' to move forward and backward." ,
        "Well done! The tutorial is over. Fly to the checkpoint ahead and complete your mission." 
  };
    #endregion

    string[] teach_text;

    private void Start()
    {
        teach_text = teach_text_CN;
        if (!Common.is_CN)
            teach_text = teach_text_EN;
        print("start");

        mission_go.SetActive(false);
        mission_poiner.SetActive(false);

        vertical_ui.gameObject.SetActive(false);
        move_ui.gameObject.SetActive(false);
        tips.rectTransform.parent.gameObject.SetActive(true);
        // There are seven tips shown 5 seconds apart, so the finishing tick is the eighth call, 35
        // seconds after Start.
        InvokeRepeating("ChangeTips_Text", 0, 5);
    }


    void ChangeTips_Text()
    {

        // The index passes the end only after the last tip has been shown, which makes this the
        // single finishing call.
        if (tips_index >= teach_text.Length)
        {
            CancelInvoke("ChangeTips_Text");

            tips.rectTransform.parent.gameObject.SetActive(false);
            mission_poiner.SetActive(true);
            mission_go.SetActive(true);

        }

        else
        {
            //起飞
            #region 伸缩
            if (tips_index == 1)
            {
                // Tip 1 (take-off) shows the vertical control and plays its hint animation. Tip 2
                // hides that hint again.
                vertical_ui.gameObject.SetActive(true);
                vertical_ui.GetChild(0).gameObject.SetActive(true);
                vertical_ui.GetChild(0).GetComponent<Animation>().clip = vertical_ani;
                vertical_ui.GetChild(0).GetComponent<Animation>().Play(); ;
            }
            else if (tips_index == 2)
            {
                vertical_ui.GetChild(0).gameObject.SetActive(false);
            }
            #endregion

            #region 方向
            else if (tips_index == 3)
            {
                move_ui.gameObject.SetActive(true);
                move_ui.GetChild(0).GetChild(1).gameObject.SetActive(true);
                move_ui.GetChild(0).GetChild(1).GetComponent<Animation>().clip = landespace_ani;
                move_ui.GetChild(0).GetChild(1).GetComponent<Animation>().Play();
            }
            else if (tips_index == 4)
            {
                // Stopping the clip and zeroing localPosition puts the hint back at its resting
                // spot before it is reused for tip 5.
                move_ui.GetChild(0).GetChild(1).GetComponent<Animation>().Stop();
                move_ui.GetChild(0).GetChild(1).localPosition = Vector3.zero;
                move_ui.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
            #endregion

            #region 前后移动
            else if (tips_index == 5)
            {
                // The same hint object now plays the vertical clip to show forward and backward
                // movement.
                move_ui.GetChild(0).GetChild(1).gameObject.SetActive(true);
                move_ui.GetChild(0).GetChild(1).GetComponent<Animation>().clip = vertical_ani;
                move_ui.GetChild(0).GetChild(1).GetComponent<Animation>().Play();
            }
            else if (tips_index == 6)
            {
                move_ui.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
            #endregion
            // The hint changes before the text, so each tick pairs tip i with its hint. The index
            // then advances for the next tick.
            tips.text = teach_text[tips_index];
            tips_index++;
        }
    }


}
