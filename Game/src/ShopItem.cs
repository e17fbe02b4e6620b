using UnityEngine;

/// <summary>
/// Read-only asset for one item the merchant sells; IsRod decides whether buying adds it to the rods
/// or the lures.
/// </summary>
[CreateAssetMenu(fileName = "New ShopItem", menuName = "Shop Item", order = 62)]
public class ShopItem : ScriptableObject
{
    [SerializeField] private string itemName = "????";
    public string ItemName { get { return itemName; } }
    [SerializeField] private GameObject itemModel;
    public GameObject ItemModel { get { return itemModel; } }
    [SerializeField] private float value;
    public float Value { get { return value; } }
    [SerializeField] private bool isRod;
    public bool IsRod { get { return isRod; } }
}
