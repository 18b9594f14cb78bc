/*
 * Logs messages to the Unity console wrapped in a yellow rich-text color tag.
 */
using UnityEngine;

namespace HotFixProject.UI
{
    public class PRIBEVANDebug
    {
        public static void Log(string message)
        {
            Debug.Log(string.Format("<color=yellow>{0}</color>", message));
        }
    }
}
