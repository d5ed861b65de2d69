// Stand-ins for UnityEngine.UI (Unity is on no registry): nothing is drawn; each keeps what it
// would show, and a Button calls its listeners when the host clicks it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class ScrollRect : Behaviour
    {
        float _position;

        /// <summary>
        /// The horizontal scroll, from 0 at the left to 1 at the right.
        /// </summary>
        public float horizontalNormalizedPosition
        {
            get { return _position; }
            set { _position = Mathf.Clamp(value, 0, 1); }
        }
    }
}
