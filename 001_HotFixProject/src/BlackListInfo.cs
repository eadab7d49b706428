/*
 * Caches the player's chat block list and keeps it in step with server block and unblock calls.
 * Only Refresh assigns _blockList, so the other methods expect Refresh to have completed first.
 * Block and unblock change the cache only after the server replies.
 */
using System;
using System.Collections.Generic;
public class BlackListInfo : UniqueModule {
		List<P_Block> _blockList;
		
		public void Refresh(System.Action ac)
		{
				Rpc.SendWithTouchBlocking<List<P_Block>> ("getUserBlockUids",null,(data)=>{
						_blockList = data;
						if (null != ac) {
								ac();
						}
				});
		}
		
		public void BlockChatUid(P_Chat info,System.Action ac)
		{
				// Blocking oneself is rejected locally, before any request is sent.
				if (info.uid == User.Uid) {
						Alert.Ok (Lang.Get ("不能拉黑自己"));
						return;
				}
				Rpc.SendWithTouchBlocking("blockChatUid", Json.ToJsonString(info.uid),(data)=>{
						_blockList.Add(new P_Block(){
								buid = info.uid,
								uname = info.uname,
								ulevel = info.ulevel,
								ustate = info.ustate,
								uphoto = info.uphoto,
						});
						if (null != ac) {
								ac();
						}
				});
		}
		
		public void UnblockChatUid(int uid,System.Action ac)
		{
				Rpc.SendWithTouchBlocking("unblockChatUid", Json.ToJsonString(uid),(data)=>{
						// Walks backwards so that removals don't skip entries, which removes every
						// entry with this uid.
						for (int i = _blockList.Count -1; i >= 0; i--) {
								if (uid == _blockList[i].buid) {
										_blockList.Remove(_blockList[i]);
								}
						}
						if (null != ac) {
								ac();
						}
				});
		}
		
		public List<P_Block> GetBlackList()
		{
				return _blockList;
		}
		
		public bool IsBlocked(int uid)
		{
				for (int i = 0; i < _blockList.Count; i++) {
						if(_blockList[i].buid == uid) return true;
				}
				return false;
		}
}
