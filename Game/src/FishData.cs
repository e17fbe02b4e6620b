/*
 * Defines an asset type holding one fish species' name, description, model, rarity and value
 * behind read-only properties. Fish looks up its entry by FishName and takes Rarity as its despawn
 * probability.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "New FishData", menuName = "Fish Data", order = 61)]
public class FishData : ScriptableObject
{
    [SerializeField] private string fishName = "????";
    [SerializeField] [TextArea]private string fishDesc = "????";
    public string FishName { get { return fishName; } }
    public string FishDesc { get { return fishDesc; } }
    [SerializeField]private GameObject fishModel;
    public GameObject FishModel { get { return fishModel; } }
    /// <summary>
    /// Restricted to 0–1 because Fish.Spawn treats it as a probability.
    /// </summary>
    [SerializeField] [Range(0, 1)] private float rarity;
    public float Rarity { get { return rarity; } }
    [SerializeField] private float value;
    public float Value { get { return value; } }
}
