/*
 * While the panel is dragged, turns camera_rotate about its Y axis by one third of each horizontal
 * pointer delta.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RotatePanel : MonoBehaviour, IBeginDragHandler,  IDragHandler, IEndDragHandler
{

    public Transform camera_rotate;

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        // For example, a 30-pixel drag to the right turns it 10 degrees.
        camera_rotate.Rotate(new Vector3(0, eventData.delta.x / 3, 0));

    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    void Start()
    {
    }


    void Update()
    {

    }
}
