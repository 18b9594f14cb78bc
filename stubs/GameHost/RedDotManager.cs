// Stand-in for the game's QuaviNor.UI.RedDotManager: a tree of red-dot nodes named by dot-separated paths. A node's own
// count comes from its count handler, read when the node is added and each time its notification fires; a node's count
// is its own plus its children's. Clicks are recorded. Frames.Reset empties the tree.
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace QuaviNor.UI
{
    public static partial class RedDotManager
    {
        private class Node
        {
            public readonly List<Node> children = new List<Node>();
            public Func<int> counter;
            public int own;
            public IDisposable subscription;
        }

        private static readonly Dictionary<string, Node> nodes = new Dictionary<string, Node>();

        static RedDotManager()
        {
            Frames.Resetting += () =>
            {
                foreach (var node in nodes.Values)
                    if (node.subscription != null)
                        node.subscription.Dispose();
                nodes.Clear();
            };
        }

        public static void AddNodeByPath(string path, Func<int> getCount = null, Func<IObservable<Unit>> getNotification = null)
        {
            var node = NodeAt(path);
            node.counter = getCount;
            Recount(node);
            var notification = getNotification == null ? null : getNotification();
            if (notification != null)
                node.subscription = notification.Subscribe(_ => Recount(node));
        }

        public static void MarkNodeClicked(string path, bool clearChildren = false, bool notify = false)
        {
            HostCalls.Record("RedDotManager.MarkNodeClicked", path, clearChildren, notify);
        }

        /// <summary>Host side: the count the dot at that path shows (0 for a path no node has).</summary>
        public static int GetCount(string path)
        {
            Node node;
            return nodes.TryGetValue(path, out node) ? Total(node) : 0;
        }

        private static int Total(Node node)
        {
            int sum = node.own;
            foreach (var child in node.children)
                sum += Total(child);
            return sum;
        }

        private static void Recount(Node node)
        {
            node.own = node.counter == null ? 0 : node.counter();
        }

        private static Node NodeAt(string path)
        {
            Node node;
            if (nodes.TryGetValue(path, out node))
                return node;
            nodes[path] = node = new Node();
            int dot = path.LastIndexOf('.');
            if (dot > 0)
                NodeAt(path.Substring(0, dot)).children.Add(node);
            return node;
        }
    }
}
