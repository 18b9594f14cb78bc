// Stand-in for UnityEngine.RectTransform / Rect: a UI node's size and position. Anchors and pivot sit at the centre,
// so anchoredPosition is the local position's x and y.
namespace UnityEngine
{
    public partial class RectTransform : Transform
    {
        private Vector2 size;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta { get { return size; } set { size = value; } }

        public Rect rect
        {
            get { return new Rect(-size.x * 0.5f, -size.y * 0.5f, size.x, size.y); }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
