using UnityEngine;

/// <summary>
/// Reassigns the main camera every frame so the canvas keeps working after the camera changes.
/// </summary>
public class CanvasFindCamera : MonoBehaviour
{
    public Canvas canvas;
    // Update is called once per frame
    void Update()
    {
        canvas.worldCamera = Camera.main;
    }
}
