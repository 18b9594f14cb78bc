// Stand-in for the lab app host's LabItemControl: the lab catalogue of the chosen school, loaded from the lab platform.
// A lab's state comes from the packages on this device (LocalLabs, in memory): none, downloaded, or an
// older version (to update); a lab with no package published is in warning. A download fetches the package head from the
// platform, then receives its bytes over frames at DownloadSpeed, raising the lab's length and progress events, and its end
// event once the package is on the device (a file of its length in the device's lab folder, APIO.Files). The older hall's search
// keeps the labs whose name holds the text (SearchedLabs).
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using belnelorLib.Tool;

public partial class LabItemControl
{
    public static LabItemControl instance { get; private set; } = new LabItemControl();

    /// <summary>The catalogue; null until the first load ends.</summary>
    public static LabItemArray LabItemArray;

    /// <summary>The lab the detail page shows.</summary>
    public static string currentLabItemKey;

    /// <summary>The labs the older hall's search shows; null when no search is on.</summary>
    public static List<LabItem> SearchedLabs;

    /// <summary>Host side: the lab packages on this device, scan -> version (a test may put one there as if fetched in an
    /// earlier session, or take one away).</summary>
    public static readonly Dictionary<string, int> LocalLabs = new Dictionary<string, int>();

    /// <summary>Host side: bytes received per second of frame time.</summary>
    public static float DownloadSpeed = DefaultSpeed;

    private const float DefaultSpeed = 2 * 1024 * 1024;

    /// <summary>What the platform lists of each lab, by scan.</summary>
    private static readonly Dictionary<string, Listed> listed = new Dictionary<string, Listed>();

    public Action OnLoadLabItemEnd;

    public readonly List<LabItem> loadingLabItems = new List<LabItem>();

    static LabItemControl()
    {
        Frames.Resetting += () =>
        {
            instance = new LabItemControl();
            LabItemArray = null;
            currentLabItemKey = null;
            SearchedLabs = null;
            LocalLabs.Clear();
            DownloadSpeed = DefaultSpeed;
            listed.Clear();
        };
    }

    private class Listed
    {
        public string scan;
        public string cName;
        public string cjd;
        public string cNote;
        public int labStatus;
        public string type1;
        public string type2;
        public bool recommend;
        public bool exam;
        public int version;
        public long length;
        public string package;
    }

    private class LabList
    {
        public List<Listed> labs;
    }

    private class Package
    {
        public int version;
        public long length;
    }

    /// <summary>Loads the catalogue (and the user's exams), then raises OnLoadLabItemEnd.</summary>
    public void LoadLabItem()
    {
        IEnumeratorTool.StartCoroutine(AppExamControl.ILoadExams());
        IEnumeratorTool.StartCoroutine(ILoadLabItem());
    }

    private IEnumerator ILoadLabItem()
    {
        yield return ILoadCatalogue();
        OnLoadLabItemEnd?.Invoke();
    }

    /// <summary>Loads the catalogue again, then calls onEnd.</summary>
    public IEnumerator IReloadAllLabItem(Action onEnd)
    {
        yield return ILoadCatalogue();
        onEnd?.Invoke();
    }

    /// <summary>A failed load keeps the catalogue it had (an empty one at first). A lab already known stays the same object.</summary>
    private static IEnumerator ILoadCatalogue()
    {
        var request = UnityWebRequest.Get(SchoolUrl(LabPlatform.LabListPath));
        yield return request.SendWebRequest();
        if (!string.IsNullOrEmpty(request.error))
        {
            BDebug.Log("lab catalogue: " + request.error);
            if (LabItemArray == null)
                LabItemArray = new LabItemArray();
            yield break;
        }
        var array = new LabItemArray();
        foreach (var info in JsonMapper.ToObject<LabList>(request.downloadHandler.text).labs)
        {
            var item = GetLabItem(info.scan) ?? new LabItem();
            Take(item, info);
            array.Add(item, info.type1, info.type2, info.recommend, info.exam);
        }
        LabItemArray = array;
    }

    private static void Take(LabItem item, Listed info)
    {
        item.scan = info.scan;
        item.cName = info.cName;
        item.cjd = info.cjd;
        item.cNote = info.cNote;
        item.labStatus = info.labStatus;
        listed[info.scan] = info;
        UpdateState(item);
    }

    /// <summary>The state on this device, unless a download of it runs.</summary>
    private static void UpdateState(LabItem item)
    {
        if (instance.loadingLabItems.Contains(item))
            return;
        Listed info;
        int local;
        if (!listed.TryGetValue(item.scan, out info) || info.version <= 0)
            item._LabItemState = LabItem.LabItemState.warning;
        else if (!LocalLabs.TryGetValue(item.scan, out local))
            item._LabItemState = LabItem.LabItemState.None;
        else
            item._LabItemState = local < info.version ? LabItem.LabItemState.UnUpDate : LabItem.LabItemState.Downloaded;
        bool current = item._LabItemState == LabItem.LabItemState.Downloaded;
        item.NeedUpdateAssetsLength = info == null || current ? 0 : info.length;
    }

