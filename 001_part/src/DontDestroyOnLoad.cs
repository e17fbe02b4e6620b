using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyOnLoad : MonoBehaviour
{
    bool thisExists;

    /// <summary>
    /// thisExists is per instance and starts false, so this check always passes on Awake.
    /// </summary>
    private void Awake()
    {
        if (!thisExists)
        {
            DontDestroyOnLoad(transform.gameObject);
            thisExists = true;
        }
    }

}
