// Stand-in for UnityEngine.UI.Graphic / MaskableGraphic / Image / Text: UI visuals hold what is set on them (nothing is drawn).
namespace UnityEngine.UI
{
    public abstract partial class Graphic : MonoBehaviour
    {
        private Color tint = Color.white;

        /// <summary>
        /// The colour is only stored; Unity also marks the graphic's vertices dirty for a redraw.
        /// </summary>
        public virtual Color color { get { return tint; } set { tint = value; } }

        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public abstract partial class MaskableGraphic : Graphic
    {
    }

    public partial class Image : MaskableGraphic
    {
        private Sprite shown;
        private float fill = 1f;

        public Sprite sprite { get { return shown; } set { shown = value; } }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
    }

    public partial class Text : MaskableGraphic
    {
        private string shown = "";
        private int size = 14;

        public virtual string text { get { return shown; } set { shown = value; } }
        public int fontSize { get { return size; } set { size = value; } }
    }
}
