// Stand-in for the Unity engine's UnityEngine assembly, written for this project: the placement of a scene
// object, here only its rotation.
namespace UnityEngine
{
    public class Transform : Object
    {
        public Quaternion rotation { get; set; }
    }
}
