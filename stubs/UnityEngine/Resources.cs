// Stand-in for Unity's Resources and its asset types: assets are files under Assets/Resources,
// found by path without extension; layouts (.prefab) become prefabs, images textures and sprites,
// sounds audio clips (blank placeholders: no pixels, no samples), other files text assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; } = 1;
        public int height { get; set; } = 1;
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
    }
    public class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public byte[] bytes { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*")
                .Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                .OrderBy(f => Assets.Fits(f, type) ? 0 : 1).FirstOrDefault();
            if (file == null) return null;
            string key = file + "|" + Assets.Kind(file, type).Name;
            if (!cache.TryGetValue(key, out Object asset) || asset == null)
                cache[key] = asset = Assets.Make(Path.GetFileName(file), File.ReadAllBytes(file), type, Load);
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { finished = true }; }
    }

    /// <summary>Makes an asset out of a file's bytes, for Resources and asset bundles.</summary>
    internal static class Assets
    {
        static readonly string[] images = { ".png", ".jpg" }, sounds = { ".wav", ".mp3", ".ogg" };

        internal static Type Kind(string file, Type want)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".prefab") return typeof(GameObject);
            if (images.Contains(ext)) return want == typeof(Sprite) || want == typeof(Object) ? typeof(Sprite) : typeof(Texture2D);
            if (sounds.Contains(ext)) return typeof(AudioClip);
            return typeof(TextAsset);
        }
        internal static bool Fits(string file, Type want) { return want.IsAssignableFrom(Kind(file, want)); }

        internal static Object Make(string file, byte[] data, Type want, Func<string, Type, Object> resolve)
        {
            Type kind = Kind(file, want);
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            if (kind == typeof(GameObject))
                asset = Layout.Build(System.Text.Encoding.UTF8.GetString(data), file, false, resolve).First();
            else if (kind == typeof(Sprite)) asset = new Sprite { texture = new Texture2D(1, 1) { name = name } };
            else if (kind == typeof(Texture2D)) asset = new Texture2D(1, 1);
            else if (kind == typeof(AudioClip)) asset = new AudioClip();
            else asset = new TextAsset(System.Text.Encoding.UTF8.GetString(data)) { bytes = data };
            asset.name = name;
            return asset;
        }
    }
}
