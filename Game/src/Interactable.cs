using UnityEngine;

/// <summary>
/// Base for usable objects; subclasses override Interact, and those that override Start must call
/// the base to get gm.
/// </summary>
public class Interactable : MonoBehaviour
{
    public bool nearPlayer;
    protected GameManager gm;
    // Start is called before the first frame update
    public virtual void Start()
    {
        gm = GameManager.Instance;
    }

    public virtual void Interact()
    {
        Debug.Log("Null Interaction");
    }
}
