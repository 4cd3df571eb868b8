// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a scene object with a
// transform. Only exists for editor code; its public members are read-only or nullable so it can stand in
// XML-serialized fields.
namespace UnityEngine
{
    public class GameObject : Object
    {
        internal Transform transformValue = new Transform();

        public Transform transform
        {
            get { return this.transformValue; }
        }
    }
}
