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
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>Takes the size from a PNG's header; the pixels are not kept.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is read in this stub. JPG bytes give false, although Unity's LoadImage
            // decodes JPG as well. A PNG changes only width and height here.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
        /// <summary>
        /// Both bodies are empty in this stub. In Unity, ReadPixels copies from the active render
        /// target into the texture and Apply uploads the changes.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }

        /// <summary>A blank (black) PNG of the texture's size.</summary>
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            header.Write(BigEndian(width)); header.Write(BigEndian(height)); header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            var pixels = new MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(pixels, System.IO.Compression.CompressionLevel.Optimal, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + 3 * width]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            s.Write(BigEndian(data.Length)); s.Write(body); s.Write(BigEndian((int)~crc));
        }
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
    }
    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip reports one second here, since nothing sets the length; Unity gives the
        /// clip's real duration.
        /// </summary>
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

        /// <summary>
        /// Frees nothing and is finished at once in this stub; Unity unloads unreferenced assets in
        /// the background.
        /// </summary>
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
            if (ext == ".manifest") return typeof(AssetBundleManifest);
            if (images.Contains(ext)) return want == typeof(Sprite) || want == typeof(Object) ? typeof(Sprite) : typeof(Texture2D);
            if (sounds.Contains(ext)) return typeof(AudioClip);
            return typeof(TextAsset);
        }
        internal static bool Fits(string file, Type want) { return want.IsAssignableFrom(Kind(file, want)); }

        internal static Object Make(string file, byte[] data, Type want, Func<string, Type, Object> resolve)
        {
            // Image files give 1×1 sprites and textures below, whatever the image's size, while
            // Unity keeps the imported size.
            Type kind = Kind(file, want);
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            if (kind == typeof(GameObject))
                asset = Layout.Build(System.Text.Encoding.UTF8.GetString(data), file, false, resolve).First();
            else if (kind == typeof(AssetBundleManifest))
            {
                var m = new AssetBundleManifest();
                foreach (string line in System.Text.Encoding.UTF8.GetString(data).Split('\n').Where(l => l.Contains(':')))
                    m.dependencies[line.Split(':')[0].Trim()] = line.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                asset = m;
            }
            else if (kind == typeof(Sprite)) asset = new Sprite { texture = new Texture2D(1, 1) { name = name } };
            else if (kind == typeof(Texture2D)) asset = new Texture2D(1, 1);
            else if (kind == typeof(AudioClip)) asset = new AudioClip();
            else asset = new TextAsset(System.Text.Encoding.UTF8.GetString(data)) { bytes = data };
            asset.name = name;
            return asset;
        }
    }
}
