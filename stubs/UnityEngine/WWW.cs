// Stand-in for UnityEngine.WWW of the Unity engine: loads a bundle from a file:// URL at once; no network.
using System;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private readonly string url;

        private WWW(string url)
        {
            this.url = url;
        }

        /// <summary>The bundle at the URL's path, or null where there is none.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                const string scheme = "file://";
                if (!url.StartsWith(scheme) || !System.IO.Directory.Exists(url.Substring(scheme.Length)))
                {
                    return null;
                }
                return new AssetBundle(url.Substring(scheme.Length));
            }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public void Dispose()
        {
        }
    }
}
