/*
 * Drives a controller-navigated options overlay with four pages: audio, graphics, controls and
 * misc. Each frame, Update reads stick and button state from the shared Options instance, moves a
 * row cursor and a page index, shows only the active page, and hands off to that page's handler.
 * The handler recolours its rows and edits Options fields directly. A confirmation dialog, run as
 * a coroutine, guards quitting and save deletion. Settings are saved when the object is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using InControl;

public class OptionsScreen : MonoBehaviour
{
    public Color selectedColor;
    public Color unselectedColor;

    public int currentMenu;
    public int currentSelection;
    /// <summary>
    /// Highest row index for each page, indexed by currentMenu; row 0 is always the page-title row.
    /// </summary>
    public int[] menuMaxSelections;
    int currentMaxSelection;
    public GameObject[] menus;
    public TextMeshProUGUI menuText;

    public string[] menuNames;

    public float settingAlterSpeed;

    public GameObject screenVisuals;

    [Header("Audio Menu")]
    public TextMeshProUGUI[] audioTexts;
    public TextMeshProUGUI[] audioValueTexts;

    [Header("Graphics Menu")]
    public TextMeshProUGUI[] graphicsTexts;
    public TextMeshProUGUI resolutionText;

    public Image fullscreenSprite;
    public Sprite[] tickSprites;

    [Header("Controls Menu")]
    public TextMeshProUGUI[] controlsText;
    public Image[] bindImages;
    public Sprite[] bindSprites;

    /// <summary>
    /// Index into opt.characterActions.Actions for the action shown on the controls page; OnDisable
    /// does not reset it, so it carries over between openings.
    /// </summary>
    public int currentAction = 0;

    [Header("Misc Menu")]

    public Image exitGameSprite;
    public TextMeshProUGUI deleteSaveText;

    [Header("Are You Sure")]
    public GameObject areYouSure;
    public TextMeshProUGUI[] areYouSureTexts;

    public bool yesSelected;

    [Header("Menu SFX")]
    public AudioSource audioS;
    public AudioClip[] SFX;

    /// <summary>
    /// One-step latches: a move is taken only when the latch is set, which clears it, and
    /// ResetCanMove sets it again once that axis drops under 0.4. Holding the stick therefore gives
    /// one step, not one per frame.
    /// </summary>
    bool canMoveX;
    bool canMoveY;

    Options opt;
    void Start()
    {
        opt = Options.Instance;
    }
    /// <summary>
    /// OnEnable runs before Start the first time the object is enabled, so opt has to be fetched
    /// here too before it is used.
    /// </summary>
    void OnEnable()
    {
        opt = Options.Instance;
        audioS.PlayOneShot(SFX[1]);
        // Refreshes the audio page's colours and values right away, since currentMenu is 0 after
        // OnDisable.
        AudioMenu();
    }
    void OnDisable()
    {
        // Resetting here means the next opening starts on the audio page's title row.
        currentMenu = 0;
        currentSelection = 0;
        opt.SaveOptions();
    }

    void Update()
    {
        // While the gamma screen is open, this overlay hides itself and reads no input.
        if (opt.gammaScreen.activeSelf == true)
        {
            screenVisuals.SetActive(false);
            return;
        }
        else
        {
            screenVisuals.SetActive(true);
        }
        currentMaxSelection = menuMaxSelections[currentMenu];
        // Must run before any handler so the latches reflect this frame's stick position.
        ResetCanMove();

        // An open confirmation dialog takes all input, and the page underneath stops updating.
        if (areYouSure.activeSelf == true)
        {
            AreYouSureMenu();
            return;
        }

        if(opt.characterActions.Cancel.WasPressed || opt.characterActions.Pause.WasPressed)
        {
            audioS.PlayOneShot(SFX[0]);
            // Cancel first moves the cursor back to the title row. A second cancel from the title
            // row closes the screen, which triggers OnDisable.
            if(currentSelection > 0)
            {
                currentSelection = 0;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        ChangeSelection();
        // Left/right switches pages only on the title row; on other rows the page handler uses the
        // horizontal axis.
        if(currentSelection == 0)
        {
            ChangeCurrentMenu();
            menuText.color = selectedColor;
        }
        else
        {
            menuText.color = unselectedColor;
        }
        // Deactivates every page and then reactivates the current one, so exactly one page is
        // visible.
        foreach (GameObject g in menus)
        {
            g.SetActive(false);
        }
        menus[currentMenu].SetActive(true);
        menuText.text = menuNames[currentMenu];

        switch (currentMenu)
        {
            case 0:
                AudioMenu();
                break;
            case 1:
                GraphicsMenu();
                break;
            case 2:
                ControlsMenu();
                break;
            case 3:
                MiscMenu();
                break;
            default:
                print("Menu Fuckedd");
                break;
        }
    }
    void LateUpdate()
    {
        if(opt.gammaScreen.activeSelf == false)
        {
            screenVisuals.SetActive(true);
        }

    }
    /// <summary>
    /// Steps a value in the stick's horizontal direction by settingAlterSpeed × speed ×
    /// Time.fixedDeltaTime while the stick is held past 0.4, so holding gives continuous change.
    /// For example, 0.50 with speed 1, settingAlterSpeed 1 and a step of 0.02 becomes 0.52. No
    /// bounds are applied here.
    /// </summary>
    private float MoveValue(float value, float speed = 1)
    {
        if(Mathf.Abs(opt.characterActions.MoveX) > 0.4f)
        {
            value += Mathf.Sign(opt.characterActions.MoveX)*settingAlterSpeed*speed * Time.fixedDeltaTime;
        }
        return value;
    }
    void AudioMenu()
    {
        foreach (TextMeshProUGUI text in audioTexts)
        {
            text.color = unselectedColor;
        }
        foreach(TextMeshProUGUI text in audioValueTexts)
        {
            text.color = unselectedColor;
        }
        // Audio rows 1–4 map to text index 0–3 and to the master, music, ambience and sfx volumes
        // in that order.
        if(currentSelection > 0)
        {
            audioTexts[currentSelection - 1].color = selectedColor;
            audioValueTexts[currentSelection - 1].color = selectedColor;
            switch (currentSelection)
            {
                case 1:
                    opt.masterVolume = MoveValue(opt.masterVolume);
                    break;
                case 2:
                    opt.musicVolume = MoveValue(opt.musicVolume);
                    break;
                case 3:
                    opt.ambienceVolume = MoveValue(opt.ambienceVolume);
                    break;
                case 4:
                    opt.sfxVolume = MoveValue(opt.sfxVolume);
                    break;
                default:
                    print("woza");
                    break;

            }
        }
        // Volumes are shown as truncated percentages: 0.527 displays as 52.
        audioValueTexts[0].text = ((int)(opt.masterVolume * 100)).ToString();
        audioValueTexts[1].text = ((int)(opt.musicVolume * 100)).ToString();
        audioValueTexts[2].text = ((int)(opt.ambienceVolume * 100)).ToString();
        audioValueTexts[3].text = ((int)(opt.sfxVolume * 100)).ToString();
    }
    void GraphicsMenu()
    {
        foreach (TextMeshProUGUI text in graphicsTexts)
        {
            text.color = unselectedColor;
        }
        resolutionText.color = unselectedColor;
        fullscreenSprite.color = unselectedColor;
        // tickSprites[0] is shown when fullscreen is on and tickSprites[1] when it is off.
        if(opt.fullScreen == true)
        {
            fullscreenSprite.sprite = tickSprites[0];
        }
        else
        {
            fullscreenSprite.sprite = tickSprites[1];
        }

        if (currentSelection > 0)
        {
            graphicsTexts[currentSelection - 1].color = selectedColor;
            switch (currentSelection)
            {
                case 1:
                    resolutionText.color = selectedColor;
                    // The resolution index steps once per stick push and stops at the ends of
                    // opt.resolutions instead of wrapping. It is only a pending choice until row 4
                    // applies it.
                    if (opt.characterActions.MoveX > 0.4f && opt.currentResolution < opt.resolutions.Count - 1 && canMoveX)
                    {
                        audioS.PlayOneShot(SFX[0]);
                        opt.currentResolution++;
                        canMoveX = false;
                    }
                    if (opt.characterActions.MoveX < -0.4f && opt.currentResolution > 0 && canMoveX)
                    {
                        audioS.PlayOneShot(SFX[0]);
                        opt.currentResolution--;
                        canMoveX = false;

                    }
                    break;
                case 2:
                    if (opt.characterActions.Submit.WasPressed)
                    {
                        audioS.PlayOneShot(SFX[1]);
                        opt.fullScreen = !opt.fullScreen;
                    }
                    fullscreenSprite.color = selectedColor;
                    break;
                case 3:
                    if (opt.characterActions.Submit.WasPressed)
                    {
                        audioS.PlayOneShot(SFX[1]);
                        // Opening the gamma screen makes Update hide this overlay on the following
                        // frames.
                        opt.gammaScreen.SetActive(true);
                    }
                    break;
                case 4:
                    if (opt.characterActions.Submit.WasPressed)
                    {
                        audioS.PlayOneShot(SFX[1]);
                        // Applies the chosen resolution together with the current fullscreen flag
                        // in one call, so a fullscreen toggle on row 2 also takes effect only
                        // here.
                        Screen.SetResolution(opt.resolutions[opt.currentResolution].width, opt.resolutions[opt.currentResolution].height, opt.fullScreen);
                        Debug.Log(opt.resolutions[opt.currentResolution]);
                    }
                    break;

                default:
                    print("woza");
                    break;

            }

        }
        resolutionText.text = opt.resolutionsString[opt.currentResolution];
    }
    void ControlsMenu()
    {
        foreach(TextMeshProUGUI text in controlsText)
        {
            text.color = unselectedColor;
            // Every text row first gets the placeholder, which depends on whether a binding is
            // being listened for. The name and existing-binding rows are overwritten below, so
            // only rows past the last binding keep it.
            if(opt.characterActions.IsListeningForBinding)
            {
                text.text = "Press Anything";
            }
            else
            {
                text.text = "Add Binding";
            }
        }
        foreach(Image image in bindImages)
        {
            image.color = unselectedColor;
            image.sprite = bindSprites[0];
        }
        if(currentSelection > 0)
        {
            controlsText[currentSelection - 1].color = selectedColor;
        }

        // Row 1 is the action-name row, where left/right cycles through actions.
        if (currentSelection == 1)
        {
            if (opt.characterActions.MoveX > 0.4f && canMoveX)
            {
                audioS.PlayOneShot(SFX[0]);
                currentAction++;
                canMoveX = false;
            }
            if (opt.characterActions.MoveX < -0.4f && canMoveX)
            {
                audioS.PlayOneShot(SFX[0]);
                currentAction--;
                canMoveX = false;
            }
        }
        // Wraps the action index in both directions. With 5 actions, stepping left from 0 gives
        // -1, which becomes 4.
        if(currentAction < 0)
        {
            currentAction = opt.characterActions.Actions.Count - 1;
        }
        else if(currentAction >= opt.characterActions.Actions.Count)
        {
            currentAction = 0;
        }
        controlsText[0].text = opt.characterActions.Actions[currentAction].Name;
        // Binding i is drawn on text row i+1 and image i, and is selected when currentSelection is
        // i+2. Submit on a selected binding removes it.
        for (int i = 0; i < opt.characterActions.Actions[currentAction].Bindings.Count; i++)
        {
            controlsText[i + 1].text = opt.characterActions.Actions[currentAction].Bindings[i].Name;

            bindImages[i].sprite = bindSprites[1];
            if(i == currentSelection - 2)
            {
                if(opt.characterActions.Submit.WasPressed)
                {
                    audioS.PlayOneShot(SFX[0]);
                    opt.characterActions.RemoveBinding(opt.characterActions.Actions[currentAction].Bindings[i]);
                    // Returns right after removal, because the Bindings list of this action has
                    // just changed while it was being iterated.
                    return;
                }
            }
        }
        // A row past the last binding is an "add" row. With 2 bindings, row 4 gives 4-2=2 > 1, so
        // Submit starts listening for a new binding on the current action.
        if(currentSelection -2 > opt.characterActions.Actions[currentAction].Bindings.Count - 1)
        {
            if (opt.characterActions.Submit.WasPressed)
            {
                audioS.PlayOneShot(SFX[1]);
                opt.characterActions.Actions[currentAction].ListenForBinding();
            }
        }
    }
    /// <summary>
    /// Row 1 is exit-game and row 2 is delete-save. Submit on either opens the confirmation dialog.
    /// </summary>
    void MiscMenu()
    {
        exitGameSprite.color = unselectedColor;
        deleteSaveText.color = unselectedColor;

        if (currentSelection == 1)
        {
            exitGameSprite.color = selectedColor;
        }
        else if (currentSelection == 2)
        {
            deleteSaveText.color = selectedColor;
        }
        if(opt.characterActions.Submit.WasPressed)
        {
            if(currentSelection == 1 || currentSelection == 2)
            {
                StartCoroutine(AreYouSure());
            }
        }
    }
    void AreYouSureMenu()
    {
        // Any horizontal push past 0.4 flips the choice, since there are only two options.
        if(Mathf.Abs(opt.characterActions.MoveX) > 0.4 && canMoveX)
        {
            audioS.PlayOneShot(SFX[0]);
            yesSelected = !yesSelected;
            canMoveX = false;
        }
        foreach(TextMeshProUGUI text in areYouSureTexts)
        {
            text.color = unselectedColor;
        }
        // Element 1 marks "yes" and element 2 marks "no". Element 0 is only ever set to the
        // unselected colour.
        if(yesSelected == true)
        {
            areYouSureTexts[1].color = selectedColor;
        }
        else
        {
            areYouSureTexts[2].color = selectedColor;
        }
    }
    void ResetCanMove()
    {
        if (Mathf.Abs(opt.characterActions.MoveY) < 0.4f)
        {
            canMoveY = true;
        }
        if (Mathf.Abs(opt.characterActions.MoveX) < 0.4f)
        {
            canMoveX = true;
        }
    }
    void ChangeSelection()
    {
        if(canMoveY)
        {
            if (opt.characterActions.MoveY.Value < -0.4)
            {
                audioS.PlayOneShot(SFX[0]);
                currentSelection++;
                canMoveY = false;
            }
            else if (opt.characterActions.MoveY.Value > 0.4)
            {
                audioS.PlayOneShot(SFX[0]);
                currentSelection--;
                canMoveY = false;
            }
        }
        // Clamping to the current page's maximum keeps the cursor on a valid row. It stops at the
        // ends instead of wrapping.
        currentSelection = Mathf.Clamp(currentSelection, 0, currentMaxSelection);
    }
    void ChangeCurrentMenu()
    {
        if (canMoveX)
        {
            if (opt.characterActions.MoveX.Value < -0.4)
            {
                audioS.PlayOneShot(SFX[0]);
                currentMenu--;
                canMoveX = false;
            }
            else if (opt.characterActions.MoveX.Value > 0.4)
            {
                audioS.PlayOneShot(SFX[0]);
                currentMenu++;
                canMoveX = false;
            }
        }
        // Pages wrap. With 4 pages, moving right from 3 gives 4, which becomes 0.
        if(currentMenu >= menus.Length)
        {
            currentMenu = 0;
        }
        else if (currentMenu < 0)
        {
            currentMenu = menus.Length - 1;
        }
    }
    IEnumerator AreYouSure()
    {
        areYouSure.SetActive(true);
        // The short wait lets the frame of the Submit press that opened the dialog pass, so that
        // press is not read as the confirmation.
        yield return new WaitForSeconds(0.1f);

        yield return new WaitUntil(() => opt.characterActions.Submit.WasPressed);
        audioS.PlayOneShot(SFX[1]);
        if(yesSelected == false)
        {
            areYouSure.SetActive(false);
        }
        else//yes
        {
            // currentSelection still holds the misc row that opened the dialog, because Update
            // returns before changing it while the dialog is active.
            if (currentSelection == 1)//exit game
            {
                Application.Quit();
            }
            else if (currentSelection == 2)//delete save
            {
                ES3.DeleteFile();
                // Cleared so the next time the dialog opens it starts on "no".
                yesSelected = false;
                yield return new WaitForSeconds(0.1f);
                areYouSure.SetActive(false);

                // A reload through opt.LoadScene (with argument 4) happens only when
                // opt.currentScene matches the name in the check. In any other scene, only the
                // file is deleted.
                if (opt.currentScene == "LakeOphelia")
                {
                    opt.LoadScene("LakeOphelia", 4f);
                }

                yield return new WaitForSeconds(0.1f);
                // Closing the screen runs OnDisable, which resets the cursor and saves the
                // options.
                gameObject.SetActive(false);
            }
        }
    }
}
