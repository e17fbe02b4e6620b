/*
 * Lights the camp fire while the merchant is active at night, meaning hour 18 or later or before
 * 5, and puts it out otherwise. Update checks this every frame. Lighting grows the fire and raises
 * the audio volume over two seconds. Snuffing reverses both and hides the fire only after the
 * two-second fade.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class CampVisuals : MonoBehaviour
{
    public bool fireActive;
    public AudioSource audioS;
    public GameObject campFire;
    public GameObject merchant;
    public ParticleSystem campSmoke;
    private Transform fireTrans;
    private Vector3 originalFireScale;
    private GameManager gm;

    void Start()
    {
        gm = GameManager.Instance;
        fireTrans = campFire.transform;
        // Stored so that each lighting grows the fire back to the scale it had in the scene.
        originalFireScale = fireTrans.localScale;
    }

    void Update()
    {
        if(merchant.activeSelf && !fireActive)
        {
            if(gm.currentHour >= 18 || gm.currentHour < 5)
            {
                LightFire();
            }
        }

        if (fireActive)
        {
            if (!merchant.activeSelf || (gm.currentHour >= 5 && gm.currentHour < 18))
            {

                // SnuffFire clears fireActive before its first yield, so this branch starts only
                // one coroutine per snuff.
                StartCoroutine(SnuffFire());
            }
        }
    }

    private void LightFire()
    {
        fireActive = true;
        campFire.SetActive(true);
        fireTrans.localScale = Vector3.zero;
        fireTrans.DOScale(originalFireScale, 2f);

        DOTween.To(() => audioS.volume, (x) => audioS.volume = x, 1f, 2f);

        campSmoke.Play();
    }

    private IEnumerator SnuffFire()
    {
        fireActive = false;
        fireTrans.DOScale(Vector3.zero, 2f);
        DOTween.To(() => audioS.volume, (x) => audioS.volume = x, 0f, 2f);

        yield return new WaitForSeconds(2f);

        campFire.SetActive(false);
        campSmoke.Stop();
    }
}
