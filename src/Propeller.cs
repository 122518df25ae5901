/*
 * Spins two propeller transforms every frame at a shared speed set from outside. Each propeller
 * turns around its own per-axis direction vector, in local space.
 */
using UnityEngine;

public class Propeller : MonoBehaviour
{
    public Transform propeller_1;
    public Transform propeller_2;

    public Vector3 propeller_rotation_dir_1 = new Vector3(0, 1, 0);
    public Vector3 propeller_rotation_dir_2 = new Vector3(1, 0, 0);

    float propeller_rotate_speeed;

    /// <summary>
    /// The speed can only be written, and until it is set it stays 0, so the propellers do not
    /// turn.
    /// </summary>
    public float PropellerRotateSpeeed { set => propeller_rotate_speeed = value; }

    private void Update()
    {
        // Each axis gets deltaTime × speed × direction component. For example, speed 720 with
        // (0,1,0) turns 720 degrees per second about local Y.
        propeller_1.Rotate(Time.deltaTime * propeller_rotate_speeed * propeller_rotation_dir_1.x, Time.deltaTime *
            propeller_rotate_speeed * propeller_rotation_dir_1.y, Time.deltaTime *
            propeller_rotate_speeed * propeller_rotation_dir_1.z);

        propeller_2.Rotate(Time.deltaTime * propeller_rotate_speeed * propeller_rotation_dir_2.x, Time.deltaTime *
            propeller_rotate_speeed * propeller_rotation_dir_2.y, Time.deltaTime *
            propeller_rotate_speeed * propeller_rotation_dir_2.z);
    }
}
