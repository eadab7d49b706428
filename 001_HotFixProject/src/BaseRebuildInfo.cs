/*
 * Keeps the base-rebuild record with its parsed reward list, and decides when to show the rebuild
 * dialog. Begin resets state and hooks three events. A server push with opcode 2045 refetches the
 * record through Refresh, which feeds Init. A finished construction can raise the local senior
 * rebuild count. Loading completion calls IsRebuild, which opens or refreshes the dialog when the
 * reward list is non-empty.
 */
using System;
using System.Collections.Generic;

///
/// 基地重建信息
///
public class BaseRebuildInfo : UniqueModule {

		public List<RewardItem> RewardList;
		public P_BaseRebuildItem Info;
		/// <summary>
		/// Stays false until the first IsRebuild call, so a push that arrives before loading
		/// finishes refreshes data without opening the dialog.
		/// </summary>
		private bool _loaded = false;
		public override void Begin ()
		{
				Info = new P_BaseRebuildItem ();
				RewardList = new List<RewardItem> ();
				_loaded = false;
				EventCenter.Instance.Push.AddListener ((int opcode ,string jsonString)=>{
						if(opcode == 2045) {
								Refresh(()=>{
									EventCenter.Instance.BaseMoveByAtk.Broadcast();
									if(_loaded) IsRebuild();
								});
						}
				});

				EventCenter.Instance.ConstructingFinish.AddListener (p_info=>{
						// Changes the cached count locally, with no server round trip, and only
						// for building position 8 at level 4 or above.
						if(p_info.building_pos == 8 && Uinfo.Instance.Building.GetBuildingInfo(8).building_level >= 4) {
								Info.senior_rebuild_count += 1;
						}
				});

				EventCenter.Instance.LoadingFinish.AddListener(()=>{
						this.IsRebuild();
				});
		}
		public void IsRebuild()
		{
				_loaded = true;
				if(Uinfo.Instance.BaseRebuild.GetBaseRebuildCount() > 0){
						if(DialogManager.IsDialogShown("_D_BaseRebuild")){
								DialogManager.GetInstanceOfDialog<_D_BaseRebuild>().RefreshUi();
						}else{
								DialogManager.Show<_D_BaseRebuild>().OnShow();
						}
				}
		}
		public void Init(P_BaseRebuildItem data)
		{
				RewardList.Clear ();
				this.Info = data;

				// A null record or an empty reward string leaves RewardList empty, so
				// GetBaseRebuildCount returns 0 and no dialog opens.
				if (null != data && !String.IsNullOrEmpty (data.reward)) {
						string[] list = data.reward.Split(',');
						foreach(string itemData in list){
								RewardItem item = new RewardItem(itemData);
								RewardList.Add(item);
						}
				}
		}

		public void Refresh(System.Action callback)
		{
				Rpc.SendWithTouchBlocking<P_BaseRebuildItem> ("getBaseBattleRobBackInfo", null, (data) => {
						Init (data);
						if(null != callback){
								callback();
						}
				});
		}

		public void GetAward(System.Action callback)
		{
				Rpc.SendWithTouchBlocking<List<P_Item3>> ("getBaseBattleRobBackReward", null, (data) => {
						string rewardStr = GlobalUtils.ToItemStr3(data);
						Uinfo.Instance.AddItem(rewardStr, true, false);
						MessageManager.ShowRewards(rewardStr);
						if(null != callback){
								callback();
						}
				});
		}

		public int GetBaseRebuildCount()
		{
				return RewardList.Count;
		}

}
