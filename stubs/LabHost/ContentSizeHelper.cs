// Stand-in for the lab app host's ContentSizeHelper: fits a node to its content after a change. Nothing is laid out or
// drawn here, so the node keeps the size it has.
using UnityEngine;

public static partial class ContentSizeHelper
{
    public static void UpdateContentSize(this RectTransform rectTransform)
    {
    }
}
