// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a rectangle with plain
// public fields (it may be XML-written, as Mono ignores NonSerialized there).
namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;
    }
}
