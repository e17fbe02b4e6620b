/*
 * Starts the ending when a collider tagged Lure enters this trigger. It sets the game manager's
 * fucked flag and weight, strengthens the motion blur in the volume profile if it has one, plays
 * this object's sound and switches off the music manager. End waits two seconds, stops the sound,
 * restores the default lowpass values and asks Options to load the Ending scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using HauntedPSX.RenderPipelines.PSX.Runtime;

public class EndingTrigger : MonoBehaviour
{
    public Volume v;
    AccumulationMotionBlurVolume accumulationMotionBlurV = null;

    AudioSource audioS;
    GameManager gm;
    Options opt;

    private void Start()
    {
        audioS = GetComponent<AudioSource>();
        gm = GameManager.Instance;
        opt = Options.Instance;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Lure") && !gm.fucked)
        {
            gm.fucked = true;
            gm.weight = 50;

			if (v.profile.TryGet<AccumulationMotionBlurVolume>(out AccumulationMotionBlurVolume p))
			{
                accumulationMotionBlurV = p;
			}
			if (accumulationMotionBlurV != null)
            {
                accumulationMotionBlurV.weight.value = 0.9f;
                accumulationMotionBlurV.zoom.value = -0.4f;
            }

            audioS.Play();
            gm.musicManager.gameObject.SetActive(false);

            StartCoroutine(End());
        }


    }

    IEnumerator End()
    {
        yield return new WaitForSeconds(2f);

        audioS.Stop();
        // Once the flag is set, CameraAudioController stops reapplying the underwater filter, so
        // this reset holds.
        gm.masterMixer.SetFloat("Lowpass_Master_Cutoff", 22000f);
        gm.masterMixer.SetFloat("Lowpass_Master_Resonance", 1f);

        opt.LoadScene("Ending", 7f);
	}


}
