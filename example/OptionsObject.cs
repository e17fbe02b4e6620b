using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using TMPro;

public static partial class Scenes
{
    /// <summary>
    /// The Options object every scene has: the options screen with its four menus, the gamma screen
    /// and the black fade. Only the first copy stays; a later scene's copy removes itself in Awake.
    /// </summary>
    public static void BuildOptions()
    {
        // The mixer is one asset shared by every scene (and by the lake's GameManager).
        Options kept = Object.FindObjectOfType<Options>();
        Options opt = Add<Options>("Options");
        opt.masterMixer = kept != null ? kept.masterMixer : new AudioMixer();

        OptionsScreen s = Add<OptionsScreen>("OptionsScreen", opt.transform);
        s.selectedColor = Color.yellow;
        s.unselectedColor = Color.white;
        // Rows below the menu title: controls has the action name, Submit's four default
        // bindings (the most of any action) and "Add Binding".
        s.menuMaxSelections = new[] { 4, 4, 6, 2 };
        s.menuNames = new[] { "Audio", "Graphics", "Controls", "Misc" };
        s.settingAlterSpeed = 0.25f;
        s.screenVisuals = Ui("OptionsVisuals", s.transform).gameObject;
        Transform v = s.screenVisuals.transform;
        s.menuText = Text("MenuTitle", v, "", 0, 120);
        s.menus = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            s.menus[i] = Ui(s.menuNames[i] + "Menu", v).gameObject;
            s.menus[i].SetActive(i == 0);
        }

        Transform audio = s.menus[0].transform;
        s.audioTexts = Rows(audio, -100, 80, "", "Master Volume", "Music Volume", "Ambience Volume", "SFX Volume");
        s.audioValueTexts = Rows(audio, 100, 80, "AudioValue", "", "", "", "");

        Transform graphics = s.menus[1].transform;
        s.graphicsTexts = Rows(graphics, -100, 80, "", "Resolution", "Fullscreen", "Gamma", "Apply");
        s.resolutionText = Text("ResolutionValue", graphics, "", 100, 80);
        s.fullscreenSprite = Img("FullscreenTick", graphics, 100, 40);
        s.tickSprites = new[] { Asset<Sprite>("Ticked"), Asset<Sprite>("Unticked") };

        Transform controls = s.menus[2].transform;
        s.controlsText = Rows(controls, 0, 80, "ControlsRow", "", "", "", "", "", "");
        s.bindImages = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            s.bindImages[i] = Img("BindIcon" + (i + 1), controls, 100, 40 - 40 * i);
        }
        s.bindSprites = new[] { Asset<Sprite>("NoBinding"), Asset<Sprite>("RemoveBinding") };

        Transform misc = s.menus[3].transform;
        s.exitGameSprite = Img("ExitGame", misc, 0, 80);
        s.exitGameSprite.sprite = Asset<Sprite>("Exit");
        s.deleteSaveText = Text("DeleteSave", misc, "Delete Save", 0, 40);

        s.areYouSure = Ui("AreYouSure", v).gameObject;
        s.areYouSureTexts = new[]
        {
            Text("AreYouSureQuestion", s.areYouSure.transform, "Are you sure?", 0, 40),
            Text("Yes", s.areYouSure.transform, "Yes", -60),
            Text("No", s.areYouSure.transform, "No", 60)
        };
        s.areYouSure.SetActive(false);

        s.audioS = s.gameObject.AddComponent<AudioSource>();
        s.SFX = Clips("OptionsSfx", 2);
        s.gameObject.SetActive(false);

        GammaScreen gamma = Add<GammaScreen>("GammaScreen", opt.transform);
        Text("GammaText", gamma.transform, "Adjust the brightness with left and right, then press Submit");
        opt.gammaScreen = gamma.gameObject;
        opt.gammaScreen.SetActive(false);
        opt.optionsScreen = s.gameObject;

        opt.fadeScreen = Img("Fade", opt.transform);
        opt.fadeScreen.color = new Color(0, 0, 0, 0);
    }

    /// <summary>
    /// A column of texts from y down, 40 apart, named after their text, or PREFIX1.. when they start empty.
    /// </summary>
    static TextMeshProUGUI[] Rows(Transform parent, float x, float y, string prefix, params string[] texts)
    {
        var rows = new TextMeshProUGUI[texts.Length];
        for (int i = 0; i < texts.Length; i++)
        {
            string name = texts[i] == "" ? prefix + (i + 1) : texts[i].Replace(" ", "");
            rows[i] = Text(name, parent, texts[i], x, y - 40 * i);
        }
        return rows;
    }
}
