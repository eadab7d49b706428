// Stand-in for Unity's UnityWebRequest (real HTTP through HttpClient on a background task) and its download/upload handlers.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        byte[] _data;
        internal void SetData(byte[] data) => _data = data;
        public bool isDone { get; internal set; }
        public byte[] data => GetData();
        public string text => GetText();
        protected virtual byte[] GetData() => _data;
        protected virtual string GetText() => _data == null ? null : Encoding.UTF8.GetString(_data);
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler : IDisposable
    {
        public virtual void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest req) : base(() => req.isDone, () => Math.Max(0f, req.downloadProgress)) { webRequest = req; }
        public UnityWebRequest webRequest { get; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";

        internal static readonly HttpClient s_Client = new HttpClient(new SocketsHttpHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };

        CancellationTokenSource _cts;
        long _downloaded, _total = -1;
        volatile bool _done;
        volatile string _error;
        long _code;
        UnityWebRequestAsyncOperation _op;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool isDone => _done;
        public long responseCode => Interlocked.Read(ref _code);
        // Transport failures only; an HTTP status >= 400 shows in responseCode.
        public string error => _error;
        public bool isNetworkError => _error != null;
        public bool isError => isNetworkError;
        public ulong downloadedBytes => (ulong)Interlocked.Read(ref _downloaded);
        public float downloadProgress
        {
            get
            {
                if (_done) return 1f;
                long t = Interlocked.Read(ref _total);
                return t > 0 ? Math.Min(1f, (float)Interlocked.Read(ref _downloaded) / t) : (_op == null ? -1f : 0f);
            }
        }

        public AsyncOperation Send() => SendWebRequest();

        // Starts the request on a background task; the returned operation is done (isDone) once
        // the whole response has been read or the request failed.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_op != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin a request more than once");
            _op = new UnityWebRequestAsyncOperation(this);
            _cts = new CancellationTokenSource();
            if (timeout > 0) _cts.CancelAfter(TimeSpan.FromSeconds(timeout));
            Task.Run(() => RunAsync(_cts.Token));
            return _op;
        }

        async Task RunAsync(CancellationToken ct)
        {
            try
            {
                if (string.IsNullOrEmpty(url)) throw new InvalidOperationException("Cannot connect to destination host");
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://"))
                {
                    var path = url.Contains("://") ? new Uri(url).LocalPath : url;
                    if (!File.Exists(path)) { _error = "Cannot connect to destination host"; return; }
                    var bytes = File.ReadAllBytes(path);
                    Interlocked.Exchange(ref _total, bytes.Length);
                    Interlocked.Exchange(ref _downloaded, bytes.Length);
                    downloadHandler?.SetData(bytes);
                    Interlocked.Exchange(ref _code, 200);
                    return;
                }
                // The uploadHandler is never read, so no request body is sent, unlike Unity, which
                // sends the upload handler's data with the request.
                using var msg = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), url);
                using var resp = await s_Client.SendAsync(msg, HttpCompletionOption.ResponseHeadersRead, ct).ConfigureAwait(false);
                Interlocked.Exchange(ref _total, resp.Content.Headers.ContentLength ?? -1);
                downloadHandler?.SetData(await ReadBody(resp, n => Interlocked.Add(ref _downloaded, n), ct).ConfigureAwait(false));
                Interlocked.Exchange(ref _code, (long)resp.StatusCode);
            }
            catch (OperationCanceledException)
            {
                _error = _aborted ? "Request aborted" : "Request timeout";
            }
            catch (HttpRequestException e)
            {
                _error = e.InnerException is System.Net.Sockets.SocketException se && se.SocketErrorCode == System.Net.Sockets.SocketError.HostNotFound
                    ? "Cannot resolve destination host" : "Cannot connect to destination host";
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                if (downloadHandler != null) downloadHandler.isDone = true;
                _done = true;
            }
        }

        /// <summary>Reads a response body in chunks, reporting each chunk's size (download progress); WWW reads the same way.</summary>
        internal static async Task<byte[]> ReadBody(HttpResponseMessage resp, Action<int> progress, CancellationToken ct)
        {
            using var stream = await resp.Content.ReadAsStreamAsync(ct).ConfigureAwait(false);
            var ms = new MemoryStream();
            var buf = new byte[16384];
            int n;
            while ((n = await stream.ReadAsync(buf, 0, buf.Length, ct).ConfigureAwait(false)) > 0)
            {
                ms.Write(buf, 0, n);
                progress(n);
            }
            return ms.ToArray();
        }

        volatile bool _aborted;
        public void Abort()
        {
            if (_op == null || _done) return;
            _aborted = true;
            _cts?.Cancel();
        }

        public void Dispose()
        {
            Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }
    }
}
