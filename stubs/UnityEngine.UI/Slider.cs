// Stand-in for UnityEngine.UI.Slider: value is kept within min..max (whole when wholeNumbers); a new value fires onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        private float min;
        private float max = 1f;
        private bool whole;
        private float current;
        private SliderEvent changed = new SliderEvent();

        public SliderEvent onValueChanged { get { return changed; } set { changed = value; } }

        public float minValue { get { return min; } set { min = value; Set(current); } }
        public float maxValue { get { return max; } set { max = value; Set(current); } }
        public bool wholeNumbers { get { return whole; } set { whole = value; Set(current); } }

        public float value
        {
            get { return current; }
            set { Set(value); }
        }

        private void Set(float input)
        {
            float next = Mathf.Clamp(input, min, max);
            if (whole)
                next = (float)System.Math.Round(next);
            if (next == current)
                return;
            current = next;
            changed.Invoke(next);
        }
    }
}
