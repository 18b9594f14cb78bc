// Stand-in for the lab app host's EventSystemsHotFix: hands the drags the event system delivers to its object on to the DLL.
// OnDrag and OnEndDrag are the event system's part: the example or a test calls them (with Input's mouse axes set).
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class EventSystemsHotFix : MonoBehaviour
{
    public event Action<PointerEventData> OnDragHotFix;
    public event Action<PointerEventData> OnEndDragHotFix;

    public void OnDrag(PointerEventData eventData)
    {
        OnDragHotFix?.Invoke(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        OnEndDragHotFix?.Invoke(eventData);
    }
}
