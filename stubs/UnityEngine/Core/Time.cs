// Part of a plain stand-in for the Unity engine: Time, Application, Screen, Cursor and Debug.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, fixedNow;

        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            now += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            now = fixedNow = 0;
            deltaTime = 0;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>
        /// Unlike Unity, where persistentDataPath can only be read, this stub also lets it be
        /// assigned.
        /// </summary>
        public static string persistentDataPath
        {
            get { return dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "UnityStandIn"); }
            set { dataPath = value; }
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These three modes are fixed, whereas Unity lists the modes the monitor supports.
        /// </summary>
        static readonly Resolution[] modes =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 }
        };

        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        public static Resolution[] resolutions
        {
            get { return (Resolution[])modes.Clone(); }
        }

        /// <summary>
        /// The new size takes effect at once here; Unity applies a resolution change only when the
        /// current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, true);
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        /// <summary>
        /// This writes to standard output exactly like Log; Unity records it as an error entry,
        /// apart from plain messages.
        /// </summary>
        public static void LogError(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Out.WriteLine(exception);
        }

        /// <summary>
        /// This draws nothing here, while Unity draws the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0)
        {
        }
    }
}
