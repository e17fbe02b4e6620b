/*
 * Shelf slot for one lure. Its renderers and collider are on only while gm.acquiredLures holds
 * lureName, so unowned lures are hidden and the inventory raycast can't hit them. The equipped
 * marker shows while it is gm.currentLure, and InventoryController reads its stats when it is
 * equipped.
 */
using UnityEngine;

public class InventoryLure : MonoBehaviour
{
    public string lureName;
    public float lureDepth = 3, lureAttractiveness = 1, lureWeight = 1;

    public GameObject equippedSprite;
    public MeshRenderer[] _renderers;

    public Collider _collider;

    GameManager gm;

    private void OnEnable()
    {
        gm = GameManager.Instance;

        foreach (MeshRenderer item in _renderers)
        {
            item.enabled = gm.acquiredLures.Contains(lureName);
        }

        _collider.enabled = gm.acquiredLures.Contains(lureName);
    }

    private void Update()
    {
        equippedSprite.SetActive(GameManager.Instance.currentLure == lureName);

        foreach (MeshRenderer item in _renderers)
        {
            item.enabled = gm.acquiredLures.Contains(lureName);
        }

        _collider.enabled = gm.acquiredLures.Contains(lureName);
    }
}
