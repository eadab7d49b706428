/*
 * Shows mail in two tabs: tab 0 holds class 1 (system) and tab 1 holds class 2 (normal), with
 * unread badges. The read-all and delete-all actions act on the current tab's class. OnShow always
 * returns to tab 0 but rebuilds the lists only when Dirty is set. Afterwards, new-mail, read and
 * delete events keep the badges and lists in step with Uinfo.Instance.Mail.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class _D_Email : DialogWithTabs
{	
	public override bool IsFullScreen ()
	{
		return true;
	}
	
	private Transform _rootsys;
	private Transform _rootnormal;
	private Text _textSysUnread;
	private Text _textNormalUnread;
	private Button _btnDeleteAll;
	private Button _btnReadAll;
	private Button _btnTab1;
	private TabViewBase _tab1;
	private Button _btnTab2;
	private TabViewBase _tab2;
	
	private _OpenlistEffect[] _openlistEffects;

	private ListView _listViewSys;
	private ListView _listViewNormal;

	protected override void InitRef()
	{	
		_btnDeleteAll = UI.Button("ButtonDeleteAll");
		_btnReadAll = UI.Button("ButtonReadAll");
		_textSysUnread = UI.Text("TextSysUnread");
		_textNormalUnread = UI.Text("TextNormalUnread");
		_rootsys = UI.Get<Transform>("List_System");
		_rootnormal = UI.Get<Transform>("List_Normal");
		_btnTab1 = UI.Button("Btn_Tab1");
		_tab1 = UI.Transform("Tab_1").gameObject.AddBehaviour<TabViewBase>();
		_btnTab2 = UI.Button("Btn_Tab2");
		_tab2 = UI.Transform("Tab_2").gameObject.AddBehaviour<TabViewBase>();

		_openlistEffects = new [] {
			new _OpenlistEffect(UguiExtension.Find<Transform>(transform,"Tab_1/List_System/Viewport/ContentSys",true)),
			new _OpenlistEffect(UguiExtension.Find<Transform>(transform,"Tab_2/List_Normal/Viewport/Content_1",true))
		};
	}
	
	protected override void OnCreate()
	{
		base.OnCreate ();
		RegisterTab (_tab1, _btnTab1);
		RegisterTab (_tab2, _btnTab2);
		// Both list views must exist before OnShow or any mail event runs, since every refresh
		// path uses them.
		_listViewSys = ListView.Create<_MailListItem>(_rootsys);
		_listViewNormal = ListView.Create<_MailListItem>(_rootnormal);
		EventCenter.Instance.NewMailRead.AddListener(RefreshMailMetaInfo);
		EventCenter.Instance.MailDelete.AddListener(RefreshMailList);
		EventCenter.Instance.NewMail.AddListener((P_Mail mail) => {
			RefreshMailMetaInfo();
			RefreshMail(false);
		});	
		_btnDeleteAll.onClick.AddListener (()=>{
			var alert = Alert.YesNo(Lang.Get("是否删除所有已读邮件？"));
			alert.SetYesCallback(()=>{
				// The tab index maps to a mail class: tab 1 is class 2, and any other index is
				// class 1.
				int mailClass = 1;
				if (TabHelper.CurrentTabIndex == 1)
				{
					mailClass = 2;
				}
				Game.Instance.AudioManager.PlaySound(AudioType.Sfx, 20, 1f, 0f, 0f, 1f, true);
				alert.Close();
				Uinfo.Instance.Mail.DeleteAll(mailClass, deleteCount => {
					var listItems = _listViewSys._listItems;
					if (mailClass == 2)
					{
						listItems = _listViewNormal._listItems;
					}
					var mailInfos = Uinfo.Instance.Mail.Info;
					var itemCount = listItems.Count;
					// Items are walked backwards so that removing one does not shift the ones
					// still to be checked. An item is removed when its mail is no longer in
					// Mail.Info.
					for (int i = itemCount - 1; i > -1; i--) {
						var item = listItems[i] as _MailListItem;
						if (! mailInfos.Contains(item.Info))
						{
							item.RemoveFromList();
						}
					}
					if (deleteCount > 0)
					{
						MessageManager.Show(Lang.Get("成功删除邮件{0}封"), deleteCount);
					}
					else
					{
						MessageManager.Show(Lang.Get("没有需要删除的邮件"));
					}
				});
			});
		});
		_btnReadAll.onClick.AddListener (()=>{
			int mailClass = 1;
			if (TabHelper.CurrentTabIndex == 1)
			{
				mailClass = 2;
			}
			// Nothing is sent when the class has no unread mail.
			if (Uinfo.Instance.Mail.HasAllMailsRead(mailClass))
			{
				return;
			}
			Uinfo.Instance.Mail.ReadAll(mailClass, () => {
				var listItems = _listViewSys._listItems;
				if (mailClass == 2)
				{
					listItems = _listViewNormal._listItems;
				}
				for (int i = 0; i < listItems.Count; i ++)
				{
					
					var item = listItems[i] as _MailListItem;
					item.SetReadState(true);
					item.SetPrizePreViewFalse();
				}
				// Broadcasting NewMailRead triggers RefreshMailMetaInfo, so the badges update.
				EventCenter.Instance.NewMailRead.Broadcast(0);
			});
		});
		helpType = HelpType.Mail;
	}

	protected override void OnTabSwitch(int oldTabIndex, int newTabIndex)
	{
		switch (newTabIndex) {
		case 0:
			_listViewSys.ScrollRect.verticalNormalizedPosition = 1;
			break;
		case 1:
			_listViewNormal.ScrollRect.verticalNormalizedPosition = 1;
			break;
		}
		// The open effect restarts on every switch, keyed by the new tab index, which matches the
		// two entries of _openlistEffects.
		_openlistEffects[newTabIndex].StartEff();
	}

	private int _tabindex;
	
	public void OnShow()
	{
		_tabindex = 0;
		
		_listViewSys.ScrollRect.verticalNormalizedPosition = 1;
		_listViewNormal.ScrollRect.verticalNormalizedPosition = 1;
		
		SwitchTab(_tabindex);
		_openlistEffects[_tabindex].StartEff();
		
		// The tab and scroll reset above happen on every show. The full rebuild happens only when
		// the mail data is marked dirty.
		if (! Dirty) {
			return;
		}
		RefreshMailMetaInfo();
		RefreshMail(true);
		Dirty = false;
	}

	private void RefreshMail(bool showEffect)
	{
		// Rebuilds both lists from scratch. The mail class comes from config by mtype, and any
		// class other than 1 or 2 throws, aborting the rebuild.
		_listViewNormal.Clear();
		_listViewSys.Clear();
		var mails = Uinfo.Instance.Mail.Info;
		for (int i = 0; i < mails.Count; i ++)
		{
			var mail = mails[i];
			int mclass = Cfg.Mail.GetMailClass(mail.mtype);
			_MailListItem item;
			switch (mclass) {
			case 1:
				item = _listViewSys.AddItem<_MailListItem>();
				break;
			case 2:
				item = _listViewNormal.AddItem<_MailListItem>();
				break;
			default:
				throw new Exception("Undefiend mail type: " + mclass);
			}
			item.Refresh(mail);

			// On the first build each item starts with an x scale of 0. New mail added later keeps
			// its normal scale.
			if (showEffect) {
				item.transform.localScale = new Vector3(0f, 1f, 1f);
			}
		}	
		return;
	}
	
	private void RefreshMailMetaInfo(int mid = 0)
	{
		var _mi = Uinfo.Instance.Mail;
		// Each badge's parent is hidden when its unread count is zero or less.
		int unread = _mi.MetaInfo.sys_unread;
		if (unread > 0) {
			_textSysUnread.text = unread + "";
			_textSysUnread.transform.parent.gameObject.SetActive(true);
		} else {
			_textSysUnread.transform.parent.gameObject.SetActive(false);
		}
		unread = _mi.MetaInfo.report_unread;
		if (unread > 0) {
			_textNormalUnread.text = unread + "";
			_textNormalUnread.transform.parent.gameObject.SetActive(true);
		} else {
			_textNormalUnread.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Handles MailDelete for one class, removing items whose mail has left Mail.Info and walking
	/// backwards for the same reason as delete-all.
	/// </summary>
	private void RefreshMailList(int mailClass)
	{
		var listItems = _listViewSys._listItems;
		if (mailClass == 2)
		{
			listItems = _listViewNormal._listItems;
		}
		var infos = Uinfo.Instance.Mail.Info;
		var itemCount = listItems.Count;
		for (int i = itemCount - 1; i > -1; i--) {
			var item = listItems[i] as _MailListItem;
			if (! infos.Contains(item.Info))
			{
				item.RemoveFromList();
			}
		}
	}

}
