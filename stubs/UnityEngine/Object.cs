// Stand-in for UnityEngine.Object of the Unity engine: a named object that can be cloned and destroyed.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Clones a GameObject with a new object of each of its component types.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.GetComponents<Component>())
            {
                if (!(component is Transform))
                {
                    clone.AddComponent(component.GetType());
                }
            }
            return clone;
        }

        /// <summary>Destroys a GameObject or a component, calling OnDestroy as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }
    }
}
