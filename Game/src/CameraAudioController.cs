/*
 * While the camera's trigger overlaps a collider tagged Water, sets the master mixer's exposed
 * lowpass cutoff and resonance to the underwater values. On leaving, it restores a 22000 Hz cutoff
 * with resonance 1. The underwater values are no longer applied once EndingTrigger sets the fucked
 * flag.
 */
using UnityEngine;

public class CameraAudioController : MonoBehaviour
{
    public float underwaterCutoffFreq = 800.0f;
    public float underwaterResonance = 4.0f;

    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.tag == "Water" && !gm.fucked)
        {
            gm.masterMixer.SetFloat("Lowpass_Master_Cutoff", underwaterCutoffFreq);
            gm.masterMixer.SetFloat("Lowpass_Master_Resonance", underwaterResonance);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Water")
        {
            gm.masterMixer.SetFloat("Lowpass_Master_Cutoff", 22000f);
            gm.masterMixer.SetFloat("Lowpass_Master_Resonance", 1f);
        }
    }
}
