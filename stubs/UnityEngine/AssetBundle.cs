// Stand-in for Unity's asset bundles: a bundle is a zip of layouts and placeholder files (see
// Layout.cs and Resources.cs); the bundle "AssetBundles" holds "AssetBundleManifest.manifest",
// one line a bundle: "name: dependency dependency ...".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path) { return File.Exists(path) ? LoadFromMemory(File.ReadAllBytes(path), Path.GetFileName(path)) : null; }
        internal static AssetBundle LoadFromMemory(byte[] data, string name)
        {
            var bundle = new AssetBundle { name = name };
            try
            {
                // The bytes are read as a zip archive of named entries rather than Unity's bundle
                // format, and folder entries, whose Name is empty, are skipped.
                using var zip = new ZipArchive(new MemoryStream(data));
                foreach (ZipArchiveEntry e in zip.Entries.Where(e => e.Name.Length > 0))
                {
                    using var s = new MemoryStream();
                    e.Open().CopyTo(s);
                    bundle.files[e.FullName] = s.ToArray();
                }
            }
            catch (InvalidDataException) { Debug.LogError("Failed to decompress data for the AssetBundle '" + name + "'."); return null; }
            return bundle;
        }

        /// <summary>The entry whose name (without folder and extension) or path is the asset's name.</summary>
        string Find(string asset, Type want)
        {
            return files.Keys.Where(k => string.Equals(Path.GetFileNameWithoutExtension(k), asset, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(k, asset, StringComparison.OrdinalIgnoreCase))
                .OrderBy(k => Assets.Fits(k, want) ? 0 : 1).FirstOrDefault();
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            string file = Find(name, type);
            if (file == null) return null;
            string key = file + "|" + Assets.Kind(file, type).Name;
            if (!loaded.TryGetValue(key, out Object asset))
                loaded[key] = asset = Assets.Make(file, files[file], type, (path, t) => LoadAsset(path, t) ?? Resources.Load(path, t));
            return asset;
        }
        public T[] LoadAllAssets<T>() where T : Object
        {
            return files.Keys.Where(k => Assets.Fits(k, typeof(T))).Select(k => LoadAsset(k, typeof(T)) as T).Where(a => a != null).ToArray();
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) Engine.DestroyNow(o);
            loaded.Clear();
            destroyed = true;
        }
    }

    public class AssetBundleManifest : Object
    {
        internal readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();
        public string[] GetAllDependencies(string assetBundleName)
        {
            // Gives the names listed for the bundle in the manifest as they stand, with no walk
            // into their own dependencies, whereas Unity's GetAllDependencies also returns the
            // indirect ones.
            return dependencies.TryGetValue(assetBundleName, out string[] d) ? d : new string[0];
        }
    }
}
