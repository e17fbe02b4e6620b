/*
 * Tints the arrow material with the valid or invalid colour to match the game's aim state, and
 * sizes the upper arrow by its distance from the camera. Scale grows in proportion to distance, so
 * the arrow keeps roughly the same size on screen. When aim is invalid, the upper part is
 * collapsed to zero.
 */
using UnityEngine;

public class PlacementArrowVisuals : MonoBehaviour
{
    public Color valid;
    public Color invalid;
    public Transform arrowUpperPivot;
    public AnimationCurve scaleCurve;
    public float scale;
    private GameManager gm;
    public Material arrowMat;
    void Start()
    {
        gm = GameManager.Instance;
        arrowMat.SetColor("_MainColor", valid);
    }

    void LateUpdate()
    {
        Scale();

        if (gm.validAim)
        {
            arrowMat.SetColor("_MainColor", valid);
        }
        else
        {
            arrowMat.SetColor("_MainColor", invalid);
        }
    }

    void OnEnable()
    {
        gm = GameManager.Instance;
        arrowUpperPivot.localScale = Vector3.zero;

        if (gm.validAim)
        {
            arrowMat.SetColor("_MainColor", valid);
        }
        else
        {
            arrowMat.SetColor("_MainColor", invalid);
        }
    }

    void OnDisable()
    {
        // Leaves the material on the valid colour while the arrow is hidden.
        arrowMat.SetColor("_MainColor", valid);
    }

    void Scale()
    {
        // For example, 10 units away with scale 0.05 gives a uniform local scale of 0.5.
        float distance = Vector3.Distance(Camera.main.transform.position, transform.position);

        if (gm.validAim)
        {
            arrowUpperPivot.localScale = new Vector3(distance, distance, distance) * scale;
        }
        else
        {
            arrowUpperPivot.localScale = Vector3.zero;
        }
    }
}
