// Stand-in for UnityEngine.Animator: an animation player that plays while enabled (nothing is animated here).
namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
    }
}
