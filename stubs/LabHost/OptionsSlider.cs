// Stand-in for the lab app host's OptionsSlider: lays out a row of option buttons (tabs) and slides a marker under the one
// chosen. Nothing is laid out or drawn here, so it has nothing to do; the buttons keep their own click listeners.
using UnityEngine;
using UnityEngine.UI;

public partial class OptionsSlider : MonoBehaviour
{
    public void OnStart(Button[] options)
    {
    }

    public void ResetLayoutGroup()
    {
    }

    public void ResetSlider()
    {
    }
}
