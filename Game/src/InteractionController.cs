/*
 * Tracks colliders with an Interactable inside this object's trigger. While the player is not
 * frozen, it marks the nearest one as nearPlayer and calls its Interact on Submit.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractionController : MonoBehaviour
{
    /// <summary>
    /// Filled by OnTriggerEnter and reduced by OnTriggerExit; a repeat entry adds a second copy,
    /// and each exit removes one.
    /// </summary>
    [SerializeField] List<GameObject> closeInteractables = new List<GameObject>();
    GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        if (!gm.freezePlayer)
        {
            if (closeInteractables.Count > 0)
            {
                GameObject closestObj = GetClosestInteractale();
                Interactable closestInteract = closestObj.GetComponent<Interactable>();
                // Only the nearest is flagged here; others keep their flag until they leave the
                // trigger.
                closestInteract.nearPlayer = true;
                if (gm.characterActions.Submit.WasPressed)
                {
                    closestInteract.Interact();
                }
            }
        }
    }

    /// <summary>
    /// A linear scan where the strict comparison keeps the first of several equally distant
    /// objects. It returns null only for an empty list, which Update rules out.
    /// </summary>
    GameObject GetClosestInteractale()
    {
        float closestDistance = Mathf.Infinity;
        GameObject closestObj = null;
        foreach(GameObject go in closeInteractables)
        {
            float tempDist = Vector3.Distance(transform.position, go.transform.position);
            if (tempDist < closestDistance)
            {
                closestDistance = tempDist;
                closestObj = go;
            }
        }

        return closestObj;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Interactable>() != null)
        {
            closeInteractables.Add(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Interactable>() != null)
        {
            closeInteractables.Remove(other.gameObject);
            other.GetComponent<Interactable>().nearPlayer = false;
        }
    }
}
