// Stand-in for TMPro.TMP_Text / TextMeshProUGUI: UI text that holds what is set on it (nothing is drawn).
using UnityEngine.UI;

namespace TMPro
{
    public abstract partial class TMP_Text : MaskableGraphic
    {
        private string shown = "";

        public virtual string text { get { return shown; } set { shown = value; } }
    }

    public partial class TextMeshProUGUI : TMP_Text
    {
    }
}
