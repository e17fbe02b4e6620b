/*
 * Steps through the intro screens in order: a video, the gamma screen owned by Options, content
 * warnings, a saves notice, a controller notice, then the title screen. Update raises currentSeq
 * on input or once the current screen has closed itself, and CheckSeq runs once for each new value
 * to swap which objects are active. Step 5 shows the title screen and turns this object off.
 */
using UnityEngine;
using UnityEngine.Video;

public class IntroController : MonoBehaviour
{
    [SerializeField] int currentSeq;
    int prevSeq;

    public VideoPlayer vp;

    public bool fadingOut;

    Options opt;

    public GameObject contentWarnings, controllerReccomended, gameSavesProgess, titleScreen;

    public AudioSource audioS;
    public AudioClip[] sfx;

    void Start()
    {
        opt = Options.Instance;
    }

    void Update()
    {
        // Waits while the video is still preparing, during a fade, or while the gamma or warning
        // screen is open, so keys pressed on those screens don't skip ahead.
        if (currentSeq == 0 && !vp.isPrepared || fadingOut || currentSeq == 1 && opt.gammaScreen.activeSelf || currentSeq == 2 && contentWarnings.activeSelf) return;

        if (opt.characterActions.Cancel.WasPressed || opt.characterActions.Submit.WasPressed && !Input.GetKeyDown(KeyCode.Mouse0) 
            || opt.characterActions.Pause.WasPressed || vp.isActiveAndEnabled && !vp.isPlaying
            || currentSeq == 1 && !opt.gammaScreen.activeSelf || currentSeq == 2 && !contentWarnings.activeSelf)
        {
            
            currentSeq++;
            audioS.PlayOneShot(sfx[1]);
        }

        // prevSeq trails currentSeq, so CheckSeq runs only on the frame a new step begins.
        if (currentSeq > prevSeq)
        {
            prevSeq = currentSeq;
            CheckSeq();
        }
    }

    void CheckSeq()
    {
        switch (currentSeq)
        {
            case 0:
            break;

            case 1:
                vp.gameObject.SetActive(false);
                opt.gammaScreen.SetActive(true);
                break;

            case 2:
                contentWarnings.SetActive(true);
                break;

            case 3:
                gameSavesProgess.SetActive(true);

                break;
            case 4:
                gameSavesProgess.SetActive(false);
                controllerReccomended.SetActive(true);
                break;

            case 5:
                controllerReccomended.SetActive(false);

                titleScreen.SetActive(true);
                gameObject.SetActive(false);
                break;
            default:
                print("uh o");
                break;

        }

    }
}
