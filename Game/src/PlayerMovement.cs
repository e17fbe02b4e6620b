using UnityEngine;

/// <summary>
/// Moves the player on MoveX/MoveY relative to the camera's yaw; Run moves faster. Nothing moves
/// while the player is frozen or a catch sequence runs.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public Transform cam;
    public float walkSpeed = 3;
    public float runSpeed = 6;
    public float turnSpeed = 10;

    public AudioSource audioS;
    public AudioClip[] footsteps;

    GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
    }

    void Update()
    {
        if (gm.freezePlayer || gm.fishSeq != 0)
        {
            return;
        }

        Quaternion yaw = Quaternion.Euler(0, cam.eulerAngles.y, 0);
        Vector3 move = yaw * new Vector3(gm.characterActions.MoveX, 0, gm.characterActions.MoveY);
        move = Vector3.ClampMagnitude(move, 1);

        if (move.magnitude > 0.1f)
        {
            float speed = gm.characterActions.Run.IsPressed ? runSpeed : walkSpeed;
            transform.position += move * speed * Time.deltaTime;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(move), turnSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Called by the walk animation's event through PlayerAnimReciever.
    /// </summary>
    public void Step()
    {
        audioS.PlayOneShot(footsteps[Random.Range(0, footsteps.Length)]);
    }
}
