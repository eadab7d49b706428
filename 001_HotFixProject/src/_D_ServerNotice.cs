/*
 * Shows a maintenance notice that is not full screen. It has a countdown to a given end timestamp,
 * refreshed on each server-time tick, and notice text fetched over HTTP for the current server.
 * OnShow starts both the tick subscription and the request, OnData fills the text when the
 * response arrives, and OnClose removes the tick handler that OnShow added.
 */
using UnityEngine.UI;
using System;
using LitJson;

public class _D_ServerNotice : Dialog
{
    private Text _countDown;
    private Text _content;
    private Button _btnYesClose;

    protected override void InitRef()
    {
        _countDown = transform.Find<Text>("Main/Images/Text");
        _content = transform.Find<Text>("Main/Text/Scroll View/Viewport/Text");
        _btnYesClose = transform.Find<Button>("Main/Button");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnYesClose.onClick.AddListener(Close);
    }
    private long _endts;
    public void OnShow(long endts)
    {
        _content.text = "";
        _endts = endts;
        TimeManager.Instance.TimePassSecond += UpdateTime;
        // Called once right away so the countdown is correct before the first tick arrives.
        UpdateTime(TimeManager.ServerTimestamp);

        // The notice is requested only when a server with a non-empty index is known; otherwise
        // the content stays empty.
        if(User.Server != null && !string.IsNullOrEmpty(User.Server.index))
        {
            var url = Config.GetServerNoticeUrl(Convert.ToInt32(User.Server.index));
            _JDHttp.Instance.Send("", url,OnData);
        }
    }

    void OnData(string response, string errorMsg)
    {
        if (errorMsg != null)
        {
            // On a request error the alert is shown and the content keeps the empty text set in
            // OnShow.
            Alert.Ok(Lang.Get("获取服务器公告失败:")+errorMsg);
            return;
        }
        P_ServerNotice info = JsonMapper.ToObject<P_ServerNotice>(response);
        if (info != null && info.news != null)
        {
            _content.text = info.news.news;
        }
    }

    private void UpdateTime(long curtime)
    {
        // Remaining seconds are clamped at zero, so an end of 1000 with a current time of 1300
        // shows 0 rather than -300.
        _countDown.text = string.Format(Lang.Get("服务器维护中，预计<Color=#ffcc00ff>{0}</Color> 后开放"), GLobal.TimeFormat(Math.Max(0, _endts-curtime), false, true));
    }
    protected override void OnClose()
    {
        TimeManager.Instance.TimePassSecond -= UpdateTime;
    }
}
