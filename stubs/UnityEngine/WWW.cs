// Stand-in for the Unity engine: WWW, really reading file paths and http:// URLs.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        byte[] data;
        volatile bool done;

        public string error { get; private set; }
        public bool isDone { get { return done; } }
        public string text { get { return done ? Decode(data) : ""; } }

        public WWW(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(() => Fetch(url));
            else ReadFile(url);
        }

        void ReadFile(string path)
        {
            try
            {
                if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = new Uri(path).LocalPath;
                data = File.ReadAllBytes(path);
            }
            catch (Exception e) { error = "Couldn't open file " + path + ": " + e.Message; }
            done = true;
        }

        async Task Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await http.GetAsync(url))
                {
                    data = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
            done = true;
        }

        // UTF-8 text without a byte order mark.
        internal static string Decode(byte[] b)
        {
            if (b == null) return "";
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
        /// <summary>
        /// Dispose does nothing here; in Unity it stops a running download, while here the fetch
        /// still runs to the end.
        /// </summary>
        public void Dispose() { }
    }
}
