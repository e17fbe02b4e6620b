/*
 * Activates the FW child at most once per evening, on the first frame at hour 21 or later, and
 * only on a successful random roll. It destroys this whole object once that child is active and
 * either hour 5–6 arrives or the player comes within 25 units.
 */
using UnityEngine;

public class FWController : MonoBehaviour
{
    public int rarity;
    public GameObject FW;
    public bool spawnChecked;
    GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
    }


    void Update()
    {
        if (gm.currentHour >= 21)
        {
            if (!spawnChecked)
            {
                spawnChecked = true;
                // The integer Random.Range excludes its upper bound, so rarity 5 yields 0–4, a
                // 1-in-5 chance.
                if (Random.Range(0, rarity) == 0)
                {
                    FW.SetActive(true);
                }
            }
        }

        if (gm.currentHour > 4 && gm.currentHour < 7)
        {
            spawnChecked = false;
            if (FW.activeSelf)
            {
                Destroy(gameObject);
            }
        }

        if (FW.activeSelf &&  Vector3.Distance(gm.player.transform.position, transform.position) <= 25)
        {
            Destroy(gameObject);
        }
        
    }
}
