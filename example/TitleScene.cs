/*
 * Builds the title scene in code: a main camera, a canvas, and under the canvas the intro
 * controller with its placeholder video, the content-warning screen, the save and controller
 * notices, and the title menu. The intro controller gets references to the warning screen, both
 * notices and the title object, so it holds every later screen. Each part is created and wired
 * before the final loop deactivates them, so only the camera, the canvas and the intro are active
 * when the scene starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Video;

public static partial class Scenes
{
    /// <summary>
    /// The first scene: the intro (video, gamma, content warning, saves and controller notices),
    /// then the title menu.
    /// </summary>
    public static void BuildTitle()
    {
        MainCamera();
        Canvas canvas = Add<Canvas>("Canvas");
        canvas.gameObject.AddComponent<CanvasFindCamera>().canvas = canvas;
        Transform c = canvas.transform;

        IntroController intro = Add<IntroController>("Intro", c);
        // The clip lasts three seconds and does not loop, so the placeholder VideoClip gets length
        // 3 and ends instead of repeating.
        intro.vp = Video("IntroVideo", intro.transform, 3, false);
        intro.audioS = intro.gameObject.AddComponent<AudioSource>();
        intro.sfx = Clips("IntroSfx", 2);

        ContentWarningScreen cw = Add<ContentWarningScreen>("ContentWarning", c);
        cw.question = Text("Question", cw.transform, "Would you like to see the content warnings?", 0, 40).gameObject;
        Text("ShowWarnings", cw.question.transform, "Show", -100, -40);
        Text("SkipWarnings", cw.question.transform, "Skip", 100, -40);
        cw.arrow = Img("WarningArrow", cw.transform, 0, -80).transform;
        // There is one x offset per choice, matching the positions of the Show text (-100) and the
        // Skip text (100).
        cw.arrowPos = new[] { -100f, 100f };
        cw.contentWarnings = Text("Warnings", cw.transform, "Content warnings: flashing lights, dark water, unsettling imagery. Press Submit").gameObject;
        cw.contentWarnings.SetActive(false);
        cw.audioS = cw.gameObject.AddComponent<AudioSource>();
        cw.sfx = Clips("WarningSfx", 2);
        intro.contentWarnings = cw.gameObject;

        intro.gameSavesProgess = Text("SavesNotice", c, "This game saves your progress automatically. Press Submit").gameObject;
        intro.controllerReccomended = Text("ControllerNotice", c, "A controller is recommended. Press Submit").gameObject;

        TitleController title = Add<TitleController>("Title", c);
        title.titleVisuals = Ui("TitleVisuals", title.transform).gameObject;
        title.selectionText = Rows(title.titleVisuals.transform, 0, 0, "", "Start", "Options", "Quit").Select(t => (RectTransform)t.transform).ToArray();
        title.selectionTextOGPos = new Vector3[3];
        title.selectionTextPos = new[] { 20f, 20f, 20f };
        title.arrowPos = new[] { 0f, -40f, -80f };
        title.arrow = Img("TitleArrow", title.titleVisuals.transform, -60).transform;
        title.audioS = title.gameObject.AddComponent<AudioSource>();
        title.sfx = Clips("TitleSfx", 2);
        intro.titleScreen = title.gameObject;

        // These are switched off only after every field is wired. That leaves the camera, the
        // canvas and Intro as the active objects, while the warning screen, both notices and the
        // title start hidden.
        foreach (GameObject g in new[] { cw.gameObject, intro.gameSavesProgess, intro.controllerReccomended, title.gameObject })
        {
            g.SetActive(false);
        }
    }

    static void MainCamera()
    {
        // Camera.main matches on this tag, so without it Camera.main would find no camera in this
        // scene.
        Add<Camera>("MainCamera").gameObject.tag = "MainCamera";
    }

    /// <summary>
    /// A placeholder video of the given seconds, shown on a blank UI image.
    /// </summary>
    static VideoPlayer Video(string name, Transform parent, float seconds, bool looping)
    {
        VideoPlayer vp = Img(name, parent).gameObject.AddComponent<VideoPlayer>();
        vp.clip = new VideoClip { name = name + "Clip", length = seconds };
        vp.isLooping = looping;
        return vp;
    }
}
