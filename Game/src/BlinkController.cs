/*
 * Makes the character blink at random intervals by swapping the mesh's material. Update starts
 * Blink whenever none is running. Blink waits a random time in minMaxBlinkWait, shows eyesClosed
 * for 0.15 seconds, restores eyesOpen and clears its handle so the next blink can start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkController : MonoBehaviour
{
    public Material eyesOpen;
    public Material eyesClosed;
    public SkinnedMeshRenderer boyMesh;
    public Vector2 minMaxBlinkWait;

    private Coroutine blinkCO;

    // Update is called once per frame
    void Update()
    {
        if (blinkCO == null)
        {
            blinkCO = StartCoroutine(Blink());
        }
    }

    IEnumerator Blink()
    {
        float waitTime = Random.Range(minMaxBlinkWait.x,minMaxBlinkWait.y);
        yield return new WaitForSeconds(waitTime);

        // The swap only starts from the open material, so a mesh showing any other material is
        // left alone.
        if (boyMesh.sharedMaterial == eyesOpen)
        {
            boyMesh.material = eyesClosed;
        }

        yield return new WaitForSeconds(0.15f);

        if (boyMesh.sharedMaterial == eyesClosed)
        {
            boyMesh.material = eyesOpen;
        }

        blinkCO = null;
    }
}
