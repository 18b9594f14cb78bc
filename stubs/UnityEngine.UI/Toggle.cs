// Stand-in for UnityEngine.UI.Toggle / ToggleGroup: setting isOn to a new value fires onValueChanged; turning one toggle of a
// group on turns the group's others off (each firing its own event). An enabled toggle belongs to its group.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool on;
        private ToggleGroup toggleGroup;
        private ToggleEvent changed = new ToggleEvent();

        public ToggleEvent onValueChanged { get { return changed; } set { changed = value; } }

        public bool isOn
        {
            get { return on; }
            set
            {
                // Turning a toggle off always succeeds here; Unity keeps a group's last toggle on
                // unless allowSwitchOff is set.
                if (on == value)
                    return;
                on = value;
                if (value && toggleGroup != null)
                    toggleGroup.TurnOthersOff(this);
                changed.Invoke(value);
            }
        }

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                OnDisable();
                toggleGroup = value;
                // The toggle joins the group even when inactive; Unity joins a group only while
                // the toggle is active.
                OnEnable();
                if (value != null && on)
                    value.TurnOthersOff(this);
            }
        }

        private void OnEnable()
        {
            if (toggleGroup != null && !toggleGroup.toggles.Contains(this))
                toggleGroup.toggles.Add(this);
        }

        private void OnDisable()
        {
            if (toggleGroup != null)
                toggleGroup.toggles.Remove(this);
        }
    }

    public partial class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t.isOn).ToList();
        }

        internal void TurnOthersOff(Toggle keep)
        {
            foreach (var t in toggles.ToArray())
                if (t != keep)
                    t.isOn = false;
        }
    }
}
