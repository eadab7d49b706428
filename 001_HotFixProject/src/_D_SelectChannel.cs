/*
 * Shows a small dialog of sign-in channel buttons, each of which reports a fixed channel string to
 * a callback stored by OnShow. The Twitter button is always hidden, and the Game Center button is
 * shown only when the platform reports "ios". Choosing a channel closes the dialog and then fires
 * the callback once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_SelectChannel : Dialog
{
	#region UI_AUTO

	private Button _btnFacebook;
	private Button _btnTwitter;
	private Button _btnGmail;
	private Button _btnGameCenter;

	#endregion

	private Action<string> _onSelectCallback;

	#region Default

	protected override void InitRef()
	{
		_btnFacebook = UguiExtension.FindButton(transform, "Main/Main/facebook", true);
		_btnTwitter = UguiExtension.FindButton(transform, "Main/Main/twitter", true);
		_btnGmail = UguiExtension.FindButton(transform, "Main/Main/google", true);
		_btnGameCenter = UguiExtension.FindButton(transform, "Main/Main/gamecenter", true);
	}

	public override bool IsFullScreen()
	{
		return false;
	}

	protected override void OnCreate()
	{
		_btnFacebook.onClick.AddListener(() =>
		{
			OnSelectChannel("facebook");
		});
		_btnTwitter.onClick.AddListener(() =>
		{
			OnSelectChannel("twitter");
		});
		_btnGmail.onClick.AddListener(() =>
		{
			OnSelectChannel("google");
		});
		_btnGameCenter.onClick.AddListener(() =>
		{
			OnSelectChannel("gamecenter");
		});

		_btnTwitter.gameObject.SetActive(false);

		var platform = PlatformSdk.GetInstance().GetPlatformOSType();
		_btnGameCenter.gameObject.SetActive(platform == "ios");
	}

	#endregion

	/// <summary>
	/// Must be called after the dialog is shown; otherwise a click only closes it.
	/// </summary>
	public void OnShow(Action<string> onSelectCallback)
	{
		_onSelectCallback = onSelectCallback;
	}

	private void OnSelectChannel(string channel)
	{
		// The dialog closes before the callback runs. The callback is then cleared, so it fires at
		// most once per OnShow, and a null callback just closes the dialog.
		Close();
		if (_onSelectCallback != null)
		{
			_onSelectCallback(channel);
			_onSelectCallback = null;
		}
	}
}
