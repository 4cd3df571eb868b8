// Stand-in for the Unity engine's UnityEngine assembly, written for this project: the component that holds
// a scene object's mesh, with the renderer and object it belongs to.
namespace UnityEngine
{
    public class MeshFilter : Object
    {
        public Mesh sharedMesh { get; set; }
        public Renderer renderer { get; set; }
        public GameObject gameObject { get; set; }
    }
}
