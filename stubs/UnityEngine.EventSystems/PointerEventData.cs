// Stand-in for UnityEngine.EventSystems.PointerEventData: a pointer (drag) event as the host's event system raises it.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData
    {
    }
}
