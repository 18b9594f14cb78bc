// Stand-in for UnityEngine.UI.Selectable.Select: selecting makes the object the event system's selected one.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Selectable
    {
        public virtual void Select()
        {
            if (EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }
}
