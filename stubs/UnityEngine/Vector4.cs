// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a 4D vector, only the
// element type of mesh tangents (mesh extraction never runs on the server).
namespace UnityEngine
{
    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }
}
