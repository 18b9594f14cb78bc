// Stand-in for the lab app host's LabItemParentNode (belneLor): the category nodes of the older hall's lab list, each a header
// with its labs below. Nothing is drawn here: the stand-in keeps whether the nodes are shown and whether their labs are unfolded.
using UnityEngine;

namespace belneLor
{
    public partial class LabItemParentNode
    {
        public static bool TypesShown { get; private set; } = true;
        public static bool NodesOpen { get; private set; }

        static LabItemParentNode()
        {
            Frames.Resetting += () =>
            {
                TypesShown = true;
                NodesOpen = false;
            };
        }

        public static void OpenAllLabType()
        {
            TypesShown = true;
        }

        public static void DownAllLabType()
        {
            TypesShown = false;
        }

        public static void OpenAllLabTypeNode()
        {
            NodesOpen = true;
        }

        public static void DownAllLabTypeNode()
        {
            NodesOpen = false;
        }
    }
}
