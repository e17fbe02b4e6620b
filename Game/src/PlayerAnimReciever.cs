/*
 * Relays animation events to the linked PlayerMovement and plays sound effects picked by index
 * through this object's AudioSource.
 */
using UnityEngine;

public class PlayerAnimReciever : MonoBehaviour
{
    public PlayerMovement playerMove;

    public AudioClip[] SFX;
    private AudioSource audioS;

    void Start()
    {
        audioS = gameObject.GetComponent<AudioSource>();
    }

    public void Step()
    {
        playerMove.Step();
    }

    public void PlayClip(int clip)
    {
        // The clip index must be within SFX's bounds.
        audioS.PlayOneShot(SFX[clip]);
    }
}
