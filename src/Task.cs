/*
 * Each time the task panel is enabled, it fills the title, the mission text and the star icons for
 * Common.Cur_Lv, writing each text to both a label and its shader copy.
 */
using UnityEngine;
using UnityEngine.UI;
public class Task : MonoBehaviour {
    public Text Title_text;
    public Text Title_shader;

    public Text Task_text;
    public Text Task_shader;

    public RectTransform Star;


    private void OnEnable()
    {
        //填充数据
        if (Common.is_CN)
        {
            // Cur_Lv is 1-based, so the mission arrays and the star count are read at Cur_Lv - 1.
            Task_shader.text = Common.Task_Mission_text[Common.Cur_Lv - 1];
            Task_text.text = Common.Task_Mission_text[Common.Cur_Lv - 1];
        }
        else
        {
            Task_shader.text = Common.Task_Mission_text_EN[Common.Cur_Lv - 1];
            Task_text.text = Common.Task_Mission_text_EN[Common.Cur_Lv - 1];
        }
        
        Title_shader.text = Common.Cur_Lv.ToString();
        Title_text.text = Common.Cur_Lv.ToString();

        //填充星星
        for (int i = 0; i < Star.childCount; i++)
            Star.GetChild(i).GetChild(0).gameObject.SetActive(false);
        // All stars were cleared above, so lighting the first nunStar leaves the rest dark. For
        // example, 2 saved stars light children 0 and 1.
        int nunStar = Common.Get_Level_Star_Num(Common.Cur_Lv - 1);
        for (int i = 0; i < nunStar; i++)
        {
            Star.GetChild(i).GetChild(0).gameObject.SetActive(true);
        }
    }
}
