// Plain stand-in of Unity's UI module (UnityEngine.UI), not Unity itself: only the members that src/ and the
// example call. Host.Screen prints what they hold.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;

        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GraphicRaycaster : Behaviour
    {
    }
}
