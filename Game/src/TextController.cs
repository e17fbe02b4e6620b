/*
 * Runs a dialogue sequence. Begin starts a coroutine that opens the box, marks the game as reading
 * text, and waits for Submit on each line. TextShown marks the current line as fully shown. Submit
 * before that skips the typewriter; Submit after it moves to the next line and plays a sound.
 * After the last line, the index resets to zero and the box closes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Febucci.UI;
using System.Collections.Generic;
using System.Collections;
using InControl;

public class TextController : MonoBehaviour
{
    public int currentDialogue;
    public GameObject textBox;
    public GameObject textNext;
    public TextMeshProUGUI textMesh;
    public TextAnimatorPlayer dialogueTxtAnimatorPlayer;
    [TextArea]
    public List<string> dialogue = new List<string>();
    public AudioClip dialogueAdvanceSound;
    private AudioSource audioS;
    private Coroutine advanceCO;
    private bool textShown;
    private bool setText;
    private GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
        audioS = GetComponent<AudioSource>();
    }

    void Update()
    {
        textNext.SetActive(textShown);
    }

    public void TextShown()
    {
        textShown = true;
    }

    public void Begin()
    {
        advanceCO = StartCoroutine(AdvanceDialogue());
    }

    public IEnumerator AdvanceDialogue()
    {
        gm.readingText = true;
        textBox.SetActive(true);
        // currentDialogue must be a valid index when Begin is called, or this line throws.
        textMesh.text = dialogue[currentDialogue];

        while (currentDialogue < dialogue.Count)
        {
            if (setText)
            {
                textMesh.text = dialogue[currentDialogue];
                setText = false;
            }

            yield return new WaitUntil(() => gm.characterActions.Submit.WasPressed);
            yield return new WaitForSeconds(0.01f);

            if (textShown)
            {
                currentDialogue++;
                setText = true;
                textShown = false;
                // No sound plays after the last line, since the loop then ends and closes the box.
                if(currentDialogue < dialogue.Count)
                {
                    audioS.PlayOneShot(dialogueAdvanceSound);
                }
            }
            else
            {
                dialogueTxtAnimatorPlayer.SkipTypewriter();
            }
        }

        currentDialogue = 0;
        textBox.SetActive(false);
        gm.readingText = false;
    }
}
