/*
 * Drives a three-entry title menu. Vertical input moves the selection, Submit activates it, and
 * the arrow and highlighted entry are repositioned every frame. Each entry's resting anchored
 * position is captured on enable. Every frame all entries are reset to it, and only the selected
 * entry has its x replaced by selectionTextPos. While the options screen is open, the title
 * visuals are hidden and input is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class TitleController : MonoBehaviour
{
    public int currentSelection;
    public Transform arrow;
    public RectTransform[] selectionText;
    /// <summary>
    /// Filled in OnEnable from the entries as they stand; its length must be at least that of
    /// selectionText.
    /// </summary>
    public Vector3[] selectionTextOGPos;
    public float[] selectionTextPos;
    public float[] arrowPos;
    public GameObject titleVisuals;
    public AudioClip[] sfx;
    public AudioSource audioS;

    private bool canMove;
    private Options opt;

    void OnEnable()
    {
        arrow.localPosition = new Vector3(arrow.localPosition.x, arrowPos[currentSelection], arrow.localPosition.z);

        for(int i = 0; i < selectionText.Length; i++)
        {
            selectionTextOGPos[i] = selectionText[i].anchoredPosition3D;
        }

        for (int i = 0; i < selectionText.Length; i++)
        {
            selectionText[i].anchoredPosition3D = selectionTextOGPos[i];
        }

        RectTransform selectionTransform = selectionText[currentSelection];

        selectionTransform.anchoredPosition3D = new Vector3(selectionTextPos[currentSelection], selectionTransform.anchoredPosition3D.y, selectionTransform.anchoredPosition3D.z);
    }

    void Start()
    {
        opt = Options.Instance;
    }

    void Update()
    {
        if (opt.optionsScreen.activeSelf)
        {
            titleVisuals.SetActive(false);
        }

        else
        {
            titleVisuals.SetActive(true);
            MoveSelection();

            if (opt.characterActions.Submit.WasPressed)
            {
                MakeSelection(currentSelection);
            }

            arrow.localPosition = new Vector3(arrow.localPosition.x, arrowPos[currentSelection], arrow.localPosition.z);

            for (int i = 0; i < selectionText.Length; i++)
            {
                selectionText[i].anchoredPosition3D = selectionTextOGPos[i];
            }

            RectTransform selectionTransform = selectionText[currentSelection];

            selectionTransform.anchoredPosition3D = new Vector3(selectionTextPos[currentSelection], selectionTransform.anchoredPosition3D.y, selectionTransform.anchoredPosition3D.z);
        }
    }

    /// <summary>
    /// Shows the title visuals again after every Update unless the options screen is open, so they
    /// stay visible even if another script hides them during the frame.
    /// </summary>
    void LateUpdate()
    {
        if (!opt.optionsScreen.activeSelf)
        {
            titleVisuals.SetActive(true);
        }
    }

    void MakeSelection(int selection)
    {
        switch (selection)
        {
            // Plays the confirm sound, asks Options to load the LakeOphelia scene with 4 as the
            // second argument, and disables this menu so it reads no further input.
            case 0:
                {
                    audioS.PlayOneShot(sfx[1]);
                    opt.LoadScene("LakeOphelia", 4f);
                    gameObject.SetActive(false);
                    break;
                }
            case 1:
                {
                    opt.optionsScreen.SetActive(true);
                    titleVisuals.SetActive(false);
                    break;
                }
            case 2:
                {
                    // Application.Quit is ignored in the editor, so this entry only acts in a
                    // built player.
                    Application.Quit();
                    break;
                }
            default:
                {
                    print("Something has gone wrong");
                    break;
                }
        }


    }

    void MoveSelection()
    {
        // The stick must return inside the 0.4 dead zone before it can step again, so holding it
        // moves one entry per push; for example MoveY 0.9 moves up once, 0.2 re-arms, then -0.5
        // moves down.
        if (Mathf.Abs(opt.characterActions.MoveY) < 0.4f)
        {
            canMove = true;
        }

        if ((opt.characterActions.MoveY >= 0.4f) && canMove)
        {
            audioS.PlayOneShot(sfx[0]);
            currentSelection--;
            canMove = false;
        }
        else if ((opt.characterActions.MoveY <= -0.4f) && canMove)
        {
            audioS.PlayOneShot(sfx[0]);
            currentSelection++;
            canMove = false;
        }

        // The selection is clamped rather than wrapped, so pressing up on entry 0 stays at 0,
        // though the move sound still plays.
        currentSelection = Mathf.Clamp(currentSelection, 0, 2);
    }
}
