// Stand-in for the lab app host's InputActionTools: raises OnInputEscape with the active scene's name when Escape (Android
// back) is pressed; the example or a test presses it.
using System;
using UnityEngine;

public partial class InputActionTools
{
    public static InputActionTools instance { get; private set; } = new InputActionTools();

    static InputActionTools()
    {
        Frames.Resetting += () => instance = new InputActionTools();
    }

    public event Action<string> OnInputEscape;

    /// <summary>Host side: Escape pressed while the scene of that name is active.</summary>
    public void PressEscape(string sceneName)
    {
        OnInputEscape?.Invoke(sceneName);
    }
}
