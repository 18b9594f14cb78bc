// Stand-in for UnityEngine.Vector2Int: a pair of whole numbers.
namespace UnityEngine
{
    public partial struct Vector2Int
    {
        public int x;
        public int y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
