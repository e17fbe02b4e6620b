/*
 * Keeps one Options object alive across scene loads and holds the player's volume, graphics,
 * binding and achievement settings. Awake claims the single instance, fills the resolution lists,
 * sets the default bindings and then overlays whatever the options file holds. Update pushes the
 * clamped volumes to the mixer every frame, so a changed field takes effect on the next frame.
 * Scene changes go through LoadScene, which fades a screen image and sets loadingScene meanwhile;
 * SaveOptions writes every setting back, and UnlockAchievement calls it for each new achievement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using DG.Tweening;
using InControl;

/// <summary>
/// Persistent settings, bindings and achievements, kept in their own file so the game's save is
/// never touched. One copy lives across scenes; a copy in a newly loaded scene removes itself.
/// </summary>
public class Options : MonoBehaviour
{
    public MyCharacterActions characterActions;

    public GameObject optionsScreen;
    public GameObject gammaScreen;
    public Image fadeScreen;
    public AudioMixer masterMixer;

    [Header("Audio")]
    [Range(0, 1)] public float masterVolume = 1;
    [Range(0, 1)] public float musicVolume = 1;
    [Range(0, 1)] public float ambienceVolume = 1;
    [Range(0, 1)] public float sfxVolume = 1;

    [Header("Graphics")]
    public float gamma = 1;
    public bool fullScreen = true;
    public List<Resolution> resolutions = new List<Resolution>();
    public List<string> resolutionsString = new List<string>();
    /// <summary>
    /// Index into resolutions; Awake starts it at the last entry Screen.resolutions lists.
    /// </summary>
    public int currentResolution;

    public List<string> achievements = new List<string>();

    public string currentScene;
    /// <summary>
    /// True from the start of the fade-out to the end of the fade-in that follows the scene load.
    /// </summary>
    public bool loadingScene;

    const string optionsFile = "Options.es3";

    static Options instance = null;
    public static Options Instance
    {
        get
        {
            // Read before any Options exists, the getter makes a new object; AddComponent runs
            // Awake at once, which registers that component as the instance.
            if (instance == null)
            {
                GameObject go = new GameObject();
                go.name = "Options";
                instance = go.AddComponent<Options>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        // A later copy destroys its whole GameObject and returns before any setup, so the first
        // instance's loaded settings are kept.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        foreach (Resolution r in Screen.resolutions)
        {
            resolutions.Add(r);
            resolutionsString.Add(r.width + " x " + r.height);
        }
        currentResolution = resolutions.Count - 1;

        // Bindings must exist before LoadOptions, which replaces the bindings of each action named
        // in the saved data and leaves the rest at these defaults.
        characterActions = new MyCharacterActions();
        DefaultBindings();

        if (ES3.FileExists(optionsFile))
        {
            LoadOptions();
        }
    }

    void Update()
    {
        currentScene = SceneManager.GetActiveScene().name;

        // Clamping here pulls values set from code back into 0..1 before they are converted.
        masterVolume = Mathf.Clamp01(masterVolume);
        musicVolume = Mathf.Clamp01(musicVolume);
        ambienceVolume = Mathf.Clamp01(ambienceVolume);
        sfxVolume = Mathf.Clamp01(sfxVolume);

        masterMixer.SetFloat("MasterVolume", ToDecibels(masterVolume));
        masterMixer.SetFloat("MusicVolume", ToDecibels(musicVolume));
        masterMixer.SetFloat("AmbienceVolume", ToDecibels(ambienceVolume));
        masterMixer.SetFloat("SFXVolume", ToDecibels(sfxVolume));
    }

    float ToDecibels(float volume)
    {
        // Maps linear volume to decibels: 1 gives 0 dB, 0.5 about −6 dB, and 0 is raised to 0.0001
        // so the result bottoms out at −80 dB instead of Log10(0).
        return Mathf.Log10(Mathf.Max(volume, 0.0001f)) * 20;
    }

    /// <summary>
    /// AddDefaultBinding skips a binding the action already has; UseRod and Submit both take the
    /// left mouse button.
    /// </summary>
    void DefaultBindings()
    {
        characterActions.XLeft.AddDefaultBinding(Key.A);
        characterActions.XLeft.AddDefaultBinding(Key.LeftArrow);
        characterActions.XLeft.AddDefaultBinding(InputControlType.LeftStickLeft);
        characterActions.XRight.AddDefaultBinding(Key.D);
        characterActions.XRight.AddDefaultBinding(Key.RightArrow);
        characterActions.XRight.AddDefaultBinding(InputControlType.LeftStickRight);
        characterActions.YUp.AddDefaultBinding(Key.W);
        characterActions.YUp.AddDefaultBinding(Key.UpArrow);
        characterActions.YUp.AddDefaultBinding(InputControlType.LeftStickUp);
        characterActions.YDown.AddDefaultBinding(Key.S);
        characterActions.YDown.AddDefaultBinding(Key.DownArrow);
        characterActions.YDown.AddDefaultBinding(InputControlType.LeftStickDown);

        characterActions.XLeft2.AddDefaultBinding(InputControlType.RightStickLeft);
        characterActions.XRight2.AddDefaultBinding(InputControlType.RightStickRight);
        characterActions.YUp2.AddDefaultBinding(InputControlType.RightStickUp);
        characterActions.YDown2.AddDefaultBinding(InputControlType.RightStickDown);

        characterActions.MouseLeft.AddDefaultBinding(Mouse.NegativeX);
        characterActions.MouseRight.AddDefaultBinding(Mouse.PositiveX);
        characterActions.MouseUp.AddDefaultBinding(Mouse.PositiveY);
        characterActions.MouseDown.AddDefaultBinding(Mouse.NegativeY);

        characterActions.UseRod.AddDefaultBinding(Mouse.LeftButton);
        characterActions.UseRod.AddDefaultBinding(InputControlType.RightTrigger);
        characterActions.Run.AddDefaultBinding(Key.LeftShift);
        characterActions.Run.AddDefaultBinding(InputControlType.LeftStickButton);
        characterActions.OpenInventory.AddDefaultBinding(Key.Tab);
        characterActions.OpenInventory.AddDefaultBinding(InputControlType.Action4);
        characterActions.Submit.AddDefaultBinding(Key.Return);
        characterActions.Submit.AddDefaultBinding(Key.Space);
        characterActions.Submit.AddDefaultBinding(Mouse.LeftButton);
        characterActions.Submit.AddDefaultBinding(InputControlType.Action1);
        characterActions.Cancel.AddDefaultBinding(Key.Backspace);
        characterActions.Cancel.AddDefaultBinding(Mouse.RightButton);
        characterActions.Cancel.AddDefaultBinding(InputControlType.Action2);
        characterActions.Pause.AddDefaultBinding(Key.Escape);
        characterActions.Pause.AddDefaultBinding(InputControlType.Start);
    }

    /// <summary>
    /// Fades to black over half the time, loads the scene, then fades back in.
    /// </summary>
    public void LoadScene(string sceneName, float seconds)
    {
        StartCoroutine(LoadSceneSeq(sceneName, seconds));
    }

    IEnumerator LoadSceneSeq(string sceneName, float seconds)
    {
        loadingScene = true;
        // The time is split in two: 2 seconds give a 1 s fade to opaque, the load, one frame for
        // the new scene to start, then a 1 s fade back.
        fadeScreen.DOFade(1, seconds / 2);
        yield return new WaitForSeconds(seconds / 2);

        SceneManager.LoadScene(sceneName);
        yield return null;

        fadeScreen.DOFade(0, seconds / 2);
        yield return new WaitForSeconds(seconds / 2);
        loadingScene = false;
    }

    public void UnlockAchievement(string id)
    {
        // An id already unlocked returns without saving; each new id is written to the options
        // file at once.
        if (achievements.Contains(id))
        {
            return;
        }
        achievements.Add(id);
        Debug.Log("Achievement unlocked: " + id);
        SaveOptions();
    }

    public void SaveOptions()
    {
        ES3.Save("masterVolume", masterVolume, optionsFile);
        ES3.Save("musicVolume", musicVolume, optionsFile);
        ES3.Save("ambienceVolume", ambienceVolume, optionsFile);
        ES3.Save("sfxVolume", sfxVolume, optionsFile);
        ES3.Save("gamma", gamma, optionsFile);
        ES3.Save("fullScreen", fullScreen, optionsFile);
        ES3.Save("currentResolution", currentResolution, optionsFile);
        // Bindings are stored as the tab-and-line text that PlayerActionSet.Save builds.
        ES3.Save("bindings", characterActions.Save(), optionsFile);
        ES3.Save("achievements", achievements, optionsFile);
    }

    void LoadOptions()
    {
        // Reads back the same keys SaveOptions writes; the loaded achievement list replaces the
        // current one.
        masterVolume = ES3.Load<float>("masterVolume", optionsFile);
        musicVolume = ES3.Load<float>("musicVolume", optionsFile);
        ambienceVolume = ES3.Load<float>("ambienceVolume", optionsFile);
        sfxVolume = ES3.Load<float>("sfxVolume", optionsFile);
        gamma = ES3.Load<float>("gamma", optionsFile);
        fullScreen = ES3.Load<bool>("fullScreen", optionsFile);
        currentResolution = ES3.Load<int>("currentResolution", optionsFile);
        characterActions.Load(ES3.Load<string>("bindings", optionsFile));
        achievements = ES3.Load<List<string>>("achievements", optionsFile);
    }
}
