// Stand-in for UnityEngine.UI.InputField.ForceLabelUpdate: nothing is drawn, so a label update has nothing to redraw.
namespace UnityEngine.UI
{
    public partial class InputField
    {
        public void ForceLabelUpdate()
        {
        }
    }
}
