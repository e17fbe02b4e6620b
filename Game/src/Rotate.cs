/*
 * Each physics step, turns the object by rotateSpeed degrees per second about each axis.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Vector3 rotateSpeed;

    void FixedUpdate()
    {
        transform.Rotate(rotateSpeed * Time.fixedDeltaTime);
    }
}
