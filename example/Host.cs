/*
 * Drives scenes, frames and input from text commands. Start hooks sceneLoaded so every loaded
 * scene gets the options objects and then its own objects, attaches a gamepad device for pad
 * commands, and runs one frame. Each command in Do sets keyboard, mouse or pad input and then
 * advances whole frames of FrameTime through Engine.Frame, so the game reads that input on the
 * frames that follow. Show and FindActive read back the active objects to check what a command
 * did.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using InControl;

/// <summary>
/// Does Unity's part: builds each scene's objects when it loads, runs the frame loop at 60 frames
/// a second of game time and turns typed commands into input.
/// </summary>
public static class Host
{
    public const float FrameTime = 1 / 60f;
    public static InputDevice Pad;

    /// <summary>
    /// Registers the builders, attaches the stand-in gamepad and loads the first scene.
    /// </summary>
    public static void Start(string firstScene = "Title")
    {
        // Registered before the first LoadScene so that scene is built too; BuildOptions runs for
        // every scene, and only the three listed names get scene objects.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Scenes.BuildOptions();
            switch (scene.name)
            {
                case "Title":
                    Scenes.BuildTitle();
                    break;
                case "LakeOphelia":
                    Scenes.BuildLake();
                    break;
                case "Ending":
                    Scenes.BuildEnding();
                    break;
            }
        };
        Pad = new InputDevice();
        InputManager.AttachDevice(Pad);
        SceneManager.LoadScene(firstScene);
        Engine.Frame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        // Steps whole frames until the elapsed game time reaches seconds: Wait(0.11) runs 7
        // frames, Wait(0) none; a quit request stops it early.
        for (float t = 0; t < seconds && !Engine.QuitRequested; t += FrameTime)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// Runs one typed command; an unknown command or argument throws ArgumentException.
    /// </summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so repeated spaces are allowed and a blank line does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
        {
            return;
        }
        switch (w[0])
        {
            case "press":
            case "hold":
                KeyCode key = ParseKey(w, 1);
                // press holds the key for one frame; hold takes seconds as its second argument,
                // e.g. hold w 0.5.
                float seconds = w[0] == "press" ? FrameTime : Number(w, 2);
                Input.SetKey(key, true);
                Wait(seconds);
                Input.SetKey(key, false);
                // The extra frame after release lets the game see the key go up before the next
                // command.
                Engine.Frame(FrameTime);
                break;
            case "mouse":
                Input.SetMousePosition(new Vector3(Number(w, 1), Number(w, 2), 0));
                Engine.Frame(FrameTime);
                break;
            case "point":
                // Projects the named object's world position to screen coordinates and drops the
                // depth, so the pointer lands over that object.
                Input.SetMousePosition(Vector3.Scale(Camera.main.WorldToScreenPoint(FindActive(Arg(w, 1)).transform.position), new Vector3(1, 1, 0)));
                Engine.Frame(FrameTime);
                break;
            case "look":
                Input.SetMouseDelta(new Vector2(Number(w, 1), Number(w, 2)));
                Engine.Frame(FrameTime);
                break;
            case "pad":
                InputControlType control;
                // Control names are parsed case-sensitively, unlike keys, e.g. pad LeftStickX -1.
                if (!Enum.TryParse(Arg(w, 1), out control))
                {
                    throw new ArgumentException("no such control: " + w[1]);
                }
                Pad.SetControl(control, Number(w, 2));
                Engine.Frame(FrameTime);
                break;
            case "wait":
                Wait(Number(w, 1));
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                throw new ArgumentException("unknown command: " + w[0] + " (press, hold, mouse, point, look, pad, wait, show)");
        }
    }

    /// <summary>
    /// Each active UI object's name and text, then each active world object that has a renderer.
    /// </summary>
    public static string Show()
    {
        var lines = new List<string> { "[" + SceneManager.GetActiveScene().name + "]" };
        foreach (TMP_Text t in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
        {
            if (t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text))
            {
                // Text is cut to maxVisibleCharacters, so text still being revealed shows only its
                // visible part.
                lines.Add(t.gameObject.name + ": " + t.text.Substring(0, Math.Min(t.text.Length, t.maxVisibleCharacters)) + Tint(t.color));
            }
        }
        foreach (UnityEngine.UI.Image i in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Image>())
        {
            // Fully transparent images, and images on an object that also carries a TMP_Text, are
            // left out.
            if (i.gameObject.activeInHierarchy && i.color.a > 0 && i.GetComponent<TMP_Text>() == null)
            {
                lines.Add(i.gameObject.name + (i.sprite != null ? " (" + i.sprite.name + ")" : "") + Tint(i.color));
            }
        }
        foreach (Renderer r in UnityEngine.Object.FindObjectsOfType<Renderer>())
        {
            if (r.gameObject.activeInHierarchy && r.enabled)
            {
                lines.Add("world " + r.gameObject.name + " at " + r.transform.position);
            }
        }
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    /// <summary>
    /// Menus mark the selected row by its colour, so any colour but white is named.
    /// </summary>
    static string Tint(Color c)
    {
        if (c.r == 1 && c.g == 1 && c.b == 1)
        {
            return "";
        }
        // Values print with at most two decimals in invariant culture: red 0.5, green 0.25, blue 0
        // gives [0.5 0.25 0].
        return c.r == 1 && c.g > 0.9f && c.b < 0.1f ? " [yellow]" : string.Format(CultureInfo.InvariantCulture, " [{0:0.##} {1:0.##} {2:0.##}]", c.r, c.g, c.b);
    }

    /// <summary>
    /// The active object of that name, for commands and tests.
    /// </summary>
    public static GameObject FindActive(string name)
    {
        // With several active objects of the same name, the first one FindObjectsOfType returns is
        // used.
        GameObject found = UnityEngine.Object.FindObjectsOfType<Transform>()
            .Select(t => t.gameObject)
            .FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        if (found == null)
        {
            throw new ArgumentException("no active object named " + name);
        }
        return found;
    }

    static string Arg(string[] w, int i)
    {
        if (i >= w.Length)
        {
            // The command word is index 0, so "missing argument 1 of press" means no key was
            // given.
            throw new ArgumentException("missing argument " + i + " of " + w[0]);
        }
        return w[i];
    }

    static float Number(string[] w, int i)
    {
        float f;
        // Invariant culture makes 0.5 parse the same under every system locale.
        if (!float.TryParse(Arg(w, i), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
        {
            throw new ArgumentException("not a number: " + w[i]);
        }
        return f;
    }

    static KeyCode ParseKey(string[] w, int i)
    {
        KeyCode k;
        // Case-insensitive, so press space and press Space both give KeyCode.Space.
        if (!Enum.TryParse(Arg(w, i), true, out k))
        {
            throw new ArgumentException("no such key: " + w[i]);
        }
        return k;
    }
}
