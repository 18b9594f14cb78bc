// Stand-in for TMPro.TMP_InputField: text and events as InputField's (TextInput); characterLimit bounds typing, not
// assigned text.
using UnityEngine.UI;

namespace TMPro
{
    public partial class TMP_InputField : TextInput
    {
        public int characterLimit;
    }
}
