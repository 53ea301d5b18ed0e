// Stand-in for Unity's UI and event-system packages (UnityEngine.UI, UnityEngine.EventSystems): the
// members that the game's scripts call, as plain state with nothing drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Button : Behaviour
    {
        public SpriteState spriteState;
    }

    public class Slider : Behaviour
    {
        private float sliderValue;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

        // A changed value calls the listeners, as in Unity.
        public float value
        {
            get { return sliderValue; }
            set
            {
                if (value == sliderValue)
                    return;
                sliderValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
