/*
 * Holds the checkpoint list for the current run and exposes it through a static Instance that is
 * set in Awake, before other components' Start methods add to it. Outside free mode, Start
 * instantiates this level's prefab from Resources under this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Mission : MonoBehaviour {
    public static Mission Instance;
    public Transform Point
    {
        get
        {
            // Once curMissionIndex reaches the list size, Point returns null. For example, with 3
            // points and index 3, no checkpoint remains.
            if(curMissionIndex< point.Count)
            {
                return point[curMissionIndex];
            }
            else
            {
                return null;
            }
        }
    }


    public int star;

    public List<Transform> point = new List<Transform>();
    public List<GameObject> Missions_Go;

    private void Awake()
    {
        Instance = this;
    }
    public int curMissionIndex;
    private void Start()
    {
        if(!Common.is_Freedom)
        {
            print(Common.Cur_Lv);
            GameObject go = Instantiate(Resources.Load<GameObject>("Mission/Lv_" + Common.Cur_Lv));
            go.transform.SetParent(transform);
        }
    }


}
