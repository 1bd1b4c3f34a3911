using UnityEngine;

/// <summary>
/// The level's inventory bar; each item given becomes a slot under it.
/// </summary>
public class InventoryOperation : MonoBehaviour
{
    public static InventoryOperation InventoryInstance;

    [Header("道具格子")]
    public GameObject InventoryItemPrefab;

    private void Awake()
    {
        InventoryInstance = this;
    }

    public void AddInventoryItem()
    {
        Instantiate(InventoryItemPrefab, transform).GetComponent<InventoryItem>().InventoryItemIndex = int.Parse(MainController.GiveGoodsName);
    }
}
