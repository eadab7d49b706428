/*
 * Keeps two labels showing the server clock in hours and minutes, updated on every TimeManager
 * second tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ServerTime : JDBehaviour
{
    Text _textServerTime;
    Text _textServerTimeWorld;

    public override void Awake()
    {
        BelowDialogVisibility.Create(this.gameObject);

        _textServerTime = transform.Find<Text>("Text_ServerTime");
        _textServerTimeWorld = transform.Find<Text>("Text_ServerTimeWorld");
        // The handler is attached in Awake and writes the same text to both labels.
        TimeManager.Instance.TimePassSecond += (long longtime) =>
        {
            var dt = TimeManager.ServerDateTime;
            // D2 pads to two digits, so 7:05 shows as "07:05".
            var hour = string.Format("{0:D2}", dt.Hour);
            var minute = string.Format("{0:D2}", dt.Minute);
            _textServerTime.text = string.Format(Lang.Get("服务器时间 {0}:{1}"), hour, minute);
            _textServerTimeWorld.text = string.Format(Lang.Get("服务器时间 {0}:{1}"), hour, minute);
        };
    }

    void CheckVisible()
    {

    }
}
