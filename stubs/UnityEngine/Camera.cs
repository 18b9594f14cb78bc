// Stand-in for UnityEngine.Camera / RectTransformUtility: an orthographic camera over a portrait screen (settings the
// host may change), mapping world points to screen pixels and back.
namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        private float PixelsPerUnit { get { return pixelHeight / (2f * orthographicSize); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = position - transform.position;
            return new Vector3(d.x * PixelsPerUnit + pixelWidth / 2f, d.y * PixelsPerUnit + pixelHeight / 2f, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(eye.x + (position.x - pixelWidth / 2f) / PixelsPerUnit, eye.y + (position.y - pixelHeight / 2f) / PixelsPerUnit, eye.z + position.z);
        }
    }

    public static partial class RectTransformUtility
    {
        /// <summary>The screen point in the rect's local space, seen through cam (or, for no camera, an overlay canvas in pixels).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            var world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
