/*
 * Plays one-shot music keyed to the game manager's currentHour. The day clip plays once when the
 * hour becomes 9 and is re-armed after the hour changes. The cave clip plays only when CaveMusic
 * is called between hour 20 and hour 4, at most once until Update sees an hour from 4 to 19.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public float dayMusicVol;
    public AudioClip dayMusic;
    public float caveMusicVol;
    public AudioClip caveMusic;

    public bool canCaveMusic;
    public bool canDayMusic = true;
    public AudioSource audioS;
    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        audioS = this.GetComponent<AudioSource>();
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        if(canDayMusic == true && gm.currentHour == 9)
        {
            canDayMusic = false;
            audioS.PlayOneShot(dayMusic, dayMusicVol);
        }
        else if(canDayMusic == false && gm.currentHour != 9)
        {
            canDayMusic = true;
        }

        if(canCaveMusic == false)
        {
            // Re-arms the cave clip during daytime hours, so each night it can play again.
            if(gm.currentHour >= 4 && gm.currentHour < 20)
            {
                canCaveMusic = true;
            }
        }
    }

    public void CaveMusic()
    {
        if (canCaveMusic == true)
        {
            if (gm.currentHour >= 20 || gm.currentHour < 4)
            {
                canCaveMusic = false;
                audioS.PlayOneShot(caveMusic, caveMusicVol);
            }
        }
    }
}
