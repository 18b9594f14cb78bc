/*
 * Entry hooks for the hot-fix side: Init does nothing, and the other two only write an editor log
 * line naming the stage reached.
 */
using UnityEngine;

namespace HotFixProject
{
	public class HotFixHandle
	{
        public static void Init()
        {
        }

       
        public static void InitializeILRuntime()
        {
            Debug.LogOnEditor("InitializeILRuntime");
        }

        public static void OnHotFixLoaded()
        {
            Debug.LogOnEditor("OnHotFixLoaded");
        }

    }
}
