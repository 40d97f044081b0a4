// Stand-in for UnityEngine.WWW: a real HTTP GET, or a POST of a form's bytes (System.Net.Http), that a
// coroutine can wait on.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Requests give up after 30 seconds with an error here; Unity's WWW sets no time limit of
        /// its own.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task task;
        byte[] data;
        string failure;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            task = Fetch(null);
        }

        /// <summary>POSTs postData as an url-encoded form, as Unity's WWW does.</summary>
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            var content = new ByteArrayContent(postData);
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
            task = Fetch(content);
        }

        async Task Fetch(HttpContent postData)
        {
            try
            {
                using (HttpResponseMessage r = await (postData == null ? client.GetAsync(url) : client.PostAsync(url, postData)).ConfigureAwait(false))
                {
                    data = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e) { failure = e.GetBaseException().Message; }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
    }
}
