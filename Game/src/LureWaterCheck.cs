/*
 * Attached to the cast lure, publishes its position, rotation and hook point to GameManager every
 * frame and tracks contact with triggers on layer 4, Unity's built-in Water layer. Entering the
 * water plays a splash and pins the line's surface point where the lure went in, staying sets
 * gm.lureUnderwater, and leaving clears it.
 */
using UnityEngine;

public class LureWaterCheck : MonoBehaviour
{
    Rigidbody rb;

    public Transform lineSurfacePoint;
    public Transform hookPoint;

    public Transform visualLures;
    GameManager gm;
    AudioSource audioS;

    public GameObject bubbles;

    public AudioSource reelAudio;
    public AudioClip[] SFX;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
        audioS = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        gm.currentLurePos = transform.position;
        gm.currentLureRot = transform.rotation;

        gm.currentHookPos = hookPoint.position;

        // Bubbles show only underwater and deeper than 0.2.
        bubbles.SetActive(gm.lureUnderwater && gm.currentDepth > 0.2f );
    }

    private void LateUpdate()
    {

        if (gm.fishSeq == 3)
        {
            // Reel sound follows rod input during fishSeq 3; an input of 0.5 gives volume 0.3 and
            // pitch 0.5.
            reelAudio.volume = 0.6f * gm.characterActions.UseRod.Value;
            reelAudio.pitch = gm.characterActions.UseRod.Value;
        } else
        {
            reelAudio.volume = 0;
        }

        if (gm.fishSeq < 2)
        {
            // Below fishSeq 2 the visual lure is pulled back slightly along local z; from 2 on it
            // sits at the origin.
            visualLures.localPosition = new Vector3(0, 0, -0.09f);
        } else
        {
            visualLures.localPosition = Vector3.zero;
        }    
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 4)
        {
            audioS.PlayOneShot(SFX[0]);
            gm.lureEntrancePoint = transform.position;
            lineSurfacePoint.position = gm.lureEntrancePoint;
        }
    }

    /// <summary>
    /// Using Stay rather than Enter reasserts the flag on every physics step while touching the
    /// water.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == 4)
        {
            gm.lureUnderwater = true;

        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 4)
        {
            
            gm.lureUnderwater = false;
        }
    }
}
