// Stand-in for UnityEngine.UI (Text, Image, Button, Slider) and UnityEngine.EventSystems. They hold
// the state the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Transform rectTransform { get { return transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public int fillOrigin;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1f, value;
        public float normalizedValue
        {
            get { return maxValue == minValue ? 0f : (value - minValue) / (maxValue - minValue); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    // ButtonConfig360 names this namespace but uses nothing from it.
    internal static class Placeholder { }
}
