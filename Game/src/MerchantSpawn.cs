using UnityEngine;

/// <summary>
/// Activates the merchant only while the spawn point is not rendered by any camera, so the player
/// never sees it appear.
/// </summary>
public class MerchantSpawn : MonoBehaviour
{
    public GameObject merchant;
    public MeshRenderer spawnRenderer;
    GameManager gm;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        if(spawnRenderer.isVisible == false && gm.merchantArrived == true)
        {
            merchant.SetActive(true);
        }
    }
}
