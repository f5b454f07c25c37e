// Stand-in for the Unity engine (not the engine itself): the built-in components that the scripts
// use, holding their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Records the parameters that the scripts set, so a run can read them.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;

        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class CanvasGroup : Component
    {
        private float alphaValue = 1f;

        /// <summary>Kept within 0..1.</summary>
        public float alpha
        {
            get => alphaValue;
            set => alphaValue = Mathf.Clamp01(value);
        }
    }

    /// <summary>Editor-only drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}
