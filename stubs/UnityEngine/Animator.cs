// Stand-in for UnityEngine.Animator / AnimatorStateInfo: no clip is animated; Play makes the named state current, and a
// state is named by the hash StringToHash gives for its name.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        private static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private string current = "";

        public static int StringToHash(string name)
        {
            int hash = name.GetHashCode();
            names[hash] = name;
            return hash;
        }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            string name;
            current = names.TryGetValue(stateNameHash, out name) ? name : stateNameHash.ToString();
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(current);
        }
    }

    public partial struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }
}
