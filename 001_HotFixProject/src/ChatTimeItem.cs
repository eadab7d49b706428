/*
 * Shows a message's timestamp, converted to server time, as month-day hour:minute.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatTimeItem : ListItem
{
	private Text _textTime;

	public override void OnCreate()
	{
		_textTime = transform.Find<Text>("Text_time");
	}

	public void Refresh(P_Chat data)
	{
		var time = TimeManager.ToServerDateTime(data.ts);
		// D2 zero-pads each part, so 7 March at 9:05 becomes "03-07 09:05".
		_textTime.text = string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}", time.Month, time.Day, time.Hour, time.Minute);
	}
}
