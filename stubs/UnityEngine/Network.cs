// Stand-in for UnityEngine's download API (Unity engine): WWW, Caching and AssetBundle. This machine
// reaches no asset server: a download finishes at once with an error and an empty bundle.
using System;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; private set; }
        public string error { get; private set; }
        public float progress => 1f;
        public AssetBundle assetBundle { get; } = new AssetBundle();
        public override bool keepWaiting => false;

        public static WWW LoadFromCacheOrDownload(string url, int version) =>
            new WWW { url = url, error = "no asset server is reachable: " + url };

        public void Dispose() { }
    }

    public static class Caching
    {
        public static bool ready => true;
    }

    public class AssetBundle : Object
    {
        public Object[] LoadAllAssets() => new Object[0];
        public T[] LoadAllAssets<T>() where T : Object => new T[0];
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}

// Namespaces that src imports and uses no member of.
namespace UnityEngine.Serialization { }
