using UnityEngine;

public class Camera_Rotation : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Slowly turns the object around the vertical axis at 5 degrees per second.
        transform.Rotate(Vector3.up,Time.deltaTime*5);
    }
}
