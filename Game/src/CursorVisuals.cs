/*
 * Places a world-space cursor each frame. With a mouse it sits cursorDistance in front of the
 * camera at the mouse's screen point. With a controller it moves by the move axes times
 * cursorSpeed and frame time. Either way its local x and y are then clamped to plus or minus
 * cursorClamps. When the game locks the cursor, it is recentred and hidden.
 */
using UnityEngine;
using InControl;

public class CursorVisuals : MonoBehaviour
{
    public GameObject cursor;
    public float cursorDistance;
    public float cursorSpeed;
    public Vector2 cursorClamps;
    public MeshRenderer cursorMesh;
    public Material[] cursorMaterials;
    private GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
    }

    void Update()
    {
        if (!gm.lockCursor)
        {
            if (!gm.isUsingController)
            {
                Vector3 mousePosition = Input.mousePosition + new Vector3(0, 0, cursorDistance);
                cursor.transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
            }
            else
            {
                Vector3 newLocalPos = new Vector3(gm.characterActions.MoveX * cursorSpeed * Time.deltaTime, gm.characterActions.MoveY * cursorSpeed * Time.deltaTime, 0);
                cursor.transform.localPosition += newLocalPos;
            }

            float x = Mathf.Clamp(cursor.transform.localPosition.x, -cursorClamps.x, cursorClamps.x);
            float y = Mathf.Clamp(cursor.transform.localPosition.y, -cursorClamps.y, cursorClamps.y);
            cursor.transform.localPosition = new Vector3(x, y, cursor.transform.localPosition.z);
            cursor.SetActive(true);
        }
        else
        {
            cursor.transform.localPosition = new Vector3(0, 0, cursorDistance);
            cursor.SetActive(false);
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update, so a lock set by another script later in the frame still
    /// hides the cursor this frame.
    /// </summary>
    void LateUpdate()
    {
        if (gm.lockCursor)
        {
            cursor.transform.localPosition = new Vector3(0, 0, cursorDistance);
            cursor.SetActive(false);
        }
    }

    /// <summary>
    /// cursorMat indexes cursorMaterials and must be within its bounds.
    /// </summary>
    public void SetCursor(int cursorMat)
    {
        cursorMesh.material = cursorMaterials[cursorMat];
    }
}
