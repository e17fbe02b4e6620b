using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyOnLoad : MonoBehaviour
{
    static bool thisExists;

    /// <summary>
    /// thisExists is shared, so a copy made when the scene loads again destroys itself.
    /// </summary>
    private void Awake()
    {
        if (!thisExists)
        {
            DontDestroyOnLoad(transform.gameObject);
            thisExists = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }

}
