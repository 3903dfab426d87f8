// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, real HTTP through HttpClient and file:// reads, completing in the background.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = true });
        volatile bool done;
        // As in Unity, a request is never done in the frame that made it.
        readonly int frame = Time.frameCount;
        byte[] data = new byte[0];
        string err;
        Dictionary<string, string> headersIn = new Dictionary<string, string>();
        string rawHeaders;

        public string url { get; }
        public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

        public WWW(string url) : this(url, null, (Dictionary<string, string>)null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
            : this(url, postData, headers?.Cast<DictionaryEntry>().ToDictionary(e => e.Key.ToString(), e => e.Value?.ToString())) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(postData, headers));
        }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (!url.Contains("://") || url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    var path = Files.Local(url);
                    if (File.Exists(path)) data = await File.ReadAllBytesAsync(path);
                    else err = "Couldn't open file " + path;
                    return;
                }
                var uri = new Uri(url);
                // Runs here may contact only this machine; any other host is treated as unreachable.
                if (!uri.IsLoopback) { err = "Couldn't resolve host '" + uri.Host + "'"; return; }
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                foreach (var h in headers ?? new Dictionary<string, string>())
                {
                    if (string.IsNullOrEmpty(h.Value)) continue;
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                    { req.Content.Headers.Remove(h.Key); req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                }
                if (postData != null && req.Content.Headers.ContentType == null)
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                using (var resp = await client.SendAsync(req))
                {
                    data = await resp.Content.ReadAsByteArrayAsync();
                    var status = $"HTTP/{resp.Version} {(int)resp.StatusCode} {resp.ReasonPhrase}";
                    var raw = new StringBuilder(status + "\r\n");
                    var dict = new Dictionary<string, string> { ["STATUS"] = status };
                    foreach (var h in resp.Headers.Concat(resp.Content.Headers))
                        foreach (var v in h.Value) { raw.Append(h.Key).Append(": ").Append(v).Append("\r\n"); dict[h.Key.ToUpperInvariant()] = v; }
                    rawHeaders = raw.ToString();
                    headersIn = dict;
                    if (!resp.IsSuccessStatusCode) err = $"{(int)resp.StatusCode} {resp.ReasonPhrase}";
                }
            }
            catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
            finally { done = true; }
        }

        public bool isDone => done && Time.frameCount > frame;
        /// <summary>
        /// Progress jumps straight from 0 to 1 when the request finishes, unlike Unity, where it
        /// rises through the values in between as data arrives.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public string error => isDone ? err : null;
        public byte[] bytes => isDone ? data : new byte[0];
        public int size => bytes.Length;
        public string text => isDone ? Files.Decode(data) : "";
        public Dictionary<string, string> responseHeaders => isDone ? headersIn : new Dictionary<string, string>();
        string responseHeadersString => isDone ? rawHeaders : null;

        public Texture2D texture { get { var t = new Texture2D(2, 2) { name = url }; t.LoadImage(bytes); return t; } }
        /// <summary>
        /// The bundle is an empty one named after the file and is not read from the downloaded
        /// bytes, unlike Unity, which loads the bundle from the response.
        /// </summary>
        public AssetBundle assetBundle => isDone && err == null ? new AssetBundle { name = Path.GetFileNameWithoutExtension(Files.Local(url)) } : null;
        public AudioClip GetAudioClip(bool threeD) => GetAudioClip(threeD, false, AudioType.UNKNOWN);
        public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip(threeD, stream, AudioType.UNKNOWN);
        /// <summary>
        /// All three arguments and the downloaded data are ignored, giving an empty clip named
        /// after the file, unlike Unity, which decodes the data into audio.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => new AudioClip { name = Path.GetFileNameWithoutExtension(Files.Local(url)) };

        /// <summary>
        /// Disposing does nothing here, unlike Unity, where it aborts an unfinished download and
        /// frees its resources.
        /// </summary>
        public void Dispose() { }
    }
}
