// Stand-in for UnityEngine.RectOffset: a layout padding (the side the DLL sets).
namespace UnityEngine
{
    public partial class RectOffset
    {
        public int left { get; set; }
    }
}
