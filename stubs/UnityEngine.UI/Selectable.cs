// Stand-in for UnityEngine.UI.Selectable / Button: `Button.onClick.Invoke()` is a click.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Selectable : MonoBehaviour
    {
        private bool canInteract = true;

        /// <summary>
        /// The flag is only stored; Unity also updates the transition visuals when it changes.
        /// </summary>
        public bool interactable { get { return canInteract; } set { canInteract = value; } }
    }

    public partial class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        private ButtonClickedEvent clicked = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return clicked; } set { clicked = value; } }
    }
}
