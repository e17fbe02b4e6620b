/*
 * On enable, grows the object from zero to full scale over half a second; on disable, stops that
 * tween and sets the scale back to zero.
 */
using UnityEngine;
using DG.Tweening;

public class BobberVisuals : MonoBehaviour
{
    void OnEnable()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, 0.5f);
    }

    void OnDisable()
    {
        if (DOTween.IsTweening(transform))
        {
            DOTween.Kill(transform);
        }

        transform.localScale = Vector3.zero;
    }
}
