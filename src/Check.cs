/*
 * Runs a chain of gates held as children, with one child at a time carrying the check material.
 * Each pass moves that material to the next child and advances the mission.
 */
using UnityEngine;

public class Check : MonoBehaviour
{
    public Material check_mal;
    public Material unCheck_mal;
    void Start()
    {
        // The loop starts at 1, so child 0 keeps its authored material as the first active gate.
        for(int i=1;i<transform.childCount;i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material = unCheck_mal;
        }
    }

    public void openNextPass()
    {
        for(int i=0;i<transform.childCount;i++)
        {
            // Finds the first child whose shared material is named check. Moving the highlight
            // then breaks the loop, so the newly checked child is not matched again in the same
            // call.
            if (transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.name=="check")
            {
                transform.GetChild(i).GetComponent<MeshRenderer>().material = unCheck_mal;
                if(i<transform.childCount-1)
                {
                    transform.GetChild(i+1).GetComponent<MeshRenderer>().material = check_mal;
                    break;
                }
            }
        }
        // The mission ends in a win when the index already sits on the last point.
        if(Mission.Instance.curMissionIndex<Mission.Instance.point.Count-1)
        {
            Mission.Instance.curMissionIndex++;
            print("++++");
        }
        else
        {
            print("完成");
            GameManager.Instance.GameWin();
        }
    }
   
}
