// Stand-in for FancyScrollView's Scroller (the game's build of it): onScrollToBottom is what the host fires when the list is
// scrolled to its end; and Example08's Alignment for jumps.
using UnityEngine;
using UnityEngine.Events;

namespace FancyScrollView
{
    public partial class Scroller : MonoBehaviour
    {
        private readonly UnityEvent scrolledToBottom = new UnityEvent();

        public UnityEvent onScrollToBottom { get { return scrolledToBottom; } }
    }
}

namespace FancyScrollView.Example08
{
    public enum Alignment
    {
        Middle,
    }
}
