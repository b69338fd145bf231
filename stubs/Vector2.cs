// Stand-in for Unity's Vector2.
namespace UnityEngine
{
    public struct Vector2
    {
        public static readonly Vector2 zero = new Vector2(0, 0);
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
