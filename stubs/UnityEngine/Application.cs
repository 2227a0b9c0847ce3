// Stand-in for UnityEngine.Application of the Unity engine. dataPath is the Assets folder beside the
// running program or above it; OpenURL and Quit only record that they were called.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string assets;

        public static string dataPath
        {
            get { return assets ?? (assets = FindAssets()); }
        }

        /// <summary>The URL that OpenURL was last given.</summary>
        public static string openedURL { get; internal set; }

        /// <summary>Whether Quit was called.</summary>
        public static bool quitCalled { get; internal set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }

        public static void Quit()
        {
            quitCalled = true;
        }

        private static string FindAssets()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (Directory.Exists(Path.Combine(dir.FullName, "Assets")))
                {
                    return Path.Combine(dir.FullName, "Assets");
                }
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        }
    }
}
