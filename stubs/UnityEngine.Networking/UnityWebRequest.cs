// Stand-in for UnityEngine.Networking.UnityWebRequest: no socket is opened; SendWebRequest hands the URL (and form) to the
// lab platform stand-in and the request is done at the start of the next frame, with the platform's
// answer or its error. A coroutine waits for the AsyncOperation SendWebRequest gives.
using System.Collections.Generic;
using System.Net;

namespace UnityEngine.Networking
{
    public partial class UnityWebRequest
    {
        private static List<UnityWebRequest> sending = new List<UnityWebRequest>();

        private readonly WWWForm form;
        private UnityWebRequestAsyncOperation operation;
        private LabPlatform.Response response;

        static UnityWebRequest()
        {
            Frames.Clock += delta =>
            {
                var due = sending;
                sending = new List<UnityWebRequest>();
                foreach (var request in due)
                    request.Finish();
            };
            Frames.Resetting += () => sending.Clear();
        }

        private UnityWebRequest(string url, string method, WWWForm form)
        {
            this.url = url;
            this.method = method;
            this.form = form;
            downloadHandler = new DownloadHandler();
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET", null);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, "POST", formData);
        }

        /// <summary>Escapes a string for a URL as a form does (a space is "+").</summary>
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            operation = new UnityWebRequestAsyncOperation();
            response = LabPlatform.Receive(method, url, form == null ? null : form.fields);
            sending.Add(this);
            return operation;
        }

        private void Finish()
        {
            error = response.error;
            downloadHandler.text = response.text ?? "";
            isDone = true;
            operation.Done();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal void Done()
        {
            isDone = true;
        }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }
}
