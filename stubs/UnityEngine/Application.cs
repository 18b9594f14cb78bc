// Stand-in for UnityEngine.Application: platform and version are settings the host sets; log lines reach logMessageReceived;
// OpenURL and Quit leave the DLL, so they are recorded in HostCalls.
namespace UnityEngine
{
    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>The platform the host says it runs on; a test or the example sets it.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>The app version the host ships; a test or the example sets it.</summary>
        public static string version = "1.0.0";

        public static void OpenURL(string url)
        {
            HostCalls.Record("Application.OpenURL", url);
        }

        public static void Quit()
        {
            HostCalls.Record("Application.Quit");
        }

        internal static void Log(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            System.Console.WriteLine("[" + type + "] " + text);
            logMessageReceived?.Invoke(text, "", type);
        }
    }
}
