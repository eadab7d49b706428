/*
 * Shows a dialog listing game servers fetched through ServerList.Get, plus a separate row for the
 * current server. The list is refreshed on create, on each show, and on the RefreshServerList
 * event. Entries are reversed, and those with a nonzero uid are listed before those with uid 0. A
 * click closes the dialog and fires the one-shot callback. If the player is in game and picks a
 * server with a different index, a relogin is set up and the game logs out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_ServerList : Dialog
{
	#region UI_AUTO

	private ListView _serverList;
	private ServerListItem _currentServerItem;

	private Transform _currentSvc;

	#endregion

	private ServerInfo _currentServerInfo;

	private Action<ServerInfo> _onClickServer;

	#region Default

	protected override void InitRef()
	{
		_currentSvc = UguiExtension.Find<Transform>(transform, "Main/CurServer", true);
		_serverList = ListView.Create<ServerListItem>(transform.Find("Main/Scroll View"));
		
		// The current-server row reuses the list item type, bound to the fixed CurServer object
		// instead of a pooled list entry.
		_currentServerItem = new ServerListItem { gameObject = _currentSvc.gameObject };
		_currentServerItem.OnCreate();
	}

	public override bool IsFullScreen()
	{
		return false;
	}

	protected override void OnCreate()
	{
		RefreshServerList();
		MainEventCenter.Instance.RefreshServerList.AddListener(RefreshServerList);	
	}

	#endregion

	public void OnShow(ServerInfo curServerInfo, Action<ServerInfo> onClick)
	{
		_currentServerInfo = curServerInfo;
		_onClickServer = onClick;	
		// Refreshes after storing the current server, so the current-server row uses the new
		// value.
		RefreshServerList();
	}

	public void OnShowInGame()
	{
		_currentServerInfo = User.Server;
		RefreshServerList();
	}

	private void RefreshServerList()
	{
		ServerList.Get(ShowServerList);
	}

	private void ShowServerList(P_ServerList serverListInfo)
	{
		ServerInfo[] list = SortServerList(serverListInfo);
		int length = list.Length;
		// Cleared first, so repeated refreshes do not duplicate rows.
		_serverList.Clear();

		for (int i = 0; i < length; i++)
		{
			var serverInfo = list[i];
			// Two passes keep the reversed order within each group; for example, [A uid 3, B uid
			// 0, C uid 4] reverses to C, B, A and is listed as C, A, B.
			if (serverInfo.uid != 0)
			{
				_serverList.AddItem<ServerListItem>().Refresh(serverInfo, OnClickServerListItem);
			}
		}

		for (int i = 0; i < length; i++)
		{
			var serverInfo = list[i];
			if (serverInfo.uid == 0)
			{
				_serverList.AddItem<ServerListItem>().Refresh(serverInfo, OnClickServerListItem);
			}
		}

		_currentServerItem.Refresh(_currentServerInfo, OnClickServerListItem);
	}

	private ServerInfo[] SortServerList(P_ServerList list)
	{
		// Returns a new array in reverse order without sorting by any key; an empty server list
		// gives an empty array.
		ServerInfo[] newList = new ServerInfo[list.serverlist.Length];
		int i = 0;
		for (int index = list.serverlist.Length - 1; index >= 0 ; index--)
		{
			newList[i] = list.serverlist[index];
			i++;
		}
		return newList;
	}

	#region Handler

	public void OnClickServerListItem(ServerInfo serverInfo)
	{
		Close();
		// The callback is cleared after one use, so it fires at most once per OnShow.
		if (_onClickServer != null)
		{
			_onClickServer(serverInfo);
			_onClickServer = null;
		}
		// Picking the server already in use while in game only closes the dialog.
		if (Game.Instance.CurrentGameState == GameState.Game && serverInfo.index != User.Server.index)
		{
			User.AutoEntryGame = true;
			User.ReloginServer = serverInfo;
			Game.Instance.Logout();
		}
	}

	#endregion
}
