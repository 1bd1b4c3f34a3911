using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The object follows the pointer while dragged.
/// </summary>
public class Operation_Drag : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }
}
