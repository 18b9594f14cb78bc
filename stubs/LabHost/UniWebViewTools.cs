// Stand-in for the lab app host's UniWebViewTools: a web page opened in the host's web view, a host screen recorded in
// HostCalls.
public static partial class UniWebViewTools
{
    public static void OpenWebView(string url)
    {
        HostCalls.Record("UniWebViewTools.OpenWebView", url);
    }
}
