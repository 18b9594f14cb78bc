// Stand-in for UnityEngine.UI.RawImage: a UI visual that holds the texture set on it (nothing is drawn).
namespace UnityEngine.UI
{
    public partial class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
