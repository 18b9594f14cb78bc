// Stand-in for UnityEngine.UI.ScrollRect: the scroll position is a normalized value (0..1 each way); moving it fires onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class ScrollRect : MonoBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        private Vector2 position = new Vector2(0f, 1f);
        private ScrollRectEvent changed = new ScrollRectEvent();

        public RectTransform content;

        public ScrollRectEvent onValueChanged { get { return changed; } set { changed = value; } }

        public Vector2 normalizedPosition
        {
            get { return position; }
            set
            {
                var next = new Vector2(Mathf.Clamp(value.x, 0f, 1f), Mathf.Clamp(value.y, 0f, 1f));
                if (next.x == position.x && next.y == position.y)
                    return;
                position = next;
                changed.Invoke(next);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return position.x; }
            set { normalizedPosition = new Vector2(value, position.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return position.y; }
            set { normalizedPosition = new Vector2(position.x, value); }
        }
    }
}
