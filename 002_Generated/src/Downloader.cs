/*
 * Downloads one URL or a sequence of files with UnityWebRequest inside a coroutine, and shows
 * combined byte progress on a Slider and a Text label every frame. The public Download overloads
 * set _totalBytes (and _doneBytes for a list) and then start a DoDownload coroutine. Update polls
 * the current _webRequest through RefreSlider while one exists. CreateDownloadResult turns each
 * finished request into a DownloadResult for the caller's callback. The GameObject is destroyed
 * when the coroutine ends, so each instance serves a single Download call.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Downloader : MonoBehaviour
{
    [SerializeField]
    private Slider Slider;
    [SerializeField]
    private Text Text;

    private UnityWebRequest _webRequest;
    private int _totalBytes;
    private int _doneBytes;

    private void Update()
    {
        if (_webRequest == null)
            return;

        RefreSlider();
    }

    void RefreSlider()
    {
        // Progress is the bytes of earlier, finished files plus the current request's bytes. With
        // files of 100 and 50 bytes, 20 bytes into the second file gives 100+20 = 120 of 150, and
        // the slider shows 0.8.
        long bytes = (long)_webRequest.downloadedBytes + _doneBytes;
        Slider.normalizedValue = (float)bytes / _totalBytes;
        Text.text = string.Format("{0}B/{1}B", GLobal.NumFormat(bytes), GLobal.NumFormat(_totalBytes));
    }

    private IEnumerator DoDownload(string url, Action<DownloadResult> onFinish)
    {
        _webRequest = UnityWebRequest.Get(url);

        RefreSlider();

        yield return _webRequest.Send();

        try
        {
            DownloadResult res = CreateDownloadResult(_webRequest);
            onFinish(res);
        }
        finally
        {
            Destroy(this.gameObject);
        }
    }

    private DownloadResult CreateDownloadResult(UnityWebRequest req)
    {
        var res = new DownloadResult() { Url = req.url };
        // Transport errors are checked first, and any other non-200 status stores the response
        // body as Error. Data is filled only on status 200.
        if (req.isError)
            res.Error = req.error;
        else if (req.responseCode != 200)
            res.Error = req.downloadHandler.text;
        else
            res.Data = _webRequest.downloadHandler.data;
        return res;
    }

    private IEnumerator DoDownload(string[] urls, int[] bytes, Func<int, DownloadResult, bool> onOneFinish)
    {
        try
        {
            for (int i = 0; i < urls.Length; i++)
            {
                string url = urls[i];
                _webRequest = UnityWebRequest.Get(url);

                // The previous file's size is added to _doneBytes only when the next file starts,
                // so bytes must follow the order of urls. The last file's size is never added.
                if (i > 0)
                    _doneBytes += bytes[i - 1];

                RefreSlider();

                yield return _webRequest.Send();

                DownloadResult r = CreateDownloadResult(_webRequest);

                // Returning false from onOneFinish stops the loop, and the finally block still
                // destroys the GameObject.
                if (onOneFinish != null && !onOneFinish(i, r))
                    break;
            }
        }
        finally
        {
            Destroy(this.gameObject);
        }
    }

    public void Download(string urlRoot, string[] files, int[] bytes, Func<int, DownloadResult, bool> onOneFinish)
    {
        _totalBytes = 0;
        _doneBytes = 0;

        for (int i = 0; i < bytes.Length; i++)
            _totalBytes += bytes[i];

        // Clamping the total to 1 keeps RefreSlider's division defined when the sizes are empty or
        // all zero.
        if (_totalBytes <= 0)
            _totalBytes = 1;

        var urls = new string[files.Length];
        for (int i = 0; i < files.Length; i++)
        {
            urls[i] = string.Format("{0}/{1}", urlRoot, files[i]);
        }

        StartCoroutine(DoDownload(urls, bytes, onOneFinish));
    }

    public void Download(string url, int bytes, Action<DownloadResult> onFinish)
    {
        _totalBytes = bytes;

        if (_totalBytes <= 0)
            _totalBytes = 1;

        StartCoroutine(DoDownload(url, onFinish));
    }

    public class DownloadResult
    {
        public byte[] Data;
        public string Error;
        public string Url;
        public bool ContinueDownloading = true;
    }
}
