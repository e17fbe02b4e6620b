/*
 * Holds a rod's name and cast distance, which InventoryController reads when equipping.
 */
using UnityEngine;

public class InventoryRod : MonoBehaviour
{
    public string rodName;
    public float rodDistance = 25;
}
