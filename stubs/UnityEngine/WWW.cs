// Stand-in for UnityEngine.WWW: a real HTTP GET, started at construction on a background task.
// isDone turns true when the answer (or the failure) is in; error is null on success.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient _client = new HttpClient();
        private volatile bool _isDone;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Fetch(url));
        }

        public string url { get; }
        public bool isDone => _isDone;
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text => new UTF8Encoding(false).GetString(bytes);

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        private async Task Fetch(string url)
        {
            try
            {
                using HttpResponseMessage response = await _client.GetAsync(url);
                bytes = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            _isDone = true;
        }
    }
}
