/*
 * While horizontal move input is beyond ±0.4, raises or lowers Options.gamma by 0.2 per second,
 * and hides this screen when Submit or Cancel is pressed.
 */
using UnityEngine;
using InControl;
using UnityEngine.Audio;

public class GammaScreen : MonoBehaviour
{
    Options opt;
    void Start()
    {
        opt = Options.Instance;
    }

    void Update()
    {
        if (opt.characterActions.MoveX > 0.4f)
        {
            opt.gamma += 0.2f * Time.deltaTime;
        }
        else if (opt.characterActions.MoveX < -0.4f)
        {
            opt.gamma -= 0.2f * Time.deltaTime;
        }

        if (opt.characterActions.Submit.WasPressed || opt.characterActions.Cancel.WasPressed)
        {
            gameObject.SetActive(false);
        }
    }
}
