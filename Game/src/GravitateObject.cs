/*
 * Pulls a target transform toward the lure while a "Lure" collider is inside this object's
 * trigger, and back to its rest point otherwise. When this object has a parent, the rest point
 * follows that parent at the offset measured in Start.
 */
using UnityEngine;



public class GravitateObject : MonoBehaviour
{
    public float gravitateSpeed;
    public Transform objectToGravitate;
    Vector3 originalPosition;

    Transform parent;
    Vector3 originalOffset;


    Transform lureTrans;
    bool lureIsNear;
    // Start is called before the first frame update
    void Start()
    {
        originalPosition = objectToGravitate.position;
        if (transform.parent!=null)
        {
            parent = transform.parent;
            originalOffset = objectToGravitate.position - parent.position;
        }
    }

    void FixedUpdate()
    {

        if (transform.parent != null)
        {
            originalPosition = parent.position + originalOffset;
        }

        if (lureIsNear)
        {
            // Lerping by a fixed fraction each step gives an easing approach; gravitateSpeed 5
            // with a 0.02 s step closes 10% of the remaining gap per step.
            objectToGravitate.position = Vector3.Lerp(objectToGravitate.position, lureTrans.position, gravitateSpeed * Time.fixedDeltaTime);
        }
        else
        {
            objectToGravitate.position = Vector3.Lerp(objectToGravitate.position, originalPosition, gravitateSpeed * Time.fixedDeltaTime);

        }
    }
    void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Lure"))
        {
            // Remembers the most recent lure seen in the trigger.
            lureTrans = other.transform;
            lureIsNear = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Lure"))
        {
            lureIsNear = false;
        }
    }
}
