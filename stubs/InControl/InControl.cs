// Small replacement for the InControl input library (not the library itself): one pad, whose
// values the host sets.
using UnityEngine;

namespace InControl
{
    public static class InputManager
    {
        public static InputDevice ActiveDevice { get; } = new InputDevice();
    }

    public class InputDevice
    {
        public InputControl LeftStickX { get; } = new InputControl();
        public InputControl LeftStickY { get; } = new InputControl();
        public InputControl RightStickX { get; } = new InputControl();
        public InputControl RightStickY { get; } = new InputControl();
        public InputControl LeftTrigger { get; } = new InputControl();
        public InputControl RightTrigger { get; } = new InputControl();
        public InputControl Action1 { get; } = new InputControl();
        public InputControl Action2 { get; } = new InputControl();
        public InputControl Action3 { get; } = new InputControl();
    }

    /// <summary>Converts to its value, and to bool: pressed while the value is past 0.5.</summary>
    public class InputControl
    {
        private float value;
        private int releasedFrame = -1;

        public bool IsPressed => value > 0.5f;

        /// <summary>True only in the first frame after the control stopped being pressed.</summary>
        public bool WasReleased => !IsPressed && releasedFrame == Time.frameCount;

        /// <summary>The setter is the host's.</summary>
        public float Value
        {
            get => value;
            set
            {
                if (IsPressed && value <= 0.5f) releasedFrame = Time.frameCount + 1;
                this.value = value;
            }
        }

        public static implicit operator float(InputControl control) => control.value;

        public static implicit operator bool(InputControl control) => control.IsPressed;
    }

    public class BindingSource
    {
    }

    public class BindingListenOptions
    {
    }
}
