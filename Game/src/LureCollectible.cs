/*
 * Pickup for one lure. When an object tagged Lure or Player touches it, the name is added to
 * gm.acquiredLures, a particle is spawned, the game is saved and the pickup is hidden.
 */
using UnityEngine;

public class LureCollectible : MonoBehaviour
{
    public string lureName;
    GameManager gm;

    public GameObject particle;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Hides the pickup on any frame when its lure is already in the acquired list, even if it
        // was never touched here.
        if (gm.acquiredLures.Contains(lureName))
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Lure"))
        {
            gm.acquiredLures.Add(lureName);
            Instantiate(particle, transform.position, transform.rotation);
            gm.SaveGame();

            gameObject.SetActive(false);
        } else if (other.CompareTag("Player"))
        {
            gm.acquiredLures.Add(lureName);
            Instantiate(particle, transform.position, transform.rotation);
            gm.SaveGame();

            gameObject.SetActive(false);
        }
    }
}
