/*
 * Height stick that AirPlane polls each frame. IsTouchDown is true from drag start to drag end,
 * and Is_Up records whether the pointer was last above or below the stick's own position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyStick_Height : MonoBehaviour, IDragHandler, IEventSystemHandler, IEndDragHandler,IBeginDragHandler
{
    public static JoyStick_Height Instance;
    [HideInInspector]
    private bool isTouchDown;
    [HideInInspector]
    private bool is_Up;
    public bool IsTouchDown { get => isTouchDown;  }
    public bool Is_Up { get => is_Up; }
	void Awake()
	{
        Instance = this;
	}

	public void OnBeginDrag(PointerEventData eventData)
    {
        isTouchDown = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Set only on drag events, so Is_Up keeps its last value after release, and at the next
        // drag start until the pointer moves.
        if (eventData.position.y > transform.position.y)
        {
            is_Up = true;
        }
        else
        {
            is_Up = false;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isTouchDown = false;
    }
   
}
