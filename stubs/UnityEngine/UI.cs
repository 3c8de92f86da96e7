// Stand-in of Unity's UI and event system, not Unity itself: only what the scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
        public HorizontalWrapMode horizontalOverflow;
    }

    public class Image : Component
    {
        public Sprite overrideSprite;
    }

    /// <summary>Its value stays within minValue..maxValue, as in Unity.</summary>
    public class Slider : Component
    {
        float current;
        public float minValue, maxValue = 1;

        public float value
        {
            get => current;
            set => current = System.Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject;
    }
}

namespace UnityEngine.SceneManagement { }
