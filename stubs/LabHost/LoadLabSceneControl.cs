// Stand-in for the lab app host's LoadLabSceneControl: starts a lab by loading its package from this device
// (LabItemControl.LocalLabs) over frames, reporting a label and the progress (0 to 1), then opens the lab's scene (a host
// screen, recorded in HostCalls) and calls the end. With no package on the device Ac_OnUpLoadError is raised.
using System;
using System.Collections;
using UnityEngine;

public static partial class LoadLabSceneControl
{
    public static event Action Ac_OnUpLoadError;

    private const float LoadSeconds = 1f;
    private static Coroutine loading;

    static LoadLabSceneControl()
    {
        Frames.Resetting += () =>
        {
            Ac_OnUpLoadError = null;
            loading = null;
        };
    }

    public static void UploadLab(LabItem item, Action<string, float> onProgress, Action onEnd)
    {
        CancelUpLoad();
        loading = IEnumeratorTool.StartCoroutine(ILoad(item, onProgress, onEnd));
    }

    public static void CancelUpLoad()
    {
        if (loading != null)
            IEnumeratorTool.StopCoroutine(loading);
        loading = null;
    }

    private static IEnumerator ILoad(LabItem item, Action<string, float> onProgress, Action onEnd)
    {
        float progress = 0f;
        while (progress < 1f)
        {
            yield return null;
            if (!LabItemControl.LocalLabs.ContainsKey(item.scan))
            {
                loading = null;
                Ac_OnUpLoadError?.Invoke();
                yield break;
            }
            progress = Mathf.Min(1f, progress + Time.deltaTime / LoadSeconds);
            onProgress?.Invoke("正在加载实验资源...", progress);
        }
        loading = null;
        HostCalls.Record("LoadLabSceneControl.OpenLabScene", item.scan);
        onEnd?.Invoke();
    }
}
