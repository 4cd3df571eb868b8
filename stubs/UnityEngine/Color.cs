// Stand-in for the Unity engine's UnityEngine assembly, written for this project: an RGBA color with float
// channels (used by the editor noise preview only).
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }
}
