// Stand-in for Unity's WWW and WWWForm: requests over file:// and http:// run in the background;
// the app polls isDone or yields the request in a coroutine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> task;
        float _progress;

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Task.Run(() => Fetch(url, form));
        }

        async Task<byte[]> Fetch(string address, WWWForm form)
        {
            if (address.StartsWith("file://")) return File.ReadAllBytes(new Uri(address).LocalPath);
            if (!address.StartsWith("http://") && !address.StartsWith("https://")) throw new IOException("Cannot connect to destination host");
            using HttpResponseMessage r = form == null ? await client.GetAsync(address, HttpCompletionOption.ResponseHeadersRead)
                : await client.PostAsync(address, new FormUrlEncodedContent(form.fields));
            if (!r.IsSuccessStatusCode) throw new IOException((int)r.StatusCode + " " + r.ReasonPhrase);
            long? total = r.Content.Headers.ContentLength;
            using Stream s = await r.Content.ReadAsStreamAsync();
            var buffer = new MemoryStream();
            byte[] chunk = new byte[81920];
            int n;
            while ((n = await s.ReadAsync(chunk, 0, chunk.Length)) > 0)
            {
                buffer.Write(chunk, 0, n);
                if (total > 0) _progress = buffer.Length / (float)total;
            }
            return buffer.ToArray();
        }

        public string url { get; }
        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : _progress; } }
        public string error
        {
            get { return task.IsFaulted ? (task.Exception.InnerException is FileNotFoundException || task.Exception.InnerException is DirectoryNotFoundException ? "Cannot open file " + url : task.Exception.InnerException.Message) : null; }
        }
        public byte[] bytes { get { return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// The downloaded bytes are ignored: this is always a blank 1×1 texture, while Unity
        /// decodes the image data.
        /// </summary>
        public Texture2D texture { get { return new Texture2D(1, 1) { name = Path.GetFileNameWithoutExtension(url) }; } }
        /// <summary>
        /// The downloaded bytes are ignored here too: the clip is blank, while Unity builds it from
        /// the audio data.
        /// </summary>
        public AudioClip audioClip { get { return new AudioClip { name = Path.GetFileNameWithoutExtension(url) }; } }
        AssetBundle _bundle;
        public AssetBundle assetBundle { get { return isDone ? _bundle ??= AssetBundle.LoadFromMemory(bytes, Path.GetFileName(url)) : null; } }
        /// <summary>
        /// The version is ignored and nothing is cached: each call downloads again, unlike Unity's
        /// versioned cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>Imported by the app's files but not called: present so that the namespace exists.</summary>
    public class UnityWebRequest { }
}
