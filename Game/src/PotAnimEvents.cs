/*
 * Plays one of three clips from sfx through this object's AudioSource when ClosePot, Cook or Ding
 * is called, so sfx needs at least three entries.
 */
using UnityEngine;
public class PotAnimEvents : MonoBehaviour
{
    public AudioClip[] sfx;
    AudioSource audioS;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once here, so the three play methods depend on Start having run first.
        audioS = GetComponent<AudioSource>();
    }

    public void ClosePot()
    {
        audioS.PlayOneShot(sfx[0]);
    }

    public void Cook()
    {
        audioS.PlayOneShot(sfx[1]);
    }

    public void Ding()
    {
        audioS.PlayOneShot(sfx[2]);
    }
}
