// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a 2D vector with
// public float fields x, y (XML-serialized as elements x/y).
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
