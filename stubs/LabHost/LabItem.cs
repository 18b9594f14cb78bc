// Stand-in for the lab app host's LabItem: one lab of the catalogue (LabItemControl): what the platform lists of it, its
// thumbnail, its state on this device and the events of its download.
using System;
using UnityEngine;

public partial class LabItem
{
    public enum LabItemState
    {
        None,
        Downloading,
        Downloaded,
        UnUpDate,
        Loading,
        loaded,
        Uploading,
        Uploaded,
        warning,
        绘声绘影,
    }

    public string scan;
    public string cName;
    public string cjd;
    public string cNote;
    public int labStatus;
    public Texture lab_logo;
    public LabItemState _LabItemState;

    /// <summary>Bytes still to fetch to have the lab's current package (0 when it is on this device).</summary>
    public float NeedUpdateAssetsLength;

    public Action OnDownLoadEnd;
    public Action<float> OnDownLoadProgressChange;
    public Action<float> OnDownLoadFileLengthChange;
}
