/*
 * Lets a UI element follow the mouse while it is dragged and snap back to where it started when
 * released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragAndDrop : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// Static, so every DragAndDrop instance shares one stored start position.
    /// </summary>
    public static Vector2 defaultposition;
    void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
    {
        defaultposition = transform.position;
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        // Mouse position is in screen pixels, which match the positions of screen-space UI.
        Vector2 position = Input.mousePosition;
        transform.position = position;
    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData)
    {
        transform.position = defaultposition;
    }
}
