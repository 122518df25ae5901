/*
 * On-screen move stick. Dragging moves the knob under the pointer, clamped to the background
 * radius, and every drag event writes the knob's direction and relative deflection into
 * AirPlane.Instance. Ending the drag recentres the knob and zeroes both values, which lets
 * AirPlane's angles relax.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyStick : MonoBehaviour,  IDragHandler, IEventSystemHandler, IEndDragHandler, IBeginDragHandler
{
    [HideInInspector]
    public bool is_touch_exit = true;
    public Transform content;
    public RectTransform bg;

    [HideInInspector]
    public Vector2 stickPos;

    [HideInInspector]
    private float radius;
    #region Interface function

    public void Start()
    {
        //计算机背景的半径
        radius = bg.rect.width / 2;
        //摇杆复位
        content.localPosition = Vector2.zero;
    }
    //开始拖动
    public void OnBeginDrag(PointerEventData eventData)
    {
        is_touch_exit = false;
        content.position = eventData.position;
        // Begin-drag places the knob without clamping and does not update AirPlane; the first
        // OnDrag does both.
        stickPos = content.localPosition.normalized;
    }

    //拖动
    //在拖拽的时候一直会被调用
    public void OnDrag(PointerEventData eventData)
    {
        content.position = eventData.position;
        //如果content的相对于摇杆杆的索引的magnitued大于摇杆的長
        if (content.localPosition.magnitude>radius)
        {
            // Keeps the direction but pulls the knob back onto the rim, so the deflection never
            // exceeds the radius.
            content.localPosition = content.localPosition.normalized*radius;
        }
        else
        {
            content.position = eventData.position;
        }
        //content位置已固定，获得该整量摇杆方向
        stickPos = content.localPosition.normalized;
        AirPlane.Instance.joyStick_dir = stickPos;
        // Deflection relative to the radius: with radius 100 and the knob at (50, 0), dir is (1,
        // 0) and vigor is (0.5, 0).
        AirPlane.Instance.joyStick_vigor = content.localPosition / radius;
    }

    //拖动结束
    public void OnEndDrag(PointerEventData eventData)
    {
        is_touch_exit = true;
        stickPos = Vector2.zero;
        content.localPosition = Vector2.zero;
        AirPlane.Instance.joyStick_dir = Vector2.zero;
        AirPlane.Instance.joyStick_vigor = Vector2.zero;
    }
    #endregion
}
