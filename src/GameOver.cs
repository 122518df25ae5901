/*
 * Each time its object is enabled, requests an interstitial ad and shows child 0 when is_CN is set
 * or child 1 otherwise, without hiding the other child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    private void OnEnable()
    {
        AndroidTool.single.InsertFunc();
        if(Common.is_CN)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
}
