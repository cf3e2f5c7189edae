// Stand-in for the engine's WWW and WWWForm, over real HTTP. The standard http_proxy variable,
// read for each request, is the setting that sends the fixed hosts of the scripts to this machine
// (stubs/WebServer).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>A GET, or a POST of the form, started at once. error is set on a failure or a
    /// non-2xx answer, else data holds the body; reading either waits for the answer.</summary>
    public class WWW
    {
        readonly string url;
        readonly Task<(string data, string error)> answer;
        AudioClip clip;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            answer = Fetch(url, form);
        }

        static async Task<(string, string)> Fetch(string url, WWWForm form)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
            if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
            using HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
            try
            {
                using HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                string body = await response.Content.ReadAsStringAsync();
                return response.IsSuccessStatusCode ? (body, null) : (null, $"{(int)response.StatusCode} {response.ReasonPhrase}");
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return (null, e.Message);
            }
        }

        internal void Wait()
        {
            answer.Wait();
        }

        public string data
        {
            get { return answer.Result.data; }
        }

        public string error
        {
            get { return answer.Result.error; }
        }

        /// <summary>The fetched sound, a blank clip named after the address.</summary>
        public AudioClip audioClip
        {
            get { return clip ??= new AudioClip(url.Substring(url.LastIndexOf('/') + 1), 0f) { download = this }; }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
