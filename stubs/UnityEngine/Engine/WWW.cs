// Stand-in for Unity's WWW: real HTTP GET on a background task, file:// URLs and plain paths read from disk; yieldable (keepWaiting until done).
using System;
using System.IO;
using System.Net.Http;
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

        public WWW(string url)
        {
            this.url = url;
            if (url != null && (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://")))
            {
                ReadFile(url);
                return;
            }
            Task.Run(() => RunAsync(_cts.Token));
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
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException || e is ArgumentException)
            {
                _error = "Couldn't open file " + url;
            }
            _done = true;
        }

        async Task RunAsync(CancellationToken ct)
        {
            try
            {
                using var msg = new HttpRequestMessage(HttpMethod.Get, url);
                using var resp = await Networking.UnityWebRequest.s_Client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, ct).ConfigureAwait(false);
                _bytes = await Networking.UnityWebRequest.ReadBody(resp, n => { }, ct).ConfigureAwait(false);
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
