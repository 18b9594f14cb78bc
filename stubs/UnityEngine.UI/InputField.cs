// Stand-in for UnityEngine.UI.InputField: setting text to a new value fires onValueChanged; onEndEdit is what the host
// fires when typing ends. TMP_InputField shares this text and its events (TextInput).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class InputField : TextInput
    {
        public enum ContentType
        {
            Standard,
            Password,
        }

        public ContentType contentType;
    }

    /// <summary>The text and events an input field holds (InputField and TMP_InputField alike).</summary>
    public abstract class TextInput : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        private string value = "";
        private OnChangeEvent changed = new OnChangeEvent();
        private SubmitEvent endEdit = new SubmitEvent();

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
