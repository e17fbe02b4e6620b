/*
 * Runs the cooking menu: the player picks four held fish and cooks them into a dish whose tier,
 * and the luck bonus it grants, depends on their total value. The fish list shows a scrolling
 * window, so the fish under the cursor is heldFish[currentSet + currentSelectionY];
 * currentSelectionX 0 is the cook button and 1 is the list. Update reads input and redraws through
 * SetInfo every frame until Cook starts. Cook removes the used fish and finally disables the
 * object, whose OnDisable resets the menu and unfreezes the player.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class CookingMenu : MonoBehaviour
{
    public Color[] cookTextColors;
    /// <summary>
    /// Holds indices into gm.heldFish, not names. Cook removes those indices, so they are only
    /// valid until then.
    /// </summary>
    public List<int> currentIngredients = new List<int>();

    public TextMeshProUGUI ingredientCountText;
    public TextMeshProUGUI cookText;

    public Gradient inventoryBGColor;
    public Image inventoryBG;

    public GameObject[] cookSigns;

    public int currentSet;
    public int currentSelectionX;
    public int currentSelectionY;

    public Color[] selectionGlowColor;
    public Image selectionGlowImage;
    public Transform selectionGlow;
    public Transform[] selectionGlowPos;

    public Transform[] fishPos;
    public GameObject[] fishModels;
    public TextMeshProUGUI fishNameText;
    public TextMeshProUGUI fishValueText;

    public AudioClip[] sfx;
    public AudioSource audioS;
    public AudioSource audioS2;

    public bool cooking;
    public GameObject cookingUI;
    public GameObject[] fishDish;
    public Animator potAnim;
    Coroutine cookCO;

    public Image BLK;
    public TextMeshProUGUI dishText;
    public GameObject emptyPlate;
    public TextMeshProUGUI luckText;

    /// <summary>
    /// The highest value currentSet may take: heldFish.Count - 1, but never below 0, so an empty
    /// inventory still clamps to 0.
    /// </summary>
    int maxSelection;

    /// <summary>
    /// Set when a stick axis passes 0.4 and cleared when it falls back, so holding the stick moves
    /// the cursor one step rather than every frame.
    /// </summary>
    bool movedSelectionY;
    bool movedSelectionX;

    GameManager gm;
    Options opt;

    private void OnEnable()
    {
        gm = GameManager.Instance;
        opt = Options.Instance;
        inventoryBG.color = inventoryBGColor.Evaluate(gm.normalizedTime);

        maxSelection = gm.heldFish.Count-1;
        if (maxSelection < 0)
        {
            maxSelection = 0;
        }
    }

    private void OnDisable()
    {
        // Resetting to X = 1 makes the menu reopen on the fish list rather than on the cook
        // button.
        currentSelectionX = 1;
        currentSelectionY = 0;
        currentSet = 0;
        currentIngredients.Clear();
        gm.freezePlayer = false;
        cooking = false;
        // Cook hides cookingUI, so it is shown again here for the next opening.
        cookingUI.SetActive(true);

        emptyPlate.SetActive(false);
        luckText.text = "";
}

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        if(currentIngredients.Count >= 4)
        {
            cookText.color = cookTextColors[0];
            ingredientCountText.color = cookTextColors[0];
        }
        else
        {
            cookText.color = cookTextColors[1];
            ingredientCountText.color = cookTextColors[1];
        }

        // The counter and colours are updated before the cooking check, so they stay current while
        // Cook runs; the first colour marks a full set of four.
        ingredientCountText.text = "Fish: "+ currentIngredients.Count+"/4";

        if (cooking)
            return;

        //select cook
        if (currentSelectionX > 0 && gm.characterActions.Cancel.WasPressed)
        {
            audioS.pitch = 0.6f;
            audioS.PlayOneShot(sfx[0]);
            currentSelectionX = 0;
            currentSelectionY = 0;
        }
        else if (currentSelectionX == 0 && gm.characterActions.Cancel.WasPressed)
        {
            this.gameObject.SetActive(false);
        }

        //select fish
        if (gm.characterActions.Submit.WasPressed)
        {
            if(currentSelectionX == 0)
            {
                if (currentIngredients.Count >= 4)
                {
                    cooking = true;
                    cookCO = StartCoroutine(Cook());
                    return;
                }
                else
                {
                    audioS2.pitch = 0.6f;
                    audioS2.PlayOneShot(sfx[0]);
				}
            }
            else if (!currentIngredients.Contains(currentSet + currentSelectionY) && currentIngredients.Count < 4 && currentSet + currentSelectionY < gm.heldFish.Count)
            {
                currentIngredients.Add(currentSet + currentSelectionY);
                audioS2.pitch = 1f;
                audioS2.PlayOneShot(sfx[1]);
			}
            else
            {
                // Reached for a fish already chosen, for an empty slot, or for a new fish when
                // four are already chosen; only the first case changes the list.
                if (currentIngredients.Contains(currentSet + currentSelectionY))
                {
                    currentIngredients.Remove(currentSet + currentSelectionY);

                }
                audioS2.pitch = 0.8f;
                audioS2.PlayOneShot(sfx[1]);
            }
        }


        if(Mathf.Abs(gm.characterActions.MoveY) > 0.4f && currentSelectionX == 1 && !movedSelectionY)
        {
            if(gm.characterActions.MoveY < 0)
            {
                // Moving down from the bottom slot scrolls instead: currentSet rises, and
                // currentSelectionY, briefly 3, is clamped back to 2. From set 0 and slot 2, one
                // step down lands on fish index 3.
                if(currentSelectionY == 2)
                {
                    currentSet += 1;
                }

                currentSelectionY += 1;
                audioS.pitch = 0.7f;
            }
            else
            {
                // Moving up from the top slot scrolls back while currentSet is above 0; otherwise
                // the cursor moves up within the window and is clamped at 0.
                if (currentSet != 0 && currentSelectionY == 0)
                {
                    currentSet -= 1;
                }
                else
                {
                    currentSelectionY -= 1;
                }

                audioS.pitch = 0.8f;
            }

            audioS.PlayOneShot(sfx[0]);

            maxSelection = gm.heldFish.Count-1;
            if (maxSelection < 0)
            {
                maxSelection = 0;
            }
            // currentSet can reach heldFish.Count - 1, which leaves the lower slots past the end
            // empty, and SetInfo shows "Nothing" for them.
            currentSet = Mathf.Clamp(currentSet, 0, maxSelection);
            currentSelectionY = Mathf.Clamp(currentSelectionY, 0, 2);

            movedSelectionY = true;
        }
        else if (Mathf.Abs(gm.characterActions.MoveX) > 0.4f && !movedSelectionX)
        {
            if (gm.characterActions.MoveX > 0)
            {
                currentSelectionX += 1;
                audioS.pitch = 0.7f;
            }
            else
            {
                currentSelectionX -= 1;
                audioS.pitch = 0.8f;
            }

            audioS.PlayOneShot(sfx[0]);

            currentSelectionX = Mathf.Clamp(currentSelectionX, 0, 1);

            movedSelectionX = true;
        }

        if (Mathf.Abs(gm.characterActions.MoveX) <= 0.4f && movedSelectionX)
        {
            movedSelectionX = false;
        }

        if (Mathf.Abs(gm.characterActions.MoveY) <= 0.4f && movedSelectionY)
        {
            movedSelectionY = false;
        }

        SetInfo();
    }

    void SetInfo()
    {
        fishNameText.text = "Nothing";
        fishValueText.text = "Value: N/A";

        if (currentSelectionX == 0)
        {
            selectionGlow.position = selectionGlowPos[0].position;
        }
        else
        {
            // Slot 0 of selectionGlowPos belongs to the cook button, so list slots are offset by
            // one.
            selectionGlow.position = selectionGlowPos[currentSelectionY + 1].position;
        }

        // && binds tighter than ||. The second glow colour shows on a chosen fish in the list, or
        // on the cook button while fewer than four fish are chosen.
        if(currentIngredients.Contains(currentSet + currentSelectionY) && currentSelectionX == 1 || currentIngredients.Count < 4 && currentSelectionX == 0)
        {
            selectionGlowImage.color = selectionGlowColor[1];
        }
        else
        {
            selectionGlowImage.color = selectionGlowColor[0];
        }

        for (int i = 0; i < cookSigns.Length; i++)
        {
            cookSigns[i].SetActive(currentIngredients.Contains(currentSet + i));
        }

        foreach (FishData data in gm.fishData)
        {
            if (currentSet + currentSelectionY < gm.heldFish.Count && data.FishName == gm.heldFish[currentSet + currentSelectionY])
            {
                fishNameText.text = data.FishName;
                fishValueText.text = "Value: $"+data.Value;
                break;
                
            }

        }


        // Each slot's model is destroyed and spawned again on every call, so the models always
        // follow currentSet; slots past the end of heldFish stay empty.
        for(int i = 0; i < fishModels.Length; i++)
        {
            if (fishModels[i] != null)
            {
                Destroy(fishModels[i]);
                fishModels[i] = null;
            }

            foreach (FishData data in gm.fishData)
            {
                if (currentSet + i < gm.heldFish.Count && data.FishName == gm.heldFish[currentSet + i])
                {
                    fishModels[i] = Instantiate(data.FishModel, fishPos[i]);
                    break;
                }

            }
        }
    }

    IEnumerator Cook()
    {
        float value = 0;

        // Sums the Value of each chosen fish by matching its held name against every FishData
        // entry.
        foreach(int fishID in currentIngredients)
        {
            foreach(FishData data in gm.fishData)
            {
                if(data.FishName == gm.heldFish[fishID])
                {
                    value += data.Value;
                }
            }
        }

        Debug.Log("Accumulated Value" + value);

        int count = 0;
        // After sorting, each removal shifts the remaining targets left by one, and count corrects
        // for that: indices [1, 3, 4, 6] become RemoveAt 1, 2, 2 and 3.
        currentIngredients.Sort();
        foreach (int index in currentIngredients)
        {
            gm.heldFish.RemoveAt(index - count);
            count += 1;
        }

        foreach(GameObject dish in fishDish)
        {
            dish.SetActive(false);
        }

        string dishName;
        string luckString;

        // Both thresholds are strict, so a total of exactly 400 gives the lowest dish and exactly
        // 2400 gives the middle one.
        if(value > 2400f)
        {
            opt.UnlockAchievement("NEW_ACHIEVEMENT_1_7");
            fishDish[2].SetActive(true);
            gm.luckBonus = 0.5f;
            dishName = "Glorious Dish!";
            luckString = "You feel quite lucky!";
        }
        else if (value > 400f)
        {
            opt.UnlockAchievement("NEW_ACHIEVEMENT_1_6");
            fishDish[1].SetActive(true);
            gm.luckBonus = 0.15f;
            dishName = "Average Dish!";
            luckString = "You feel fairly lucky.";
        }
        else
        {
            opt.UnlockAchievement("NEW_ACHIEVEMENT_1_5");
            fishDish[0].SetActive(true);
            gm.luckBonus = 0.05f;
            dishName = "Dubious Dish!";
            luckString = "You feel slightly luckier.";
        }

        cookingUI.SetActive(false);

        // Clearing first drops any Cook trigger still set from an earlier call before it is set
        // again.
        potAnim.ResetTrigger("Cook");
        potAnim.SetTrigger("Cook");

        yield return new WaitForSeconds(3f);

        dishText.text = "You Made:\n" + dishName;
        yield return new WaitUntil(()=>gm.characterActions.Submit.WasPressed);

        BLK.DOFade(1f, 1f);
        yield return new WaitForSeconds(1f);

        dishText.text = "";
        audioS.PlayOneShot(sfx[2]);
        yield return new WaitForSeconds(3f);
        BLK.DOFade(0f, 1f);

        emptyPlate.SetActive(true);
        luckText.text = luckString;
        // Submit presses during this second are ignored, because the WaitUntil below only starts
        // polling after it.
        yield return new WaitForSeconds(1f);

        yield return new WaitUntil(() => gm.characterActions.Submit.WasPressed);

        // Disabling runs OnDisable, which resets the selection, clears the ingredients and
        // releases the frozen player.
        this.gameObject.SetActive(false);

	}
}
