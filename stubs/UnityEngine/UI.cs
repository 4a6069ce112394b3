// A plain stand-in for the Unity engine's UI, not the engine itself: the controls' values that the
// game's scripts read and set. Own code; the host shows them.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;

        public class ButtonClickedEvent
        {
        }
    }

    public class Scrollbar : Component
    {
        public float value;
    }

    public class Slider : Component
    {
        public float value;
    }
}
