// Stand-in for UnityEngine.UI.Dropdown: a list of options and the chosen index; choosing another index fires onValueChanged.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        private int chosen;
        private List<OptionData> list = new List<OptionData>();
        private DropdownEvent changed = new DropdownEvent();

        public DropdownEvent onValueChanged { get { return changed; } set { changed = value; } }

        public List<OptionData> options { get { return list; } set { list = value; } }

        public int value
        {
            get { return chosen; }
            set
            {
                int next = list.Count == 0 ? 0 : Mathf.Clamp(value, 0, list.Count - 1);
                if (next == chosen)
                    return;
                chosen = next;
                changed.Invoke(next);
            }
        }

        /// <summary>
        /// This only appends; Unity's AddOptions and value setter also refresh the caption shown.
        /// </summary>
        public void AddOptions(List<OptionData> options)
        {
            list.AddRange(options);
        }
    }
}
