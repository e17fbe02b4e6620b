/*
 * Plays this particle system while the player stands in its trigger, but only from the enable hour
 * onward. With enableTime 6 and disableTime 20, canPlay turns on during hour 6 to 7 and stays on
 * until the 20 to 21 window turns it off and stops the particles. Leaving the trigger also stops
 * them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvironmentParticle : MonoBehaviour
{
    ParticleSystem ps;
    public int enableTime;
    public int disableTime;

    [SerializeField]
    bool canPlay;

    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
        ps = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        if(gm.currentHour >= enableTime && gm.currentHour < enableTime + 1)
        {
            canPlay = true;
        }

        if(gm.currentHour >= disableTime && gm.currentHour < disableTime + 1)
        {
            canPlay = false;
            ps.Stop();
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player") && !ps.isPlaying && canPlay)
        {
            ps.Play();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ps.Stop();
        }
    }
}
