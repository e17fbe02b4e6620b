// Stand-in for the HauntedPSX render pipeline's volume overrides: plain parameters, nothing is rendered.
using UnityEngine;
using UnityEngine.Rendering;

namespace HauntedPSX.RenderPipelines.PSX.Runtime
{
    public class FogVolume : VolumeComponent
    {
        public ColorParameter color = new ColorParameter(Color.white);
    }

    public class AccumulationMotionBlurVolume : VolumeComponent
    {
        public FloatParameter weight = new FloatParameter(0f);
        public FloatParameter zoom = new FloatParameter(0f);
    }
}
