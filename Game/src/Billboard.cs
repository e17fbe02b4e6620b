/*
 * Each frame after all Update calls, turns the object so its forward axis points at the main
 * camera, but keeps any axis whose lock flag is set at its current Euler angle.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    public bool lockX;
    public bool lockY;
    public bool lockZ;

    private Vector3 euler;

    private void LateUpdate()
    {

        euler = Quaternion.LookRotation(Camera.main.transform.position - gameObject.transform.position).eulerAngles;

        // A locked axis copies the object's own current angle, so it stays where it was while the
        // other axes follow the camera.
        if (lockX)
        {
            euler.x = gameObject.transform.rotation.eulerAngles.x;
        }
        if (lockY)
        {
            euler.y = gameObject.transform.rotation.eulerAngles.y;
        }
        if (lockZ)
        {
            euler.z = gameObject.transform.rotation.eulerAngles.z;
        }

        gameObject.transform.rotation = Quaternion.Euler(euler);
    }
}
