/*
 * Wraps UnityEngine.Debug so hot-fix log lines carry the "HF：" prefix, and LogOnEditor drops any
 * message when the platform is not a Unity editor.
 */
using UnityEngine;

namespace HotFixProject
{
    class Debug
    {
        static public void Log(object info)
        {
            UnityEngine.Debug.Log("HF：" + info.ToString());
        }
        static public void LogOnEditor(object info)
        {
            // Only the editors log; players stay silent.
            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor||
                Application.platform == RuntimePlatform.LinuxEditor)
            {
                UnityEngine.Debug.Log("HF：" + info.ToString());
            }
        }
    }
}
