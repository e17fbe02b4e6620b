/*
 * Each frame activates the rod objects whose name matches the game's current rod and deactivates
 * the others; entries that share a name all show.
 */
using UnityEngine;

public class VisualRods : MonoBehaviour
{
    public VisualRod[] visualRods;
    private GameManager gm;

    [System.Serializable]
    public class VisualRod
    {
        public GameObject rodObj;
        public string rodName;
    }


    void Start()
    {
        gm = GameManager.Instance;
    }

    void Update()
    {
        foreach (VisualRod vR in visualRods)
        {
            vR.rodObj.SetActive(gm.currentRod == vR.rodName);
        }
    }
}
