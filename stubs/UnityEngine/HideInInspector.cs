// Stand-in for the Unity engine's UnityEngine assembly, written for this project: the marker that hides a
// field from the editor; it has no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
