// Stand-in for the Unity engine's UnityEngine assembly, written for this project: draws a mesh with its
// materials; only the material list exists.
namespace UnityEngine
{
    public class Renderer : Object
    {
        public Material[] sharedMaterials { get; set; }
    }
}
