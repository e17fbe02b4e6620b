/*
 * Each frame samples the gradients at the game's normalized time of day and applies them to the
 * skybox material, the ambient light, the sun colour and the volume's fog colour.
 */
using UnityEngine;
using UnityEngine.Rendering;
using HauntedPSX.RenderPipelines.PSX.Runtime;

public class Skybox : MonoBehaviour
{
    public Material skyBoxMat;
    public Gradient skyBoxColor;
    public Gradient skyColor;
    public Gradient fogColor;
    public Light sunLight;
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

        skyBoxMat.SetColor("_MainColor", skyBoxColor.Evaluate(nT));
        RenderSettings.ambientLight = skyColor.Evaluate(nT);
        sunLight.color = skyColor.Evaluate(nT);

        // The fog override is looked up every frame; if none is found, the last one found stays in
        // use.
        if (v.profile.TryGet(out FogVolume fog))
        {
            fogV = fog;
        }

        if(fogV != null)
        {
            fogV.color.value = fogColor.Evaluate(nT);
        }
    }
}
