// Stand-in for the Unity engine (not the engine itself): frame time and the keyboard and mouse
// input that the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32
    }

    public static class Input
    {
        private static Dictionary<string, float> axes = new Dictionary<string, float>();
        private static HashSet<string> held = new HashSet<string>();
        private static Dictionary<string, int> changedFrame = new Dictionary<string, int>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        /// <summary>True only in the first frame after the button was pressed.</summary>
        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && Changed(buttonName);

        /// <summary>True only in the first frame after the button was released.</summary>
        public static bool GetButtonUp(string buttonName) => !GetButton(buttonName) && Changed(buttonName);

        public static bool GetKey(KeyCode key) => GetButton("key " + key);

        private static bool Changed(string name) => changedFrame.TryGetValue(name, out int frame) && frame == Time.frameCount;

        /// <summary>The host's: sets an axis until changed.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>The host's: holds (true) or releases (false) a button.</summary>
        public static void SetButton(string buttonName, bool down)
        {
            if (down ? held.Add(buttonName) : held.Remove(buttonName)) changedFrame[buttonName] = Time.frameCount + 1;
        }

        /// <summary>The host's: holds (true) or releases (false) a key.</summary>
        public static void SetKey(KeyCode key, bool down) => SetButton("key " + key, down);
    }

    public static class Time
    {
        /// <summary>Fixed: 1/64 s, so game times add up exactly.</summary>
        public static float deltaTime => 1f / 64f;

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            time = frameCount * deltaTime;
        }

        /// <summary>The host's: runs the game for that many seconds, one frame at a time, at least one frame.</summary>
        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / deltaTime)); i > 0; i--) Engine.Frame();
        }
    }
}
