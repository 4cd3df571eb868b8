// Stand-in for the Unity engine's UnityEngine assembly, written for this project: the base of the engine
// objects, with a name and copying by Instantiate. The scene types built on it only exist for editor and
// rendering code that the server never runs.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// A copy of original; a copied GameObject gets its own transform with the given rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = (Object)original.MemberwiseClone();
            GameObject gameObject = copy as GameObject;
            if (gameObject != null)
                gameObject.transformValue = new Transform { rotation = rotation };
            return copy;
        }
    }
}
