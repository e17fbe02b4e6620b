/*
 * Lets the player sleep at the tent during a night window, and shows refusal dialogue at other
 * hours. Update recomputes canSleep every frame from gm.currentHour and shows zzz while
 * nearPlayer. Interact freezes the player and starts one of two coroutines. Each coroutine pauses
 * the clock, waits until dialogue ends, then releases the clock and the player.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CampTent : Interactable
{
    public GameObject zzz;
    public bool canSleep;

    [TextArea]
    public List<string> sleepDialogue = new List<string>();
    [TextArea]
    public List<string> noSleepDialogue = new List<string>();
    public AudioClip sleepSound;
    private AudioSource audioS;

    private void OnEnable()
    {
        
    }

    void Awake()
    {
        audioS = GetComponent<AudioSource>();
    }

    void Update()
    {
        // The window wraps past midnight: hour 22 or 2 gives true, and hours 4 through 19 give
        // false.
        if (gm.currentHour >= 20 || gm.currentHour <= 3)
            canSleep = true;
        else
            canSleep = false;


        zzz.SetActive(nearPlayer);
    }

    public override void Interact()
    {
        gm.freezePlayer = true;

        if (canSleep)
            StartCoroutine(Sleep());
        else
            StartCoroutine(NoSleep());
    }

    IEnumerator NoSleep()
    {
        gm.StartDialogue(noSleepDialogue, false);
        gm.pauseClock = true;
        yield return new WaitUntil(() => !gm.readingText);
        yield return new WaitForSeconds(0.1f);
        gm.pauseClock = false;
        gm.freezePlayer = false;
    }

    IEnumerator Sleep()
    {
        gm.StartDialogue(sleepDialogue, false);
        gm.pauseClock = true;
        yield return new WaitUntil(() => !gm.readingText);
        gm.sleepScreen.gameObject.SetActive(true);
        gm.sleepScreen.DOFade(1, 1);
        audioS.PlayOneShot(sleepSound);

        // Each fish in gm.activeFish is respawned while the screen fades to black.
        foreach(Fish fish in gm.activeFish)
        {
            fish.Spawn();
        }

        gm.luckBonus = 0;

        yield return new WaitForSeconds(4);
        // Only sleeping at hour 20 or later advances the day; sleeping at hours 0 to 3 leaves
        // currentDay unchanged.
        if (gm.currentHour >= 20)
            gm.currentDay += 1;

        gm.currentTime = 27372f;
        gm.pauseClock = false;
        gm.sleepScreen.DOFade(0, 1);
        gm.musicManager.audioS.Stop();
        gm.musicManager.canDayMusic = false;
        gm.musicManager.canCaveMusic = false;
        // This one-second wait matches the fade-out above, so the screen is hidden and the player
        // freed only after it finishes.
        yield return new WaitForSeconds(1);
        gm.sleepScreen.gameObject.SetActive(false);
        gm.freezePlayer = false;
    }
}
