// Stand-in for Unity's UI components (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement):
// they hold what they are given; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition;
    }

    public class Slider : Behaviour
    {
        float slider_value;
        float max_value = 1;
        public float minValue;
        /// <summary>What the slider's On Value Changed calls, as set up in the scene.</summary>
        public Action<float> onValueChanged;

        public float maxValue
        {
            get { return max_value; }
            set { max_value = value; this.value = slider_value; }
        }

        public float value
        {
            get { return slider_value; }
            set
            {
                float kept = Math.Clamp(value, minValue, Math.Max(minValue, max_value));
                if (kept == slider_value) return;
                slider_value = kept;
                if (onValueChanged != null) onValueChanged(kept);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene the host registered for this index at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.request_scene(sceneBuildIndex); }
    }
}
