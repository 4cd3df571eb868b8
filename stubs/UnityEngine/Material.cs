// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a rendering material,
// only referenced by editor and rendering fields.
namespace UnityEngine
{
    public class Material : Object
    {
    }
}
