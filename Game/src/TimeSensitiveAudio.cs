/*
 * Each frame sets the volume of every listed audio source to the curve's value at the game's
 * normalized time of day.
 */
using UnityEngine;

public class TimeSensitiveAudio : MonoBehaviour
{
    public AudioSource[] audioS;
    public AnimationCurve volumeOverTime;
    private GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
    }

    void Update()
    {
        float nT = gm.normalizedTime;
        foreach(AudioSource source in audioS)
        {
            source.volume = volumeOverTime.Evaluate(nT);
        }
    }
}
