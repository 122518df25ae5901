/*
 * Drives the player aircraft each frame from two on-screen sticks. JoyStick writes joyStick_dir
 * and joyStick_vigor into the shared Instance, and JoyStick_Height is polled for the climb stick.
 * Steering runs on plane_state: FLY turns stick deflection into bank, pitch and a yaw that builds
 * up in rotation_camera, while FLOOR only lets those angles settle. Vertical motion runs on
 * plane_height_state, going from GROUND to READY, then through a one-second TakeOff Invoke to
 * LOW_AIR, and between LOW_AIR and HEIGHT_AIR by stick time and ground distance. AirPlaneCollision
 * writes the same fields back to GROUND and FLOOR on landing and zeroes the speeds.
 */
using UnityEngine;
public class AirPlane : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. JoyStick, AirPlaneCollision and GameManager reach the plane through it, and
    /// the last AirPlane to wake replaces it.
    /// </summary>
    public static AirPlane Instance;
    [HideInInspector]
    public float speed = 50;
    public float vertical_speed;
    /// <summary>
    /// Unit direction of the move stick, or zero when released, written by JoyStick. In FLY its
    /// components become advance_speed and landscape_speed.
    /// </summary>
    public Vector2 joyStick_dir = Vector2.zero;
    /// <summary>
    /// Knob offset divided by the stick radius, each component in -1..1. It scales how fast and how
    /// far the plane banks and pitches.
    /// </summary>
    public Vector2 joyStick_vigor = Vector2.zero;
    public PLANE_STATE plane_state = PLANE_STATE.FLOOR;
    public PLANE_HEIGHT_STATE plane_height_state=PLANE_HEIGHT_STATE.GROUND;
    /// <summary>
    /// Distance straight down to layer 8, refreshed at the start of every Update; 0 when nothing is
    /// hit within 500 units.
    /// </summary>
    private float ground_distance = 0;
    public float landscape_speed=0;
    public float advance_speed=0;
    /// <summary>
    /// Climb factor in -0.7..0.7. Update multiplies it by speed, so 0.7 climbs at 35 units per
    /// second when speed is 50.
    /// </summary>
    public float speed_Up;
    /// <summary>
    /// Heading in degrees, applied to the root as its Y rotation. Nothing pulls it back, so the
    /// plane keeps its last heading.
    /// </summary>
    float rotation_camera = 0;
    /// <summary>
    /// rotation_y is pitch and rotation_z is bank, both in degrees and applied to the selected
    /// model child rather than the root.
    /// </summary>
    float rotation_y = 0;
    float rotation_z = 0;
    /// <summary>
    /// Serves both as the maximum bank or pitch at full stick and as the degrees per second at
    /// which the angles build up and relax.
    /// </summary>
    float rotation_num = 10;
    void Awake()
    {
        Instance = this;
    }
    public Transform forward_ob;
    public UnityEngine.UI.Text text;
    void Start()
    {
        // Cur_Lv is 1-based, so level 1 reads entry 0 of the spawn tables. The child at
        // Cur_AirPlane_Index is the model every later GetChild call in this class addresses.
        transform.localPosition = Common.Airplane_pos[Common.Cur_Lv-1];
        rotation_camera = Common.Airplane_rotation[Common.Cur_Lv-1];
        transform.GetChild(Common.Cur_AirPlane_Index).gameObject.SetActive(true);

        if (Common.is_Freedom)
        {
            // Free mode has no mission target, so the guide arrow is hidden, which also stops the
            // LookAt in Update.
            forward_ob.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        // Relies on Unity's implicit null check for Mission.Instance.Point, and turns the arrow
        // only while it is active.
        if (Mission.Instance.Point && forward_ob.gameObject.activeSelf)
        {
            forward_ob.LookAt(Mission.Instance.Point);
        }
        ground_distance=CheckRay();
        // Shows the floored ground distance, so a raycast miss displays 0.
        text.text=Mathf.Floor(ground_distance)+"";
        switch (plane_state)
        {
            case PLANE_STATE.FLOOR:
                #region UpdateFloor
                #region Horizontal Revolution
                // On the ground the bank relaxes at rotation_num degrees per second and snaps to 0
                // inside ±0.2, so it cannot jitter around zero. advance_speed and landscape_speed
                // are not touched here and keep whatever was last written.
                if (Mathf.Abs(rotation_z) <= 0.2f)
                {
                    rotation_z = 0;
                }
                else if (rotation_z > 0)
                {

                    // While the bank unwinds, heading keeps turning the same way at up to three
                    // times rotation_num. Lerp(1, 0, 2·dt) equals 1 − 2·dt, for example 0.968 at
                    // 60 fps, and is 0 once a frame takes 0.5 s or longer.
                    rotation_camera += Time.deltaTime * rotation_num * 3 * Mathf.Lerp(1, 0, Time.deltaTime * 2);
                    rotation_z -= Time.deltaTime * rotation_num;
                }
                else if(rotation_z<0)
                {
                    rotation_camera -= Time.deltaTime * rotation_num * 3 * Mathf.Lerp(1, 0, Time.deltaTime * 2);
                    rotation_z += Time.deltaTime * rotation_num;
                }

                #endregion


                #region up rotation
                // Pitch relaxes the same way, with a tighter ±0.1 snap band.
                if (Mathf.Abs(rotation_y) <= 0.1f)
                {
                    rotation_y = 0;
                }
                else if (rotation_y > 0)
                {
                    rotation_y -= Time.deltaTime * rotation_num;
                }
                else if (rotation_y < 0)
                {
                    rotation_y += Time.deltaTime * rotation_num;
                }
                #endregion
                #endregion
                break;
            case PLANE_STATE.FLY:
                {
                    // Direction, not deflection, sets travel speed, so any forward push gives the
                    // full advance of speed units per second.
                    advance_speed = joyStick_dir.y;
                    landscape_speed = joyStick_dir.x;
                    #region UpdateFly
                    #region Horizontal Revolution
                    // left-right-Draggable plane
                    if (joyStick_dir.x > 0)
                    {
                        // Yaw rate is three times the bank rate. With vigor.x 0.5 the bank grows 5
                        // degrees per second up to a 5 degree cap, while the heading turns 15
                        // degrees per second.
                        rotation_camera += Time.deltaTime * rotation_num * joyStick_vigor.x*3;
                        rotation_z += Time.deltaTime * rotation_num * joyStick_vigor.x;
                        // The clamp caps the bank at the current deflection. After a reversal it
                        // also pulls any leftover opposite bank straight to 0.
                        rotation_z = Mathf.Clamp(rotation_z, 0, rotation_num * joyStick_vigor.x);
                    }
                    else if (joyStick_dir.x < 0)
                    {
                        rotation_camera += Time.deltaTime * rotation_num * joyStick_vigor.x*3;
                        rotation_z += Time.deltaTime * rotation_num * joyStick_vigor.x;
                        // Mirror of the right turn. Here vigor.x is negative, so the clamp range
                        // runs from rotation_num·vigor.x up to 0.
                        rotation_z = Mathf.Clamp(rotation_z, rotation_num * joyStick_vigor.x, 0);
                    }
                    else if (Mathf.Abs(rotation_z) <= 0.2f)
                    {
                        rotation_z = 0;
                    }
                    else if (rotation_z > 0)
                    {

                        rotation_camera += Time.deltaTime * rotation_num * 3 * Mathf.Lerp(1, 0, Time.deltaTime * 2);
                        rotation_z -= Time.deltaTime * rotation_num;
                    }
                    else if (rotation_z < 0)
                    {
                        rotation_camera -= Time.deltaTime * rotation_num * 3 * Mathf.Lerp(1, 0, Time.deltaTime * 2);
                        rotation_z += Time.deltaTime * rotation_num;
                    }
                    #endregion


                    #region up rotation
                    // Pitch follows the vertical deflection the same way, capped at
                    // rotation_num·vigor.y degrees, and relaxes when the stick is centred
                    // vertically.
                    if (joyStick_dir.y > 0)
                    {
                        rotation_y += Time.deltaTime * rotation_num * joyStick_vigor.y;
                        rotation_y = Mathf.Clamp(rotation_y, 0, rotation_num * joyStick_vigor.y);
                    }
                    else if (joyStick_dir.y < 0)
                    {
                        rotation_y += Time.deltaTime * rotation_num * joyStick_vigor.y;
                        rotation_y = Mathf.Clamp(rotation_y, rotation_num * joyStick_vigor.y, 0);
                    }
                    else if (Mathf.Abs(rotation_y) <= 0.1f)
                    {
                        rotation_y = 0;
                    }
                    else if (rotation_y > 0)
                    {
                        rotation_y -= Time.deltaTime * rotation_num;
                    }
                    else if (rotation_y < 0)
                    {
                        rotation_y += Time.deltaTime * rotation_num;
                    }
                    #endregion

                    #endregion
                }
                break;
            // A crash freezes angles and steering, but the Translate at the end of Update still
            // runs with the last speeds.
            case PLANE_STATE.CRASH:
                break;
        }

        switch (plane_height_state)
        {
            case PLANE_HEIGHT_STATE.GROUND:
                // Holding the height stick above its centre spins the propeller up and arms
                // takeoff. TakeOff fires one second later unless READY cancels it.
                if (JoyStick_Height.Instance.IsTouchDown)
                {
                    if (JoyStick_Height.Instance.Is_Up)
                    {
                        transform.GetChild(Common.Cur_AirPlane_Index).GetComponent<Propeller>().PropellerRotateSpeeed =  3000f;
                        plane_height_state = PLANE_HEIGHT_STATE.READY;
                        // Invoke finds the method by name, so renaming TakeOff silently stops
                        // takeoff. It runs on scaled time, so a pause delays it.
                        Invoke("TakeOff", 1);
                    }
                    else
                    {
                        transform.GetChild(Common.Cur_AirPlane_Index).GetComponent<Propeller>().PropellerRotateSpeeed = 500f;
                    }
                }
                else
                {
                    transform.GetChild(Common.Cur_AirPlane_Index).GetComponent<Propeller>().PropellerRotateSpeeed = 500f;
                }

                break;
            case PLANE_HEIGHT_STATE.READY:
                // Letting go, or dragging below centre during the one-second wait, aborts takeoff.
                // The propeller drops back to 500 on the next GROUND frame.
                if (JoyStick_Height.Instance.IsTouchDown)
                {
                    if (!JoyStick_Height.Instance.Is_Up)
                    {
                        CancelInvoke("TakeOff");
                        plane_height_state = PLANE_HEIGHT_STATE.GROUND;
                    }
                }
                else
                {
                    CancelInvoke("TakeOff");
                    plane_height_state = PLANE_HEIGHT_STATE.GROUND;
                }
                break;
            case PLANE_HEIGHT_STATE.LOW_AIR:
                // Holding up discards any downward value and then adds one per second. Starting
                // from 0 it reaches 0.5 after half a second and switches to HEIGHT_AIR, whose
                // rules then drive speed_Up.
                if (JoyStick_Height.Instance.IsTouchDown)
                {
                    if (JoyStick_Height.Instance.Is_Up)
                    {
                        if (speed_Up < 0)
                        {
                            speed_Up = 0;
                        }
                        speed_Up += Time.deltaTime;
                    }
                    else
                    {
                        if(speed_Up > 0)
                        {
                            speed_Up = 0;
                        }
                        speed_Up -= Time.deltaTime;
                    }
                    speed_Up = Mathf.Clamp(speed_Up, -0.7f, 0.7f);
                    if (speed_Up >= 0.5f)
                    {
                        print("低空");
                        plane_height_state = PLANE_HEIGHT_STATE.HEIGHT_AIR;
                    }
                }
                else 
                {
                    // With no touch the factor eases toward 0 at one per second from either side,
                    // and the clamps stop it from crossing zero.
                    if (speed_Up > 0)
                    {
                        speed_Up -= Time.deltaTime;
                        speed_Up = Mathf.Clamp(speed_Up, 0, 0.7f);
                    }
                    else
                    {
                        speed_Up += Time.deltaTime;
                        speed_Up = Mathf.Clamp(speed_Up, -0.7f, 0);
                    }
                }
                break;
            case PLANE_HEIGHT_STATE.HEIGHT_AIR:
                if(JoyStick_Height.Instance.IsTouchDown)
                {
                    if(JoyStick_Height.Instance.Is_Up)
                    {
                        speed_Up = 0.7f;
                        // Climbing is held at the 500 unit ceiling by snapping y back to 500 on
                        // each frame it is reached.
                        if (transform.position.y >= 500)
                        {
                            transform.position = new Vector3(transform.position.x, 500, transform.position.z);
                        }
                    }
                    else
                    {
                        speed_Up = -0.7f;
                        // Descending to within 40 units of ground hands control back to LOW_AIR,
                        // where climbing is gradual again.
                        if (ground_distance <= 40)
                        {
                            plane_height_state=PLANE_HEIGHT_STATE.LOW_AIR;
                        }
                    }
                    speed_Up = Mathf.Clamp(speed_Up, -0.7f, 0.7f);
                }
                else
                {
                    if (speed_Up > 0)
                    {
                        speed_Up -= Time.deltaTime;
                        speed_Up = Mathf.Clamp(speed_Up, 0, 0.7f);
                    }
                    else
                    {
                        speed_Up += Time.deltaTime;
                        speed_Up = Mathf.Clamp(speed_Up, -0.7f, 0);
                        // CheckRay reports 0 on a miss, so coasting down with no layer-8 ground
                        // within 500 units also counts as within 40.
                        if (ground_distance <= 40)
                        {
                            plane_height_state = PLANE_HEIGHT_STATE.LOW_AIR;
                        }
                    }
                }
                break;
        }
        // The same bank angle drives the model's yaw and, negated, its roll, so a bank also swings
        // the nose slightly into the turn. Pitch goes on X.
        transform.GetChild(Common.Cur_AirPlane_Index).localEulerAngles = new Vector3(rotation_y, rotation_z, -rotation_z);
        // Only the heading is applied to the root, so the local-space Translate below follows the
        // heading without picking up bank or pitch.
        transform.localEulerAngles = new Vector3(0, rotation_camera, 0);
        // Transform.Translate defaults to the root's own axes: X strafes, Y climbs and Z advances,
        // each scaled by deltaTime and speed.
        transform.Translate(landscape_speed * Time.deltaTime * speed, speed_Up * Time.deltaTime * speed, advance_speed * Time.deltaTime * speed);
    }
    /// <summary>
    /// Runs through Invoke one second after READY is entered, turning on flight steering and
    /// gradual climb together.
    /// </summary>
    void TakeOff()
    {
        plane_height_state = PLANE_HEIGHT_STATE.LOW_AIR;
        plane_state = PLANE_STATE.FLY;
    }
    float CheckRay()
    {
        RaycastHit hit_data;
        // Casts 500 units straight down against layer 8 only, through mask 1<<8; every other layer
        // is ignored.
        bool is_hit = Physics.Raycast(new Ray(transform.position, Vector3.down), out hit_data, 500,1<<8);
        Debug.DrawLine(transform.position, hit_data.point, Color.red);
        if(is_hit)
        {
            return hit_data.distance;
        }
        else
        {
            return 0;
        }
    }
}
