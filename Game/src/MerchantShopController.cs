/*
 * Runs a merchant menu with a buy mode and a sell mode. Each frame, Update reads input from the
 * game manager's action set, moves a three-row cursor over a scrolling window of shop items or
 * held fish, and refreshes the labels, glows, sold markers and wallet text. currentSet is the list
 * index shown on the top row and currentSelection is the row inside the window, with -1 for the
 * buy/sell header, so the chosen entry is always currentSet + currentSelection. SetInfo rebuilds
 * the preview model and price label for that entry, and BuyItem and SellFish change the wallet and
 * the manager's lists before calling SetInfo again. Enabling grows the panel in and saves, while
 * cancelling at the header runs CloseDelay, which disables the object so that OnDisable resets the
 * cursor and saves again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class MerchantShopController : MonoBehaviour
{
    public Color buySellColor;
    public Image buySellGlow;
    public Gradient inventoryBGColor;
    public Image inventoryBG;
    public TextMeshProUGUI walletText, costText;
    public TextMeshProUGUI[] selectionText;
    public bool buyOpen;
    /// <summary>
    /// currentSelection is kept in -1..2 by the clamp in Update, and currentSet in 0..last index of
    /// the active list.
    /// </summary>
    public int currentSet, currentSelection = 0;
    public ShopItem[] shopItems;
    public Transform[] glows, glowPos;
    public GameObject glow2;
    public GameObject[] arrows, soldSigns;
    public Transform itemPivot, fishPivot, rodPivot;
    public GameObject activeStoreObject;
    public AudioClip[] sfx;
    [Tooltip("use this for various menu sound effects")]
    public AudioSource audioS;
    [Tooltip("use this for consistant voice lines")]
    public AudioSource audioS2;
    /// <summary>
    /// Latches that make one stick push move the cursor by one step; Update clears each latch once
    /// its axis is back within 0.4.
    /// </summary>
    bool movedSelectionY;
    bool movedSelectionX;
    /// <summary>
    /// Non-null from the moment closing starts until OnDisable, which makes Update skip all input
    /// and stops a second close from starting.
    /// </summary>
    Coroutine closeCO;
    GameManager gm;

    private void OnEnable()
    {
        gm = GameManager.Instance;
        inventoryBG.color = inventoryBGColor.Evaluate(gm.normalizedTime);
        // The panel grows from zero over 0.6 seconds, and Update refuses to close while
        // transform.IsTweening() is true, so the panel cannot be closed mid-grow.
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, .6f);
        gm.SaveGame();
        SetInfo();
    }

    private void OnDisable()
    {
        // Resets to the first buy row rather than the header, so the next OnEnable's SetInfo shows
        // that row's model straight away.
        currentSelection = 0;
        currentSet = 0;
        if (activeStoreObject != null)
        {
            Destroy(activeStoreObject);
            activeStoreObject = null;
        }

        buyOpen = true;
        costText.text = "";
        closeCO = null;
        // Unfreezes the player whenever the panel closes, whichever path disabled it.
        gm.freezePlayer = false;
        gm.SaveGame();
    }

    // Start is called before the first frame update
    void Start()
    {
        // OnEnable also sets gm, and can run before Start on the first activation.
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Closing is only allowed from the header row; pressing cancel on an item row instead
        // moves the cursor to the header further down.
        if(currentSelection == -1 && gm.characterActions.Cancel.WasPressed && !transform.IsTweening() && closeCO == null)
        {
            audioS.pitch = .6f;
            audioS.PlayOneShot(sfx[0]);
            closeCO = StartCoroutine(CloseDelay());
        }
        if (closeCO != null)
        {
            return;
        }
        inventoryBG.color = inventoryBGColor.Evaluate(gm.normalizedTime);

        // With an empty shopItems the flag stays true, so the achievement unlock is requested
        // again every frame.
        bool allItemsBought = true;
        foreach (ShopItem item in shopItems)
        {
            if (item.IsRod && !gm.acquiredRods.Contains(item.ItemName))
            {
                allItemsBought = false;
            }
            else if(!item.IsRod && !gm.acquiredLures.Contains(item.ItemName))
            {
                allItemsBought = false;
            }
        }
        if (allItemsBought)
        {
            Options.Instance.UnlockAchievement("NEW_ACHIEVEMENT_1_0");
        }


        // The cursor must be on an item row for a purchase or sale; in both modes the header
        // ignores submit.
        if (!buyOpen && gm.characterActions.Submit.WasPressed && currentSelection > -1)
        {
            SellFish();
        }
        else if (buyOpen && gm.characterActions.Submit.WasPressed && currentSelection > -1)
        {
            BuyItem();
        }

        // clamper is the highest currentSet allowed, floored at 0 for an empty list. For example,
        // 5 shop items give clamper 4, so the window can scroll until only item 4 shows on the top
        // row.
        int clamper;
        if (buyOpen)
        {
            glows[0].position = glowPos[0].position;
            clamper = shopItems.Length - 1;
        }
        else
        {
            glows[0].position = glowPos[1].position;
            clamper = gm.heldFish.Count - 1;
        }
        if (clamper < 0) clamper = 0;

        if (currentSelection > -1)
        {
            // glowPos slots 0 and 1 are the buy and sell tab positions, so row r uses slot r + 2.
            glows[1].position = glowPos[currentSelection + 2].position;
        }

        if(currentSelection == -1)
        {
            glow2.SetActive(false);
            buySellGlow.color = Color.white;
        }
        else
        {
            glow2.SetActive(true);
            buySellGlow.color = buySellColor;
        }

        if (currentSelection > -1)
        {
            if (gm.characterActions.Cancel.WasPressed)
            {
                audioS.pitch = .6f;
                audioS.PlayOneShot(sfx[0]);
                currentSelection = -1;
            }
        }

        if (Mathf.Abs(gm.characterActions.MoveY) > .4f && movedSelectionY == false)
        {
            // Moving down from the bottom row scrolls the window instead. For example, set 0 and
            // row 2 become set 1 and row 3, and the clamp then pulls the row back to 2.
            if(gm.characterActions.MoveY < 0)
            {
                if(currentSelection == 2)
                {
                    currentSet++;
                }
                currentSelection++;
                audioS.pitch = .7f;
            }
            else
            {
                // Moving up from the top row scrolls back while currentSet is above 0; at set 0
                // the row drops to -1, the header.
                if(currentSet != 0 && currentSelection == 0)
                {
                    currentSet--;
                }
                else
                {
                    currentSelection--;
                }
                audioS.pitch = .8f;
            }
            audioS.PlayOneShot(sfx[0]);

            currentSet = Mathf.Clamp(currentSet, 0, clamper);
            currentSelection = Mathf.Clamp(currentSelection, -1, 2);
            // On the header the previous preview model and price stay on screen, because SetInfo
            // only runs for item rows.
            if (currentSelection >= 0)
            {
                SetInfo();
            }
            SetSigns();
            movedSelectionY = true;
        }
        else if (Mathf.Abs(gm.characterActions.MoveX) > .4f && currentSelection == -1 && movedSelectionX == false)
        {
            if (buyOpen)
            {
                audioS.pitch = .7f;
            }
            else
            {
                audioS.pitch = .8f;
            }
            audioS.PlayOneShot(sfx[0]);
            buyOpen = !buyOpen;
            SetSigns();
            currentSet = 0;
            movedSelectionX = true;
        }

        if(Mathf.Abs(gm.characterActions.MoveX) <= .4f && movedSelectionX)
        {
            movedSelectionX = false;
        }
        if(Mathf.Abs(gm.characterActions.MoveY) <= .4f && movedSelectionY)
        {
            movedSelectionY = false;
        }


        walletText.text = "$" + gm.wallet;

        if (buyOpen)
        {
            // Fills the three rows from currentSet onward and blanks any row past the end of the
            // list.
            for (int i = 0; i < selectionText.Length; i++)
            {
                if (currentSet + i < shopItems.Length)
                {
                    selectionText[i].text = shopItems[currentSet + i].ItemName;
                }
                else
                {
                    selectionText[i].text = "";
                }
            }
        }
        else
        {
            // Clears the first three labels directly, which relies on selectionText having exactly
            // three entries.
            if (gm.heldFish.Count == 0)
            {
                selectionText[0].text = "";
                selectionText[1].text = "";
                selectionText[2].text = "";
            }
            else
            {
                for (int i = 0; i < selectionText.Length; i++)
                {
                    if (currentSet + i < gm.heldFish.Count)
                    {
                        selectionText[i].text = gm.heldFish[currentSet + i];
                    }
                    else
                    {
                        selectionText[i].text = "";
                    }
                }
            }
        }
    }

    IEnumerator CloseDelay()
    {
        // The 0.2 second shrink matches the wait, so the object is disabled just as it reaches
        // zero scale.
        transform.DOScale(Vector3.zero, .2f);
        yield return new WaitForSeconds(.2f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// In buy mode, each visible row shows a sold marker when its item name is in either acquired
    /// list; rows past the end, and every row in sell mode, hide it.
    /// </summary>
    void SetSigns()
    {
        if (buyOpen)
        {
            for (int i = 0; i < soldSigns.Length; i++)
            {
                if (currentSet + i < shopItems.Length)
                {
                    soldSigns[i].SetActive(gm.acquiredLures.Contains(shopItems[currentSet + i].ItemName) || gm.acquiredRods.Contains(shopItems[currentSet + i].ItemName));
                }
                else
                {
                    soldSigns[i].SetActive(false);
                }
            }
        }
        else
        {
            foreach(GameObject x in soldSigns)
            {
                x.SetActive(false);
            }
        }
    }

    void SetInfo()
    {
        // Destroys the old preview before making a new one, so at most one model exists under the
        // pivots.
        if (activeStoreObject != null)
        {
            Destroy(activeStoreObject);
            activeStoreObject = null;
        }


        SetSigns();
        GameObject newStoreObject;
        if (buyOpen)
        {
            if (currentSet + currentSelection < shopItems.Length)
            {
                newStoreObject = shopItems[currentSet + currentSelection].ItemModel;

                if (shopItems[currentSet + currentSelection].IsRod)
                {
                    activeStoreObject = Instantiate(newStoreObject, rodPivot);
                }
                else
                {
                    activeStoreObject = Instantiate(newStoreObject, itemPivot);
                }
                costText.text = "Cost: $" + shopItems[currentSet + currentSelection].Value;
            }
            else
            {
                costText.text = "";
            }
        }
        else
        {
            if (currentSet + currentSelection < gm.heldFish.Count)
            {
                // fishData[0]'s model is the fallback when no name matches, and in that case
                // costText keeps its previous text. If several entries match, the last one wins.
                newStoreObject = gm.fishData[0].FishModel;
                foreach (var fish in gm.fishData)
                {
                    if (fish.FishName == gm.heldFish[currentSet + currentSelection])
                    {
                        newStoreObject = fish.FishModel;
                        costText.text = "Value: $" + fish.Value;
                    }
                }

                activeStoreObject = Instantiate(newStoreObject, fishPivot);
            }
            else
            {
                costText.text = "";
            }
        }
    }

    void BuyItem()
    {
        if (currentSet + currentSelection < shopItems.Length)
        {
            ShopItem selectedShopItem = shopItems[currentSet + currentSelection];
            // A purchase needs enough money and the item absent from both acquired lists; sfx[2]
            // plays on success and sfx[3] on any refusal. SetInfo then refreshes the preview and
            // sold markers.
            if (gm.wallet >= selectedShopItem.Value && !gm.acquiredRods.Contains(selectedShopItem.ItemName) && !gm.acquiredLures.Contains(selectedShopItem.ItemName))
            {
                gm.wallet -= selectedShopItem.Value;
                audioS2.pitch = 1;
                audioS2.PlayOneShot(sfx[2]);
                if (selectedShopItem.IsRod)
                {
                    gm.acquiredRods.Add(selectedShopItem.ItemName);
                }
                else
                {
                    gm.acquiredLures.Add(selectedShopItem.ItemName);
                }
            }
            else
            {
                audioS2.pitch = 1;
                audioS2.PlayOneShot(sfx[3]);
            }
            SetInfo();
        }
        else
        {
            audioS2.pitch = 1;
            audioS2.PlayOneShot(sfx[3]);
        }

    }

    void SellFish()
    {
        if (currentSet + currentSelection < gm.heldFish.Count)
        {
            audioS2.PlayOneShot(sfx[1]);
            // Adds the Value of every fishData entry whose name matches, so duplicate names would
            // pay out more than once.
            foreach (var fish in gm.fishData)
            {
                if (fish.FishName == gm.heldFish[currentSet + currentSelection])
                {
                    gm.wallet += fish.Value;
                }
            }

            int currentFishCount = gm.heldFish.Count;
            gm.heldFish.RemoveAt(currentSet + currentSelection);
            // When the removed fish was the last one and sat on the top row, the window scrolls
            // back one. For example, with 4 fish, set 3 and row 0, index 3 is removed and set
            // becomes 2, so the top row shows fish 2 of the remaining 3.
            if(currentSet + currentSelection == currentFishCount - 1
                && currentSelection == 0)
            {
                currentSet--;
                if(currentSet < 0)
                {
                    currentSet = 0;
                }
            }
            SetInfo();
        }
        else
        {
            audioS2.pitch = 1;
            audioS2.PlayOneShot(sfx[3]);
        }
    }
}
