using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A click offers the item of this object's EventController index.
/// </summary>
public class Operation_Click : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        MainController.GiveGoodsName = GetComponent<EventController>().index.ToString();
        MainController.MainInstance.GameGiveGoodsPanelShow();
    }
}
