// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's event system (current while enabled) and the selected
// object; Selectable.Select selects through it.
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public partial class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        static EventSystem()
        {
            Frames.Resetting += () => current = null;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }

        private void OnEnable()
        {
            current = this;
        }

        private void OnDisable()
        {
            if (current == this)
                current = null;
        }
    }
}
