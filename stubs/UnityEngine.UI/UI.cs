// Stand-in for the Unity engine's UI (not the engine itself): images and texts hold their values;
// nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1f;
    }

    public class Text : Component
    {
        public string text = "";
    }
}
