/*
 * On Start, appends this object's checkpoint transforms in order to the shared
 * Mission.Instance.point list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveMan : MonoBehaviour
{

    public List<Transform> point = new List<Transform>();
    void Start()
    {
        for (int i = 0; i < point.Count; i++)
        {
            Mission.Instance.point.Add(point[i]);
        }
    }

}
