// Stand-in for UnityEngine.UI.Slider: value is kept within min..max; a new value fires onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        private float min;
        private float max = 1f;
        private float current;
        private SliderEvent changed = new SliderEvent();

        public SliderEvent onValueChanged { get { return changed; } set { changed = value; } }

        public float minValue { get { return min; } set { min = value; Set(current); } }
        public float maxValue { get { return max; } set { max = value; Set(current); } }

        public float value
        {
            get { return current; }
            set { Set(value); }
        }

        /// <summary>
        /// Unity also rounds for wholeNumbers and updates the handle and fill; neither exists in
        /// this stub.
        /// </summary>
        private void Set(float input)
        {
            float next = Mathf.Clamp(input, min, max);
            if (next == current)
                return;
            current = next;
            changed.Invoke(next);
        }
    }
}
