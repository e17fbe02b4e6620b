/*
 * Each frame checks three achievement conditions from shared state: caughtFish reaching one less
 * than the fishData count, heldFish containing "Proto Fish", and no Fish in the scene having an
 * active first child.
 */
using UnityEngine;

public class FishAchievementCheck : MonoBehaviour
{
    public int fishCount;
    GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
    }
    void LateUpdate()
    {
        if (gm.caughtFish.Count >= gm.fishData.Count - 1)
        {
            Options.Instance.UnlockAchievement("NEW_ACHIEVEMENT_1_4");
        }

        if (gm.heldFish.Contains( "Proto Fish") )
        {
            Options.Instance.UnlockAchievement("NEW_ACHIEVEMENT_1_3");
        }


        fishCount = 0;
        Fish[] fishObjects = GameObject.FindObjectsOfType<Fish>();
        foreach(Fish f in fishObjects)
        {
            if (f.transform.GetChild(0).gameObject.activeSelf)
            {
                fishCount++;
            }
        }

        if (fishCount == 0)
        {
            Options.Instance.UnlockAchievement("NEW_ACHIEVEMENT_1_2");
        }

    }
}
