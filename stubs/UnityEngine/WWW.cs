// Stand-in for the Unity engine: WWW, a real HTTP GET/POST (or file:// read) finishing in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Starts at once; a coroutine that yields it resumes once it is done.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        internal static readonly HttpClient Client = new HttpClient();
        private volatile bool _done;
        private byte[] _bytes = new byte[0];
        private string _error;

        public WWW(string url) : this(url, null) { }

        /// <summary>POSTs the data (as a form body) when given, else GETs.</summary>
        public WWW(string url, byte[] postData)
        {
            Task.Run(() => Fetch(url, postData));
        }

        private async Task Fetch(string url, byte[] postData)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    _bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                    return;
                }
                HttpResponseMessage response;
                if (postData == null) response = await Client.GetAsync(url);
                else
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    response = await Client.PostAsync(url, content);
                }
                using (response)
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                _done = true;
            }
        }

        public bool isDone { get { return _done; } }

        public override bool keepWaiting { get { return !_done; } }

        public byte[] bytes { get { return _bytes; } }

        public string text { get { return Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF'); } }

        /// <summary>Null on success, else the status ("404 Not Found") or the failure's message.</summary>
        public string error { get { return _error; } }

        public void Dispose() { }
    }
}
