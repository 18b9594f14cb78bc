// Stand-in for UnityEngine.Input: the input axes ("Mouse X", "Mouse Y"...) as the host's input last set them; 0 for an axis
// never set.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static Input()
        {
            Frames.Resetting += axes.Clear;
        }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        /// <summary>Host side: the player moved the mouse (or an axis) by this much this frame.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }
}
