/*
 * Shows the bobber only while the lure is underwater and deeper than 0.14, and starts or stops the
 * ripple particles so they play exactly while the lure is underwater.
 */
using UnityEngine;

public class LineSurfacePointVisuals : MonoBehaviour
{
    public GameObject bobber;
    public ParticleSystem waterRipples;
    private GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
    }

    void LateUpdate()
    {
        bobber.SetActive(gm.lureUnderwater && gm.currentDepth > .14f);

        if (gm.lureUnderwater && !waterRipples.isPlaying)
        {
            waterRipples.Play();
        }
        else if (!gm.lureUnderwater && waterRipples.isPlaying)
        {
            waterRipples.Stop();
        }
    }
}
