// Stand-in for the lab platform's web API: a request is handed to the handler registered for its URL
// path, which makes the answer from the request (query and form fields). No socket is opened: only URLs on this machine
// are served (base URLs such as Config.severip and school domains are settings pointing here); with no handler for the
// path the request ends with an HTTP error.
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public static partial class LabPlatform
{
    /// <summary>A request as the platform receives it.</summary>
    public class Request
    {
        public string method;
        public string url;
        public string path;
        public readonly Dictionary<string, string> query = new Dictionary<string, string>();
        public readonly Dictionary<string, string> form = new Dictionary<string, string>();
    }

    /// <summary>What the client gets: the body, or the error that ended the request.</summary>
    public struct Response
    {
        public string text;
        public string error;
    }

    private static readonly Dictionary<string, Func<Request, string>> handlers = new Dictionary<string, Func<Request, string>>();

    /// <summary>Every request received, oldest first.</summary>
    public static readonly List<Request> Received = new List<Request>();

    static LabPlatform()
    {
        Frames.Resetting += () =>
        {
            handlers.Clear();
            Received.Clear();
            SavedRecords.Clear();
        };
    }

    /// <summary>Registers (or replaces) the handler of a path; it returns the body (JSON) of the answer.</summary>
    public static void Handle(string path, Func<Request, string> handler)
    {
        handlers[path] = handler;
    }

    internal static Response Receive(string method, string url, List<KeyValuePair<string, string>> form)
    {
        Uri uri;
        if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsLoopback)
            return new Response { error = "Cannot resolve destination host" };
        var request = new Request { method = method, url = url, path = uri.AbsolutePath };
        foreach (var pair in uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            request.query[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
        if (form != null)
            foreach (var field in form)
                request.form[field.Key] = field.Value;
        Received.Add(request);
        Func<Request, string> handler;
        if (!handlers.TryGetValue(request.path, out handler))
            return new Response { error = "HTTP/1.1 404 Not Found" };
        return new Response { text = handler(request) };
    }
}
