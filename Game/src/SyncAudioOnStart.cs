using System.Collections;
using UnityEngine;
/// <summary>
/// Starts all listed audio sources together after the given delay.
/// </summary>
public class SyncAudioOnStart : MonoBehaviour
{
    public float delay;
    public AudioSource[] audioToSync;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Wait());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Wait()
    {
        // Counts scaled game time, so a timeScale of zero holds the sources back.
        yield return new WaitForSeconds(delay);
        // Every source starts in the same frame.
        foreach (AudioSource source in audioToSync)
            source.Play();
    }
}
