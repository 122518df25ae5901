/*
 * When CallBack gets a man, he starts walking toward the plane, and the given camera keeps looking
 * at him every frame. Without a man, CallBack reports a win to GameManager.
 */
using UnityEngine;

public class Parking : MonoBehaviour
{

    public Transform man;
    Transform MainCamera;

    public void CallBack(Transform _camera)
    {
        if (man)
        {
            print("man");
            MainCamera = _camera;

            is_move = true;

            man.GetComponent<Animator>().SetBool("walk", true);

            // The direction is fixed at call time, so the man walks in a straight line at 4 units
            // per second.
            dir = AirPlane.Instance.transform.position - man.position;
            dir.Normalize();
            man.LookAt(AirPlane.Instance.transform);
        }
        else
        {
            print("完成");
            GameManager.Instance.GameWin();
        }
            
    }

    bool is_move = false;
    Vector3 dir = Vector3.zero;

    private void Update()
    {
        if (is_move && man.gameObject.activeSelf)
        {
            MainCamera.LookAt(man);
            man.position += dir * 4 * Time.deltaTime;
        }
    }

}
