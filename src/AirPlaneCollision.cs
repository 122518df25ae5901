/*
 * Turns the plane's physical contacts into outcomes by layer name. Hazards and steep ground end
 * the game, and a flat enough ground contact lands the plane and may finish or advance the
 * mission. Touching a passenger picks it up. Trigger contact with the currently highlighted gate
 * advances that gate chain through Check.
 */
using UnityEngine;

public class AirPlaneCollision : MonoBehaviour
{
    public GameObject canvas;
    public Transform MainCamera;
    void OnCollisionEnter(Collision collision)
    {
        print(collision.transform.name);
        // Any contact with the Collider layer is fatal, whatever the angle.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Collider"))
        {
            print("失败");
            AirPlane.Instance.speed_Up = 0;
            AirPlane.Instance.advance_speed = 0;
            AirPlane.Instance.landscape_speed = 0;
            GameManager.Instance.GameLose();
        }
        else if(collision.gameObject.layer == LayerMask.NameToLayer("Ground"))
        {
            // Only the first contact point is checked. A normal with y of at least 0.8 is within
            // about 37 degrees of straight up and counts as a landing; anything steeper is a
            // crash.
            if (collision.contacts[0].normal.y >= 0.8)
            {
                AirPlane.Instance.speed_Up = 0;
                AirPlane.Instance.advance_speed = 0;
                AirPlane.Instance.landscape_speed = 0;
                // Landing resets both state machines, so the plane must go through the GROUND
                // takeoff sequence again before flying.
                AirPlane.Instance.plane_height_state=PLANE_HEIGHT_STATE.GROUND;
                AirPlane.Instance.plane_state = PLANE_STATE.FLOOR;
                if(collision.gameObject.tag== "parkingapron")
                {
                    // Landing on the apron wins only once curMissionIndex has reached the last
                    // point. Otherwise a waiting passenger on the apron hands off to
                    // Parking.CallBack.
                    if(Mission.Instance.curMissionIndex>=Mission.Instance.point.Count-1)
                    {
                        GameManager.Instance.GameWin();
                    }
                    else if (collision.transform.GetComponent<Parking>().man)
                    {
                        collision.transform.GetComponent<Parking>().CallBack(MainCamera);
                        canvas.SetActive(false);
                    }
                }
              
            }
            else
            {
                print("失败");
                AirPlane.Instance.speed_Up = 0;
                AirPlane.Instance.advance_speed = 0;
                AirPlane.Instance.landscape_speed = 0;
                GameManager.Instance.GameLose();
            }
        }
        else if(collision.gameObject.layer == LayerMask.NameToLayer("man"))
        {
            // The passenger is hidden on pickup, so it cannot be collected twice, and the mission
            // index moves on.
            collision.gameObject.SetActive(false);
            canvas.SetActive(true);
            MainCamera.LookAt(transform);
            print("1");
            Mission.Instance.curMissionIndex++;
        }
        else
        {
            print("失败");
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="pass")
        {
            // Only the gate currently carrying the material named check counts, so gates flown out
            // of order are ignored.
            if(other.GetComponent<MeshRenderer>().sharedMaterial.name=="check")
            {
                print("pass");
                AudioMgr.ins.PlaySound("link");
                other.transform.parent.GetComponent<Check>().openNextPass();
            }
        }
    }
}
