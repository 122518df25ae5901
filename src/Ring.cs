/*
 * Scrolls every child except the first upward at 20 units per second, and moves each back to local
 * y 5 once it reaches 195.
 */
using UnityEngine;

public class Ring : MonoBehaviour
{

    void Start()
    {
       
    }


    void Update()
    {
        for (int i = 1; i < transform.childCount; i++)
        {
            transform.GetChild(i).Translate( 0,20*Time.deltaTime,0);
            if (transform.GetChild(i).localPosition.y >= 195)
                transform.GetChild(i).localPosition = new Vector3(0, 5, 0);
        }
    }
}
