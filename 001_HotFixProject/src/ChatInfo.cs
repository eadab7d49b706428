/*
 * Translates chat messages through the translateMsg request, either one at a time or in a batch.
 * _msgNeedTrans maps message ids to messages waiting for translation. Each P_Chat carries
 * translating, translated and translate_fail flags, which prevent duplicate requests and cause
 * failed messages to be skipped. Translated entries leave the map with a per-id finish event, and
 * a batch also ends with TransFinish.
 */
using System.Text;
using LitJson;
using System.Collections.Generic;

public class ChatInfo : UniqueModule
{

		/// <summary>
		/// Begin must run before use, because it creates this map and the string builder.
		/// </summary>
		public Dictionary<int, P_Chat> _msgNeedTrans;

		private StringBuilder _sb;
		private bool _first;
		
		public override void Begin ()
		{
				base.Begin ();
				this._msgNeedTrans = new Dictionary<int, P_Chat> (8);			
				this._sb = new StringBuilder ();			
		}
		
		public void TranslateOneMsg (P_Chat msg, string langCode)
		{
				// Nothing is sent for a message that is already translated or in flight.
				if (msg.translated || msg.translating)
						return;
				msg.translating = true;
				EventCenter.Instance.TranslateMsgId.Broadcast (msg.msgid);
				Rpc.Send ("translateMsg", Json.ToJsonString (msg.msgid.ToString (), "", langCode), message => {
						// A first element other than 1 means failure. The message is flagged as
						// failed, so TranslateMsgList will skip it.
						if ((int)message [0] != 1) {
								msg.translated = false;
								msg.translating = false;	
								msg.translate_fail = true;
								return;
						}
						List<P_TransMsg> trans = Rpc.ToObject< List<P_TransMsg> > (message [1]);
						for ( int i = 0 ; i < trans.Count ; i++) {
								msg.trans_msg = trans[0].trans;
								msg.lang=trans[0].source;
								msg.translated = true;
								msg.translating = false;
								if(_msgNeedTrans.ContainsKey(msg.msgid))
									_msgNeedTrans.Remove(msg.msgid);
								EventCenter.Instance.TranslateMsgIdFinish.Broadcast (trans[0].id);
						}
						// A reply that leaves the id out makes it eligible for a later request.
						msg.translating = false;
				}, false, false, 0);
				
		}


		public void TranslateMsgList ( string langCode)
		{

				if (this._msgNeedTrans.Count == 0)
						return;
				// Clears the shared builder, and _first records whether a comma is needed before
				// the next id.
				this._sb.Length = 0;
				this._first = true;
				foreach (KeyValuePair<int, P_Chat> item in  this._msgNeedTrans) {
						// Only entries that are untranslated, not in flight and not failed are
						// sent. For example, pending entries 5 and 7 give "5,7".
						if (!item.Value.translated && !item.Value.translating && !item.Value.translate_fail) {
								if (!this._first)
										this._sb.Append (",");
								this._sb.Append (item.Key);
								item.Value.translating = true;
								EventCenter.Instance.TranslateMsgId.Broadcast (item.Key);
								this._first = false;
						}
				}
				
				string _idsString = this._sb.ToString ();
				// When nothing is eligible, no request is sent.
				if(string.IsNullOrEmpty(_idsString))
					return;
				Rpc.Send ("translateMsg", Json.ToJsonString (_idsString, "", langCode), message => {
						if ((int)message [0] != 1) {
								// On failure, every entry in the map is flagged as failed.
								foreach (KeyValuePair<int, P_Chat> item in  this._msgNeedTrans) {
										item.Value.translated = false;
										item.Value.translating = false;
										item.Value.translate_fail = true;
								}
						} else {
								List<P_TransMsg> trans = Rpc.ToObject< List<P_TransMsg> > (message [1]);
								for ( int i = 0 ; i < trans.Count ; i++) {
										// Entries are updated by id from the reply and then
										// removed, and ids no longer in the map are ignored. If 5
										// and 7 were sent and only 5 comes back, 5 is removed and
										// 7 stays in the map.
										if(!this._msgNeedTrans.ContainsKey(trans[i].id))
											continue;
										this._msgNeedTrans [trans[i].id].trans_msg = trans [i].trans;
										this._msgNeedTrans [trans[i].id].lang = trans [i].source;
										this._msgNeedTrans [trans[i].id].translated = true;
										this._msgNeedTrans [trans[i].id].translating = false;
										this._msgNeedTrans.Remove (trans [i].id);
										EventCenter.Instance.TranslateMsgIdFinish.Broadcast (trans [i].id);
								}
								// Requested ids missing from the reply become eligible for a later request.
								foreach (string sentId in _idsString.Split (',')) {
										P_Chat pending;
										if (this._msgNeedTrans.TryGetValue (int.Parse (sentId), out pending) && pending.translating)
												pending.translating = false;
								}
								EventCenter.Instance.TransFinish.Broadcast ();
						}
				}, false, false, 0);
		}
	





}
