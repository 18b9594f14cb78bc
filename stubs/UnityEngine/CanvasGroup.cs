// Stand-in for UnityEngine.CanvasGroup: the group's alpha and whether it takes touches (nothing is drawn).
namespace UnityEngine
{
    public partial class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}
