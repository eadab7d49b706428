/*
 * Caches the player's state record and handles the state-build action and state-info translation.
 * Refresh replaces Info from the server. Build patches Info's level and experience from the reply,
 * updates the daily counter, honour and resources locally, then broadcasts UpdateStateBuild.
 * Translations are kept in a per-instance dictionary so repeated requests skip the network.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class StateInfo : UniqueModule
{
    Dictionary<string, P_TransMsg> _dictrans;

    public P_State Info { get; private set; }

    public void Refresh(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_State>("getStateInfo", null, (data) =>
        {
            Info = data;
            if (callback != null)
                callback();
        });
    }

    public void Build(Action<int, int> callback)
    {
        Rpc.SendWithTouchBlocking<P_StateBuild>("doStateBuild", null, (data) =>
        {
            // The daily build count is raised before the config lookup, so exp is read for the new
            // count at the level the server returns. For example, count 2 becomes 3 and the entry
            // for (state_lv, 3) is used; a missing entry gives 0.
            Uinfo.Instance.DailyAction.Info.state_build++;
            cfg_state_build stateBuild = Cfg.State.GetData(data.state_lv, Uinfo.Instance.DailyAction.Info.state_build);
            int addExp = (stateBuild == null) ? 0 : stateBuild.exp;
            Info.state_exp = data.state_exp;
            Info.state_lv = data.state_lv;

            Uinfo.Instance.Player.AddHonor(data.face);
            // need_items holds the build cost; each parsed item is subtracted from the resource
            // type with the same id.
            foreach (P_Item item in GlobalUtils.ParseItem(data.need_items))
            {
                Uinfo.Instance.Res.AddRes((ResType)item.id, -item.count);
            }

            EventCenter.Instance.UpdateStateBuild.Broadcast();
            if (callback != null)
            {
                callback(addExp, data.face);
            }
        });
    }
    public Sprite GetStateMiniIcon(int state = 0)
    {
        // state 0 means the player's own state, taken from Info.
        if (state == 0)
            return AssetBundleLoader.Load<Sprite>(WorldUtils._StateMiniButtonPath[Info.state]);
        else
            return AssetBundleLoader.Load<Sprite>(WorldUtils._StateMiniButtonPath[state]);
    }
    public void TranslateStateInfo(string text, string target, Action<P_TransMsg> callback)
    {
        if (_dictrans == null)
        {
            _dictrans = new Dictionary<string, P_TransMsg>(1);
        }
        // Translations are cached by source text and target language; only the target language is sent.
        string key = target + "\n" + text;
        if (_dictrans.ContainsKey(key))
        {
            // A cached hit calls back synchronously, before this method returns.
            callback(_dictrans[key]);
            return;
        }
        Rpc.Send("translateStateInfo", Json.ToJsonString(target), (JsonData message) =>
        {
            if ((int)message[0] == 1)
            {
                P_TransMsg stateTrans = Rpc.ToObject<P_TransMsg>(message[1]);
                // Checked again because two requests for the same key can both miss the cache
                // before either reply arrives, and Add would throw on the second.
                if (!_dictrans.ContainsKey(key))
                {
                    _dictrans.Add(key, stateTrans);
                }
                callback(stateTrans);
            }
            else
            {
                // On failure, callback receives null before the default error handler runs.
                callback(null);
                BaseRpc.DefaultErrorHandle(message[1].ToString());
            }
        }, false);
    }
}
