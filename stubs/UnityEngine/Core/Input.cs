// Part of a plain stand-in for the Unity engine: Input fed by the host, and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> previous = new HashSet<KeyCode>();
        static Vector2 mouseDelta;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKey(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key) && !previous.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !down.Contains(key) && previous.Contains(key);
        }

        public static float GetAxisRaw(string axisName)
        {
            // Only "Mouse X" and "Mouse Y" give a value in this stub, and every other name returns
            // 0, whereas Unity throws for an axis that is not set up.
            return axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0;
        }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
            {
                down.Add(key);
            }
            else
            {
                down.Remove(key);
            }
        }

        public static void SetMousePosition(Vector3 position)
        {
            mousePosition = position;
        }

        public static void SetMouseDelta(Vector2 delta)
        {
            mouseDelta = delta;
        }

        internal static void RollOver()
        {
            previous.Clear();
            previous.UnionWith(down);
            mouseDelta = Vector2.zero;
        }

        internal static void Reset()
        {
            down.Clear();
            previous.Clear();
            mouseDelta = Vector2.zero;
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        LeftShift = 304,
        Mouse0 = 323, Mouse1
    }
}
