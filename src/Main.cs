/*
 * Runs the title screen. Start begins loading the plane-selection scene in the background but
 * holds its activation, so Btn_Start only has to release it. The other buttons forward to SDK and
 * AndroidTool.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    AsyncOperation async;
    public GameObject language_panel;
    void Start()
    {
        async = SceneManager.LoadSceneAsync("SlelectAirPlane");
        async.allowSceneActivation = false;

        AudioMgr.ins.PlayMusic();
    }

    public void Btn_Start()
    {
        SDK.GameStart();
        async.allowSceneActivation = true;
    }

    public void OpenLanguage()
    {
        language_panel.SetActive(true);
    }

    public void ChooseLanguage(bool is_CN)
    {
        if (Common.is_CN != is_CN)
        {
            Common.is_CN = is_CN;
            // The scene reloads only when the choice actually changes, and the reload rebuilds its
            // objects under the new language.
            SceneManager.LoadScene("Main");
        }
    }

    public void Btn_Exit()
    {
        SDK.GameExit();
        AndroidTool.single.Quit();
    }

    public void Btn_MoreGame()
    {
        AndroidTool.single.MoreGame();
    }

    public void Btn_KeFu()
    {
        AndroidTool.single.KeFu();
    }

    public void Btn_YinSi()
    {
        AndroidTool.single.YinSi();
    }


}
