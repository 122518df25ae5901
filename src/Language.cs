/*
 * Each time the object is enabled, it shows child 0 and hides child 1 when Common.is_CN is set,
 * and does the reverse otherwise.
 */
using UnityEngine;

public class Language : MonoBehaviour
{
    private void OnEnable()
    {
        if (Common.is_CN)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
}
