// Stand-in for UnityEngine.Resources of the Unity engine: loads from Application.dataPath/Resources.
// The game ships blank placeholders there: a file gives a blank asset of the asked type named after it,
// a prefab an empty object with an Animation; a path with no file gives null, as in Unity.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = FindFile(Path.Combine(Application.dataPath, "Resources", path));
            return file == null ? null : Blank<T>(file);
        }

        /// <summary>Every asset in the folder at that path, in name order.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Application.dataPath, "Resources", path);
            if (!Directory.Exists(folder))
            {
                return new T[0];
            }
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(Blank<T>).ToArray();
        }

        /// <summary>The file whose name without extension is the path's last part, or null.</summary>
        internal static string FindFile(string path)
        {
            string folder = Path.GetDirectoryName(path);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            return Directory.GetFiles(folder).FirstOrDefault(
                f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
        }

        internal static T Blank<T>(string file) where T : Object
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (typeof(T) == typeof(GameObject))
            {
                GameObject prefab = new GameObject(name, false);
                prefab.AddComponent<Animation>();
                return (T)(Object)prefab;
            }
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            return asset;
        }
    }
}
