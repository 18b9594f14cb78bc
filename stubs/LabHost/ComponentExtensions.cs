// Stand-in for the lab app host's component extension rectTransform(): the RectTransform of a UI component's object.
using UnityEngine;

public static partial class ComponentExtensions
{
    public static RectTransform rectTransform(this Component component)
    {
        return component.GetComponent<RectTransform>();
    }
}
