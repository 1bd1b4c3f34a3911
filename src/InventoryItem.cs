/*
 * Gives an inventory slot its picture and drag behaviour on Start. A set InventoryItemIndex, such
 * as 7, loads the sprite named "7" from Resources. A missing sprite or an index of -1 keeps the
 * assigned InventoryItemSprite. The Image is then filled and an Operation_Drag component is added.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    [HideInInspector]
    public Sprite InventoryItemSprite;
    [HideInInspector]
    public int InventoryItemIndex = -1;

    private void Start()
    {
        if (InventoryItemIndex!=-1)
        {
            if ((Resources.Load(InventoryItemIndex.ToString(), typeof(Sprite)) as Sprite) != null)
            {
                InventoryItemSprite = Resources.Load(InventoryItemIndex.ToString(), typeof(Sprite)) as Sprite;
            }
        }
        GetComponent<Image>().sprite = InventoryItemSprite;
        gameObject.AddComponent<Operation_Drag>();
    }
   
}
