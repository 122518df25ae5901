/*
 * Appends its gate transforms to Mission.Instance.point at Start, in list order, so that order is
 * the order the mission index walks.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckingSequence : MonoBehaviour
{
    public List<Transform> sequence=new List<Transform>();
    void Start()
    {
        for(int i=0;i<sequence.Count;i++)
        {
            Mission.Instance.point.Add(sequence[i]);
        }
    }

}
