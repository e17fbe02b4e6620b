/*
 * Plays two videos and then the credits. Submit while vid1 is shown swaps it for vid2. Once vid2's
 * player is active but no longer playing, vid2 is hidden and Credits shows each credits string for
 * creditLength seconds, then unlocks an achievement and loads the Title scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using TMPro;

public class EndingVidController : MonoBehaviour
{
    public GameObject vid1;
    public GameObject vid2;

    public float creditLength;

    public TextMeshProUGUI creditTxt;

    [TextArea]
    public string[] credits;

    VideoPlayer vp;
    Options opt;

    // Start is called before the first frame update
    void Start()
    {
        opt = Options.Instance;
        vp = vid2.GetComponent<VideoPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hiding vid2 makes this check false on later frames, so Credits starts only once.
        if(vp.isActiveAndEnabled && !vp.isPlaying)
        {
            vid2.SetActive(false);
            StartCoroutine(Credits());
        }

        if (vid1.activeSelf && opt.characterActions.Submit.WasPressed)
        {
            vid1.SetActive(false);
            vid2.SetActive(true);
        }
    }

    IEnumerator Credits()
    {
        yield return new WaitForSeconds(4f);

        foreach(string i in credits)
        {
            creditTxt.text = i;
            yield return new WaitForSeconds(creditLength);
        }

        yield return new WaitForSeconds(creditLength / 2);
        creditTxt.text = "";
        opt.UnlockAchievement("NEW_ACHIEVEMENT_1_1");
        opt.LoadScene("Title", 4f);



    }
}
