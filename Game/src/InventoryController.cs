/*
 * Runs a 3D inventory menu in which a ray through the cursor picks lures, rods, rod arrows or the
 * Fishpedia book, and Submit equips or acts on the picked item, writing lure and rod stats into
 * GameManager. currentMenuLayer tracks depth: 0 is the main shelf, 1 is the book moving in or out,
 * and 2 is Fishpedia browsing. Only layer 0 allows hovering or closing. Opening scales the menu up
 * from zero, closing shrinks it through CloseDelay, and disabling unfreezes the player and saves
 * the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class InventoryController : MonoBehaviour
{
    public Gradient inventoryBGColor;
    public Image inventoryBG;

    public int currentMenuLayer;

    public Transform fishModelPos;
    public GameObject activeFishModel;

    public GameObject fishpediaText;
    public TextMeshPro fishNameText, fishDescText, fishValueText, fishRarityText, fishPageText;

    public Collider currentInteractable;
    /// <summary>
    /// Last frame's hovered collider, compared each frame so the hover sound plays once per new
    /// target.
    /// </summary>
    Collider prevInteractable;

    public GameObject[] rods;
    public int currentRodSelection;

    public GameObject rodEquippedSprite;

    public Transform[] fishpediaPositions;
    public Transform fishpediaPos;
    public Animator fishpediaAnim;
    /// <summary>
    /// Index into gm.fishData. Entry 0 stands in for uncaught fish, so pages run from 1 to Count-1
    /// and reset to 1 on close.
    /// </summary>
    public int currentFishSelection = 1;
    /// <summary>
    /// +1 or -1, the direction of the last arrow press; CalcCurrentRod keeps stepping this way to
    /// skip rods that aren't acquired.
    /// </summary>
    int currentSelectionDir = 1;

    /// <summary>
    /// Set after a stick flip so a held stick turns only one page; cleared once the stick returns
    /// within 0.4.
    /// </summary>
    bool movedSelection;

    public AudioClip[] sfx;
    AudioSource audioS;

    [Space]

    public GameObject infoTxtObj;
    public TextMeshProUGUI infoTxt;
    /// <summary>
    /// Non-null while closing, which blocks a second close and skips hover handling during the
    /// shrink.
    /// </summary>
    Coroutine closeCO;

    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;

        audioS = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        
        gm = GameManager.Instance;
        gm.lockCursor = false;

        inventoryBG.color = inventoryBGColor.Evaluate(gm.normalizedTime);


        // Starts from zero scale so the menu grows to full size over 0.4 seconds.
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, 0.4f);
        
    }

    private void OnDisable()
    {
        infoTxtObj.SetActive(false);
        currentInteractable = null;
        gm.freezePlayer = false;
        movedSelection = false;

        // Deactivation stops CloseDelay before it can clear this handle, so it is cleared here;
        // otherwise the next opened menu could never close.
        closeCO = null;

        gm.SaveGame();
    }

    // Update is called once per frame
    void Update()
    {

        if (gm.characterActions.OpenInventory.WasPressed || gm.characterActions.Cancel.WasPressed)
        {
            // Closes only from the main layer and only after the open tween has ended, so a press
            // during the grow animation is ignored.
            if (currentMenuLayer == 0 && !DOTween.IsTweening(transform) && closeCO == null)
            {
                closeCO = StartCoroutine(CloseDelay());
            }
        }


        inventoryBG.color = inventoryBGColor.Evaluate(gm.normalizedTime);

        Vector3 rayOrigin = Camera.main.transform.position;

        // The equipped marker shows when the rod on display is the one currently equipped.
        rodEquippedSprite.SetActive(rods[currentRodSelection].GetComponent<InventoryRod>().rodName == gm.currentRod);

        if (closeCO != null) return;

        // Above layer 0 the cursor highlight is cleared and the cursor locked; only layer 2 takes
        // Fishpedia input, while layer 1 just waits for the book tween.
        if (currentMenuLayer > 0)
        {
            gm.SetCursorSelected(false);
            gm.lockCursor = true;

            if (currentMenuLayer == 2)
            {
                Fishpedia();
            }
  
        } else
        {
            gm.lockCursor = false;
        }


        // Casts from the camera through the cursor's world position, and hits count only on layer
        // 0. Lure and rod components are checked first, then the arrows and book trigger by object
        // name.
        if (Physics.Raycast(rayOrigin, gm.cursorPos.position - rayOrigin, out RaycastHit nextInteractable) && currentMenuLayer == 0)
        {
            if (nextInteractable.collider.GetComponent<InventoryLure>() != null)
            {
                currentInteractable = nextInteractable.collider;
                infoTxtObj.SetActive(true);

                InventoryLure Lure = nextInteractable.collider.GetComponent<InventoryLure>();

                infoTxt.text = $"NAME: <#67FFE7>{Lure.lureName}</color>\nDEPTH: <#67FFE7>{Lure.lureDepth}</color>\nATTRACTION: <#67FFE7>{Lure.lureAttractiveness}";

                if (gm.characterActions.Submit.WasPressed)
                {
                    audioS.PlayOneShot(sfx[1]);
                    gm.currentLure = Lure.lureName;

                    // Equipping a lure copies its depth, weight and attractiveness into
                    // GameManager as the active cast settings.
                    gm.maxDepth = Lure.lureDepth;
                    gm.weight = Lure.lureWeight;
                    gm.attractiveness = Lure.lureAttractiveness;

                    
                }
            } else if (nextInteractable.collider.GetComponent<InventoryRod>() != null)
            {
                currentInteractable = nextInteractable.collider;
                infoTxtObj.SetActive(true);
                InventoryRod Rod = nextInteractable.collider.GetComponent<InventoryRod>();

                infoTxt.text = $"NAME: <#67FFE7>{Rod.rodName}</color>\nDISTANCE: <#67FFE7>{Rod.rodDistance}";

                if (gm.characterActions.Submit.WasPressed)
                {
                    audioS.PlayOneShot(sfx[1]);
                    gm.currentRod = Rod.rodName;
                    gm.maxDistance = Rod.rodDistance;
                }

            } else if (nextInteractable.transform.gameObject.name == "RodArrow_L" || nextInteractable.transform.gameObject.name == "RodArrow_R")
            {
                infoTxtObj.SetActive(true);
                currentInteractable = nextInteractable.collider;

                if (nextInteractable.transform.gameObject.name == "RodArrow_L")
                {
                    infoTxt.text = "Previous Rod";

                    if (gm.characterActions.Submit.WasPressed)
                    {
                        audioS.PlayOneShot(sfx[1]);
                        // May leave the array range here; CalcCurrentRod at the end of Update
                        // wraps it and skips unacquired rods.
                        currentRodSelection--;
                        currentSelectionDir = -1;
                    }
                    
                } else
                {
                    infoTxt.text = "Next Rod";

                    if (gm.characterActions.Submit.WasPressed)
                    {
                        audioS.PlayOneShot(sfx[1]);
                        currentRodSelection++;
                        currentSelectionDir = 1;
                    }

                    
                }



            } else if (nextInteractable.transform.gameObject.name == "Fishpedia_InteractionTrigger")
            {
                infoTxtObj.SetActive(true);
                currentInteractable = nextInteractable.collider;

                infoTxt.text = "Fishpedia";

                if (gm.characterActions.Submit.WasPressed)
                {
                    audioS.PlayOneShot(sfx[1]);
                    StartCoroutine(OpenFishpedia());
                }
            }
            else
            {
                infoTxtObj.SetActive(false);
                currentInteractable = null;
            }
        } else
        {
            infoTxtObj.SetActive(false);
            currentInteractable = null;
        }

        // The hover sound plays only when the target changes to a new collider, not when moving
        // off onto nothing.
        if (currentInteractable != prevInteractable)
        {
            if (currentInteractable != null)
            {
                audioS.PlayOneShot(sfx[0]);
            }

            prevInteractable = currentInteractable;
        }

        if (currentInteractable != null)
        {
            gm.SetCursorSelected(true);
        }
        else
        {
            gm.SetCursorSelected(false);
        }

        CalcCurrentRod();




        
    }

    /// <summary>
    /// Shrinks over 0.2 s, waits the same time, then deactivates, which triggers the save in
    /// OnDisable.
    /// </summary>
    IEnumerator CloseDelay()
    {
        gm.SetCursorSelected(false);
        gm.lockCursor = true;
        transform.DOScale(Vector3.zero, 0.2f);
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Layer goes 0 to 1 at once so hovering stops, the book moves to its open pose over 0.5 s, the
    /// Open animation plays, and 0.3 s later layer 2 starts Fishpedia input.
    /// </summary>
    IEnumerator OpenFishpedia()
    {
        currentMenuLayer++;
        fishpediaPos.DOLocalMove(fishpediaPositions[1].localPosition, 0.5f);
        fishpediaPos.DOLocalRotate(fishpediaPositions[1].localEulerAngles, 0.5f);
        yield return new WaitForSeconds(0.5f);
        fishpediaAnim.ResetTrigger("Open");
        fishpediaAnim.SetTrigger("Open");
        yield return new WaitForSeconds(0.3f);
        currentMenuLayer++;
    }

    /// <summary>
    /// Reverses opening: layer 2 to 1 at once so Fishpedia input stops after this frame, the model
    /// and text are cleared and the page reset, and after 0.5 s layer 0 returns.
    /// </summary>
    IEnumerator CloseFishpedia()
    {
        currentMenuLayer--;

        fishpediaText.SetActive(false);
        if (activeFishModel != null)
        {
            Destroy(activeFishModel);
            activeFishModel = null;
        }

        movedSelection = false;
        currentFishSelection = 1;

        fishpediaPos.DOLocalMove(fishpediaPositions[0].localPosition, 0.5f);
        fishpediaPos.DOLocalRotate(fishpediaPositions[0].localEulerAngles, 0.5f);

        fishpediaAnim.ResetTrigger("Close");
        fishpediaAnim.SetTrigger("Close");


        yield return new WaitForSeconds(0.5f);
        currentMenuLayer--;

    }

    void Fishpedia()
    {
        if (gm.characterActions.Cancel.WasPressed || gm.characterActions.OpenInventory.WasPressed)
        {
            
            StartCoroutine(CloseFishpedia());
            return;
        }


        // A stick push past 0.4 turns one page with wraparound. With five entries, pages are 1 to
        // 4: right from 4 gives 5, which wraps to 1, and left from 1 gives 0, which wraps to 4.
        if (Mathf.Abs(gm.characterActions.MoveX) > 0.4f && !movedSelection)
        {
            if (gm.characterActions.MoveX > 0f)
            {
                currentFishSelection++;
            } else
            {
                currentFishSelection--;
            }

            if (currentFishSelection >= gm.fishData.Count)
            {
                currentFishSelection = 1;
            } else if (currentFishSelection < 1)
            {
                currentFishSelection = gm.fishData.Count - 1;
            }

            // Destroying the old model lets the block below spawn the new page's model.
            if (activeFishModel != null)
            {
                Destroy(activeFishModel);
                activeFishModel = null;
            }

            // The integer Random.Range excludes its upper bound, so this picks clip 2, 3 or 4.
            audioS.PlayOneShot(sfx[Random.Range(2, 5)]);
            movedSelection = true;

        } else if (Mathf.Abs(gm.characterActions.MoveX) <= 0.4f && movedSelection)
        {
            movedSelection = false;
        }

        FishData fishData;
        // An uncaught fish shows entry 0's text and model instead of its own.
        if (gm.caughtFish.Contains(gm.fishData[currentFishSelection].FishName))
        {
            fishData = gm.fishData[currentFishSelection];
        } else
        {
            fishData = gm.fishData[0];
        }


        if (activeFishModel == null)
        {
            activeFishModel = Instantiate(fishData.FishModel, fishModelPos);
            activeFishModel.transform.localScale = Vector3.one;
            activeFishModel.transform.localEulerAngles = Vector3.zero;
            activeFishModel.transform.localPosition = Vector3.zero;
        }




        if (fishData != null)
        {
            fishpediaText.SetActive(true);
            fishNameText.text = fishData.FishName;
            fishDescText.text = fishData.FishDesc;
            // The page label counts only real entries, e.g. "3/4" with five entries.
            fishPageText.text = currentFishSelection.ToString() + "/" + (gm.fishData.Count - 1).ToString();
            fishValueText.text = "Value: $" + fishData.Value.ToString();
            fishRarityText.text = "Rarity: ";
            // Rarity times 10, truncated, gives the bar count: 0.35 becomes 3.5, which gives 3
            // bars, "|||".
            float fishRarity = fishData.Rarity * 10;

            for (int i = 0; i < (int)fishRarity; i++)
            {
                fishRarityText.text += "|";
            }


            
        }
   
    }

    /// <summary>
    /// Wraps both ways: past the end goes to 0, and below 0 goes to the last rod.
    /// </summary>
    void ClampCurrentRodSelection()
    {
        if (currentRodSelection >= rods.Length)
        {
            currentRodSelection = 0;
        } else if (currentRodSelection < 0)
        {
            currentRodSelection = rods.Length - 1;
        }
    }

    void CalcCurrentRod()
    {
        
        ClampCurrentRodSelection();
        // With no acquired rods the search loop below could never stop, so it returns early.
        if (gm.acquiredRods.Count <= 0)
        {
            Debug.Log("ABORT WHILE LOOP");
            return;
        }

        // Steps in the last pressed direction until it reaches an acquired rod. With rods A, B and
        // C and only A and C owned, pressing next on A skips B to C, and next on C wraps to A.
        while (!gm.acquiredRods.Contains(rods[currentRodSelection].GetComponent<InventoryRod>().rodName))
        {
            currentRodSelection += currentSelectionDir;
            ClampCurrentRodSelection();

        }


        // Only the selected rod model stays visible.
        foreach (GameObject item in rods)
        {
            item.SetActive(false);
        }

        rods[currentRodSelection].SetActive(true);
    }

}
