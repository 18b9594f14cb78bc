// Stand-in for TMPro.TMP_InputField: setting text to a new value fires onValueChanged (characterLimit bounds typing, not
// assigned text); onEndEdit is what the host fires when typing ends.
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public partial class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        private string value = "";
        private OnChangeEvent changed = new OnChangeEvent();
        private SubmitEvent endEdit = new SubmitEvent();

        public int characterLimit;

        public OnChangeEvent onValueChanged { get { return changed; } set { changed = value; } }
        public SubmitEvent onEndEdit { get { return endEdit; } set { endEdit = value; } }

        public string text
        {
            get { return value; }
            set
            {
                string next = value ?? "";
                if (this.value == next)
                    return;
                this.value = next;
                changed.Invoke(next);
            }
        }
    }
}
