// Stand-in for the Unity engine's UnityEngine assembly, written for this project: the base of scripted scene
// components (the editor containers); it adds nothing.
namespace UnityEngine
{
    public class MonoBehaviour : Object
    {
    }
}
