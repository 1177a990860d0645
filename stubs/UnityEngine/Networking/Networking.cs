// Stand-in for Unity's UnityWebRequest and WWWForm (the engine can't be had here): real HTTP through
// HttpClient on a background task; Send()'s AsyncOperation is done when the request is. Every
// request goes to the base that UNITY_WEB_REDIRECT names (default http://127.0.0.1:5055, the server
// stand-in on this machine) instead of its own scheme and host, keeping path and query.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes);
        public bool isDone { get; internal set; }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;
        public Texture2D texture
        {
            get
            {
                if (tex != null || bytes == null) return tex;
                tex = new Texture2D(8, 8); tex.LoadImage(bytes);
                return tex;
            }
        }

        /// <summary>Width and height from a PNG IHDR or a JPEG SOF header, or null.</summary>
        internal static (int, int)? ImageSize(byte[] d)
        {
            if (d == null) return null;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return ((d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19], (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23]);
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
                for (int i = 2; i + 9 < d.Length;)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte m = d[i + 1];
                    if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7) || m == 0xFF) { i++; continue; }
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                        return ((d[i + 7] << 8) | d[i + 8], (d[i + 5] << 8) | d[i + 6]);
                    i += 2 + len;
                }
            return null;
        }
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Every request times out after 15 seconds and then reports the error "Request timeout",
        /// unlike Unity's UnityWebRequest, which has no timeout unless its timeout property is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        public string url { get; set; }
        public string method { get; set; }
        HttpContent content;
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandlerBuffer();
        public bool isError { get; private set; }
        public bool isNetworkError => isError;
        public bool isHttpError => responseCode >= 400;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");
        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(uri, "POST") { content = new FormUrlEncodedContent(formData?.fields ?? new List<KeyValuePair<string, string>>()) };
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };

        public static string Target(string uri)
        {
            var redirect = Environment.GetEnvironmentVariable("UNITY_WEB_REDIRECT");
            if (string.IsNullOrEmpty(redirect)) redirect = "http://127.0.0.1:5055";
            if (!Uri.TryCreate(uri, UriKind.Absolute, out var u)) return uri;
            return redirect.TrimEnd('/') + u.PathAndQuery;
        }

        /// <summary>Requests sent and not yet answered; while there are any, Engine.Run keeps to real time.</summary>
        internal static int pending;

        public AsyncOperation Send()
        {
            Interlocked.Increment(ref pending);
            return new AsyncOperation { task = Task.Run(Run) };
        }
        public AsyncOperation SendWebRequest() => Send();

        async Task Run()
        {
            try
            {
                using var req = new HttpRequestMessage(new HttpMethod(method), Target(url)) { Content = content };
                using var res = await client.SendAsync(req);
                responseCode = (long)res.StatusCode;
                downloadHandler.bytes = await res.Content.ReadAsByteArrayAsync();
            }
            catch (Exception e)
            {
                isError = true;
                error = e is TaskCanceledException ? "Request timeout" : e.InnerException?.Message ?? e.Message;
            }
            downloadHandler.isDone = true; isDone = true;
            Interlocked.Decrement(ref pending);
        }

        /// <summary>
        /// Dispose is empty, so nothing is released or aborted, unlike Unity, whose Dispose cleans
        /// up the request's resources.
        /// </summary>
        public void Dispose() { }
    }
}
