/*
 * Decides once per night whether the hole is open. The first frame from hour 20 through hour 3
 * calls OpenCheck, and any hour from 4 to 19 resets the check and closes the hole with its sound.
 * Each frame mirrors holeOpen onto the linked objects and the animator.
 */
using UnityEngine;

public class HoleController : MonoBehaviour
{
    public bool holeChecked;
    public bool holeOpen;
    public GameObject[] objToEnable;
    public Animator holeAnim;
    public AudioSource holeAudioS;
    public AudioClip holeSound;

    [Range(0, 1)] public float rarity;
    GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        if (!holeChecked)
        {
            if (gm.currentHour >= 20 || gm.currentHour <= 3)
            {
                OpenCheck();
            }
        }

        if (gm.currentHour < 20 && gm.currentHour > 3)
        {
            holeChecked = false;
            if (holeOpen)
            {
                holeOpen = false;
                holeAudioS.PlayOneShot(holeSound);
            }
        }

        foreach(GameObject g in objToEnable)
        {
            g.SetActive(holeOpen);
        }

        holeAnim.SetBool("HoleOpen", holeOpen);
    }

    public void OpenCheck()
    {
        holeChecked = true;
        // Opens when Random.value exceeds rarity, so rarity 0.8 gives about 20%; on every third
        // day (3, 6, …) it always opens.
        holeOpen = (Random.value > rarity || gm.currentDay % 3 == 0);
        if (holeOpen)
        {
            holeAudioS.PlayOneShot(holeSound);
        }
    }
}
