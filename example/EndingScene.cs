using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The ending: the first video loops until Submit, the second plays once, then the credits.
    /// </summary>
    public static void BuildEnding()
    {
        MainCamera();
        Transform c = Add<Canvas>("Canvas").transform;
        EndingVidController end = Add<EndingVidController>("Ending", c);
        end.vid1 = Video("EndingVideo1", c, 5, true).gameObject;
        end.vid2 = Video("EndingVideo2", c, 3, false).gameObject;
        end.vid2.SetActive(false);
        end.creditTxt = Text("Credits", c);
        end.creditLength = 2;
        end.credits = new[] { "Thank you for playing", "Made with a lot of patience", "And some fish" };
    }
}
