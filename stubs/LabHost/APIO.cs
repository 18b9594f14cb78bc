// Stand-in for the lab app host's APIO (belnelorLib.Tool): file helpers over the device's storage. Nothing is written to disk:
// the device's files are an in-memory store, path -> size in bytes, filled as lab packages land (LabItemControl).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace belnelorLib.Tool
{
    public static partial class APIO
    {
        /// <summary>Host side: the files on the device, path -> bytes.</summary>
        public static readonly Dictionary<string, long> Files = new Dictionary<string, long>();

        static APIO()
        {
            Frames.Resetting += Files.Clear;
        }

        /// <summary>The size in MB (two decimals) of a file, or of the files in a folder (and in its subfolders when recursive).</summary>
        public static float GetFileSize(string path, bool recursive)
        {
            long bytes = Files.Where(f => f.Key == path || InFolder(f.Key, path, recursive)).Sum(f => f.Value);
            return (float)System.Math.Round(bytes / 1048576.0, 2);
        }

        /// <summary>Deletes the files in a folder (and in its subfolders when recursive).</summary>
        public static void DeleteDirectory(string path, bool recursive)
        {
            foreach (var file in Files.Keys.Where(f => InFolder(f, path, recursive)).ToList())
                Files.Remove(file);
        }

        private static bool InFolder(string file, string folder, bool recursive)
        {
            string prefix = folder.TrimEnd('/') + "/";
            return file.StartsWith(prefix) && (recursive || file.IndexOf('/', prefix.Length) < 0);
        }
    }
}
