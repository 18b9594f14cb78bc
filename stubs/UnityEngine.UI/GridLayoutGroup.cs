// Stand-in for UnityEngine.UI.GridLayoutGroup: a grid layout's padding (nothing is laid out here).
namespace UnityEngine.UI
{
    public partial class GridLayoutGroup : MonoBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }
}
