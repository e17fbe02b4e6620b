/*
 * Each frame tints the cave shaft material and every cave light with gradients sampled at the
 * game's normalized time of day.
 */
using UnityEngine;
using UnityEngine.Rendering;
using HauntedPSX.RenderPipelines.PSX.Runtime;

public class TimeBasedChangeEnv : MonoBehaviour
{
    public Material caveShaftMAT;
    public Gradient caveShaftColor;
    public Light[] caveLights;
    public Gradient caveLightColor;
    public Volume v;
    private FogVolume fogV;
    private GameManager gm;
    void Start()
    {
        gm = GameManager.Instance;
    }

    void Update()
    {
        float nT = gm.normalizedTime;

        caveShaftMAT.SetColor("_MainColor", caveShaftColor.Evaluate(nT));

        // Every light gets the same colour, evaluated once per light.
        foreach (Light light in caveLights)
        {
            light.color = caveLightColor.Evaluate(nT);
        }
    }
}