    public static LabItem GetLabItem(string scan)
    {
        LabItem item;
        if (LabItemArray == null || scan == null || !LabItemArray.Dic_LabItem.TryGetValue(scan, out item))
            return null;
        return item;
    }

    /// <summary>The thumbnail: art is not in this repo, so a blank texture named after the lab, kept on the lab.</summary>
    public static void LoadLabTexture(LabItem item, Action<Texture> onLoaded)
    {
        if (item.lab_logo == null)
            item.lab_logo = new Texture2D { name = item.scan };
        onLoaded?.Invoke(item.lab_logo);
    }

    /// <summary>Asks the platform for the lab's current listing (status, package), brings its state up to date, then calls onEnd.</summary>
    public static void UpLoadLabState(LabItem item, Action onEnd)
    {
        IEnumeratorTool.StartCoroutine(IUpLoadLabState(item, onEnd));
    }

    private static IEnumerator IUpLoadLabState(LabItem item, Action onEnd)
    {
        var request = UnityWebRequest.Get(SchoolUrl(LabPlatform.LabStatePath) + "?scan=" + UnityWebRequest.EscapeURL(item.scan));
        yield return request.SendWebRequest();
        Listed info = string.IsNullOrEmpty(request.error) ? JsonMapper.ToObject<Listed>(request.downloadHandler.text) : null;
        if (info != null && info.scan == item.scan)
            Take(item, info);
        else
            UpdateState(item);
        onEnd?.Invoke();
    }

    /// <summary>Starts fetching the lab's package; false if it is being fetched already. onError is called if it fails.</summary>
    public bool DownLoadLabItem(LabItem item, Action onError)
    {
        if (loadingLabItems.Contains(item))
            return false;
        var before = item._LabItemState;
        loadingLabItems.Add(item);
        item._LabItemState = LabItem.LabItemState.Downloading;
        IEnumeratorTool.StartCoroutine(IDownLoad(item, before, onError));
        return true;
    }

    private IEnumerator IDownLoad(LabItem item, LabItem.LabItemState before, Action onError)
    {
        Listed info;
        listed.TryGetValue(item.scan, out info);
        string url = info != null && !string.IsNullOrEmpty(info.package) ? info.package
            : SchoolUrl(LabPlatform.LabPackagePath) + "?scan=" + UnityWebRequest.EscapeURL(item.scan);
        var request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        var package = string.IsNullOrEmpty(request.error) ? JsonMapper.ToObject<Package>(request.downloadHandler.text) : null;
        if (package == null || package.version <= 0)
        {
            BDebug.Log("lab download " + item.scan + ": " + (request.error ?? "no package"));
            loadingLabItems.Remove(item);
            item._LabItemState = before;
            onError?.Invoke();
            yield break;
        }
        item.NeedUpdateAssetsLength = package.length;
        float received = 0f;
        while (received < package.length)
        {
            yield return null;
            received = Mathf.Min(package.length, received + DownloadSpeed * Time.deltaTime);
            item.OnDownLoadFileLengthChange?.Invoke(received);
            item.OnDownLoadProgressChange?.Invoke(received / package.length);
        }
        LocalLabs[item.scan] = package.version;
        APIO.Files[PackagePath(item.scan)] = package.length;
        loadingLabItems.Remove(item);
        UpdateState(item);
        item.OnDownLoadEnd?.Invoke();
    }

    /// <summary>Removes the lab's package from this device.</summary>
    public void DeleteLabItemFile(LabItem item)
    {
        LocalLabs.Remove(item.scan);
        APIO.Files.Remove(PackagePath(item.scan));
        UpdateState(item);
    }

    /// <summary>Reads the device again after its lab folder changed: a package whose file is gone is forgotten, and every lab
    /// takes its state from what is left.</summary>
    public void UpdateAllLabItemStateToDefault()
    {
        foreach (var scan in new List<string>(LocalLabs.Keys))
            if (!APIO.Files.ContainsKey(PackagePath(scan)))
                LocalLabs.Remove(scan);
        if (LabItemArray != null)
            foreach (var item in LabItemArray.Dic_LabItem.Values)
                UpdateState(item);
    }

    /// <summary>The older hall's search: keeps the labs whose name holds the text (as written); false if none does.</summary>
    public static bool SearchLabitem(string text)
    {
        SearchedLabs = new List<LabItem>();
        if (LabItemArray != null)
            foreach (var item in LabItemArray.Dic_LabItem.Values)
                if (item.cName != null && item.cName.Contains(text))
                    SearchedLabs.Add(item);
        return SearchedLabs.Count > 0;
    }

    /// <summary>Ends the older hall's search: every lab is shown again.</summary>
    public static void CloseSearchLabitem()
    {
        SearchedLabs = null;
    }

    /// <summary>Where a lab's package is kept on the device.</summary>
    public static string PackagePath(string scan)
    {
        return Config.instance.GetLocalLabItemParentPath(Config.OperatingMode.变式库) + "/" + scan;
    }

    private static string SchoolUrl(string path)
    {
        return SchoolInfoArray.CurrentSchoolInfo.schoolDomain + path;
    }
}
