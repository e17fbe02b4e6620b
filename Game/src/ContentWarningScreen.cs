/*
 * Runs a two-option prompt: left or right input moves the selection between 0 and 1, and arrow is
 * placed from arrowPos. Submit on 0 swaps the question for the contentWarnings panel, and Submit
 * on 1 closes the screen. While contentWarnings is shown, only Submit is read, and it closes the
 * screen.
 */
using UnityEngine;

public class ContentWarningScreen : MonoBehaviour
{
    public Transform arrow;
    public float[] arrowPos;
    public GameObject question;
    public GameObject contentWarnings;
    public int currentSelection = 1;
    public AudioSource audioS;
    public AudioClip[] sfx;

    private Options opt;
    private bool canMove;

    void Start()
    {
        opt = Options.Instance;
    }

    void Update()
    {
        // arrowPos needs at least two entries, indexed by the clamped selection.
        arrow.localPosition = new Vector3(arrowPos[currentSelection], arrow.localPosition.y, arrow.localPosition.z);

        if (contentWarnings.activeSelf)
        {
            if (opt.characterActions.Submit.WasPressed)
            {
                gameObject.SetActive(false);
            }

            return;
        }

        // Movement re-arms only once the stick returns within 0.4 of center, so a held stick moves
        // one step.
        if (Mathf.Abs(opt.characterActions.MoveX) < 0.4f)
            canMove = true;

        if (canMove && opt.characterActions.MoveX.Value <= -.4f)
        {
            audioS.PlayOneShot(sfx[0]);
            currentSelection--;
            canMove = false;
        }
        else if (canMove && opt.characterActions.MoveX.Value >= .4f)
        {
            audioS.PlayOneShot(sfx[0]);
            currentSelection++;
            canMove = false;
        }

        // Clamping after the change means pushing past an end still plays sfx but stays put: 1
        // plus right gives 2, clamped back to 1.
        currentSelection = Mathf.Clamp(currentSelection, 0, 1);

        if (opt.characterActions.Submit.WasPressed)
        {
            if (currentSelection == 0)
            {
                audioS.PlayOneShot(sfx[1]);
                question.SetActive(false);
                contentWarnings.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
