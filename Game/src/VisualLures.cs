/*
 * Each frame activates the lure objects whose name matches the game's current lure and deactivates
 * the others; entries that share a name all show.
 */
using UnityEngine;

public class VisualLures : MonoBehaviour
{
    public VisualLure[] visualLures;
    private GameManager gm;

    [System.Serializable]
    public class VisualLure
    {
        public GameObject lureObj;
        public string lureName;
    }


    void Start()
    {
        gm = GameManager.Instance;
    }

    void Update()
    {
        foreach (VisualLure vL in visualLures)
        {
            vL.lureObj.SetActive(gm.currentLure == vL.lureName);
        }
    }
}
