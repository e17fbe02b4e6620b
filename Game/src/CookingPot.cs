/*
 * Shows steamyFish while the player is near; Interact freezes the player and opens gm.cookingMenu,
 * and this class never clears freezePlayer.
 */
using UnityEngine;

public class CookingPot : Interactable
{
    public GameObject steamyFish;
    private AudioSource audioS;

    private void OnEnable()
    {
        
    }

    void Awake()
    {
        audioS = GetComponent<AudioSource>();
    }

    void Update()
    {
        steamyFish.SetActive(nearPlayer);
    }

    public override void Interact()
    {
        gm.freezePlayer = true;
        gm.cookingMenu.SetActive(true);
    }
}
