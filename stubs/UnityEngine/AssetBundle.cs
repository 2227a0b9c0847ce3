// Stand-in for UnityEngine.AssetBundle of the Unity engine: a bundle is a folder of blank placeholder files.
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly string folder;

        internal AssetBundle(string folder)
        {
            this.folder = folder;
            name = Path.GetFileName(folder);
        }

        /// <summary>A blank asset for a file of that name in the bundle, or null.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            string file = Resources.FindFile(Path.Combine(folder, name));
            return file == null ? null : Resources.Blank<T>(file);
        }
    }
}
