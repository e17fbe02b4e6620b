/*
 * Each frame copies the main camera's position when followCam is set, or else objFollow's
 * position; rotation is never touched.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
    public Transform objFollow;
    public bool followCam;

    void Start()
    {
        
    }


    void Update()
    {
        if (followCam)
        {
            transform.position = Camera.main.transform.position;
        }
        else
            transform.position = objFollow.position;
    }
}
