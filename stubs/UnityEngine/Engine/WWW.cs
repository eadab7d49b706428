// Stand-in for Unity's WWW: real HTTP GET/POST on a background task, file:// URLs and plain paths read from disk; yieldable (keepWaiting until done).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly CancellationTokenSource _cts = new CancellationTokenSource();
        volatile bool _done;
        byte[] _bytes;
        string _error;
        Dictionary<string, string> _headers = new Dictionary<string, string>();
        long _received, _total = -1;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url != null && (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://")))
            {
                ReadFile(url);
                return;
            }
            Task.Run(() => RunAsync(postData, headers, _cts.Token));
        }

        public string url { get; }
        public bool isDone => _done;
        public override bool keepWaiting => !_done;
        public string error => _done ? _error : null;
        public byte[] bytes => _done ? _bytes ?? new byte[0] : new byte[0];


        void ReadFile(string url)
        {
            try
            {
                var path = url.Contains("://") ? new Uri(url).LocalPath : url;
                _bytes = File.ReadAllBytes(path);
                _received = _total = _bytes.Length;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException || e is ArgumentException)
            {
                _error = "Couldn't open file " + url;
            }
            _done = true;
        }

        async Task RunAsync(byte[] postData, Dictionary<string, string> headers, CancellationToken ct)
        {
            try
            {
                using var msg = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (postData != null)
                {
                    msg.Content = new ByteArrayContent(postData);
                    msg.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                    foreach (var kv in headers)
                    {
                        if (msg.Content != null && kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            msg.Content.Headers.Remove("Content-Type");
                            msg.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                        else if (!msg.Headers.TryAddWithoutValidation(kv.Key, kv.Value))
                            msg.Content?.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    }
                using var resp = await Networking.UnityWebRequest.s_Client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, ct).ConfigureAwait(false);
                var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var x in resp.Headers) h[x.Key.ToUpperInvariant()] = string.Join(", ", x.Value);
                foreach (var x in resp.Content.Headers) h[x.Key.ToUpperInvariant()] = string.Join(", ", x.Value);
                h["STATUS"] = $"HTTP/{resp.Version} {(int)resp.StatusCode} {resp.ReasonPhrase}";
                _headers = h;
                Interlocked.Exchange(ref _total, resp.Content.Headers.ContentLength ?? -1);
                _bytes = await Networking.UnityWebRequest.ReadBody(resp, n => Interlocked.Add(ref _received, n), ct).ConfigureAwait(false);
                // Like Unity, an HTTP status of 400 or more is reported as the error.
                if ((int)resp.StatusCode >= 400) _error = $"{(int)resp.StatusCode} {resp.ReasonPhrase}";
            }
            catch (OperationCanceledException) { _error = "Request aborted"; }
            catch (HttpRequestException) { _error = "Cannot connect to destination host"; }
            catch (Exception e) { _error = e.Message; }
            finally { _done = true; }
        }

        public void Dispose()
        {
            if (!_done) _cts.Cancel();
        }
    }
}
