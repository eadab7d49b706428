/*
 * Fetches the player's push-notification switches from the server into static state, then binds a
 * settings panel of toggles to them. InitDefault sends "getAppPush" and copies ten server keys
 * into a fixed-order int array. A panel built afterwards reads the stored dictionary to set each
 * toggle's starting state. Each toggle click then rewrites one slot and sends the whole array back
 * with "setAppPush". The auto-add-soldier toggle is the exception: it lives only in PlayerPrefs
 * under the user's uid and defaults to on.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class _GameSetting_Push
{
    /// <summary>
    /// Length of _pushSetting. Index 0 is night through index 9 res_collect_finish, the same order
    /// used by InitDefault and by the SetEnable indexes in InitEvent.
    /// </summary>
    const int MAX_PUSH_COUNT = 10;

    #region  option UI
    private _SetFunctionEnable night;
    private _SetFunctionEnable base_attacked_by;
    private _SetFunctionEnable spy_by;
    private _SetFunctionEnable tech_finish;
    private _SetFunctionEnable building_lv_up;
    private _SetFunctionEnable work_shop_finish;
    private _SetFunctionEnable produce_soldier_finish;
    private _SetFunctionEnable tili_full;
    private _SetFunctionEnable tax_full;
    private _SetFunctionEnable res_collect_finish;
    private _SetFunctionEnable _autoAddSoldier;
    Transform transform = null;
    #endregion
    /// <summary>
    /// Static, so every panel instance shares it. It stays null until InitDefault's callback runs,
    /// and SetEnable sends its whole contents each time.
    /// </summary>
    static int[] _pushSetting = null;
    /// <summary>
    /// Raw server map that InitSet reads for starting states. SetEnable changes only _pushSetting,
    /// so this keeps the values from the last InitDefault.
    /// </summary>
    static Dictionary<string, int> _data = null;
    public _GameSetting_Push(Transform trs)
    {
        transform = trs;
        _autoAddSoldier = new _SetFunctionEnable(transform.Find("AutoAddSoldier"));
        night = new _SetFunctionEnable(transform.Find("Night"));
        base_attacked_by = new _SetFunctionEnable(transform.Find("BeAttacked"));
        spy_by = new _SetFunctionEnable(transform.Find("BeInvestigated"));
        tech_finish = new _SetFunctionEnable(transform.Find("TechnologyCompletion "));
        building_lv_up = new _SetFunctionEnable(transform.Find("BuildingLvUp"));
        work_shop_finish = new _SetFunctionEnable(transform.Find("MaterialCompletion"));
        produce_soldier_finish = new _SetFunctionEnable(transform.Find("RecruitmentCompletion"));
        tili_full = new _SetFunctionEnable(transform.Find("FullTili"));
        tax_full = new _SetFunctionEnable(transform.Find("FullCollection"));
        res_collect_finish = new _SetFunctionEnable(transform.Find("ResCollection"));
        // InitSet indexes _data, so InitDefault's callback must have run before this constructor;
        // otherwise _data is null.
        InitSet();
        InitEvent();

    }

    /// <summary>
    /// The callback reads each key with the Dictionary indexer, so a key missing from the reply
    /// throws KeyNotFoundException and ca is not invoked.
    /// </summary>
    public static void InitDefault(Action ca = null)
    {
        Rpc.Send<Dictionary<string, int>>("getAppPush", Json.ToJsonString(), (data) =>
        {
            _data = data;
            // A fresh array is built on every reply, replacing whatever an earlier call or
            // SetEnable left there.
            _pushSetting = new int[MAX_PUSH_COUNT];
            _pushSetting[0] = _data["night"];
            _pushSetting[1] = _data["base_attacked_by"];
            _pushSetting[2] = _data["spy_by"];
            _pushSetting[3] = _data["tech_finish"];
            _pushSetting[4] = _data["building_lv_up"];
            _pushSetting[5] = _data["work_shop_finish"];
            _pushSetting[6] = _data["produce_soldier_finish"];
            _pushSetting[7] = _data["tili_full"];
            _pushSetting[8] = _data["tax_full"];
            _pushSetting[9] = _data["res_collect_finish"];
            // Lets the caller wait for the reply, for example before building the panel that
            // depends on _data.
            if (ca != null)
                ca();
        });
    }
    /// <summary>
    /// Every push toggle forwards enable/disable to SetEnable with its fixed slot; changing an
    /// index here without changing InitDefault's order would send the switch to the wrong server
    /// key.
    /// </summary>
    private void InitEvent()
    {
        night.OnEnableClick(() =>
        {
            SetEnable(true, 0);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 0);
        });

        base_attacked_by.OnEnableClick(() =>
        {
            SetEnable(true, 1);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 1);
        });

        spy_by.OnEnableClick(() =>
        {
            SetEnable(true, 2);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 2);
        });

        tech_finish.OnEnableClick(() =>
        {
            SetEnable(true, 3);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 3);
        });

        building_lv_up.OnEnableClick(() =>
        {
            SetEnable(true, 4);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 4);
        });

        work_shop_finish.OnEnableClick(() =>
        {
            SetEnable(true, 5);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 5);
        });

        produce_soldier_finish.OnEnableClick(() =>
        {
            SetEnable(true, 6);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 6);
        });

        tili_full.OnEnableClick(() =>
        {
            SetEnable(true, 7);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 7);
        });

        tax_full.OnEnableClick(() =>
        {
            SetEnable(true, 8);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 8);
        });

        res_collect_finish.OnEnableClick(() =>
        {
            SetEnable(true, 9);
        }).OnDisableClick(() =>
        {
            SetEnable(false, 9);
        });

		//战前自动加兵
        _autoAddSoldier.OnEnableClick(() =>
        {
            // Stored per uid as 1 or 0, so different accounts on one device keep separate choices;
            // nothing is sent to the server for this switch.
            PlayerPrefs.SetInt(User.Uid + "_autoAddSoldier", 1);
			MessageManager.Show(Lang.Get("战前自动补兵已开启"));
        }).OnDisableClick(() =>
        {
            PlayerPrefs.SetInt(User.Uid + "_autoAddSoldier", 0);
			MessageManager.Show(Lang.Get("战前自动补兵已关闭"));
		});
    }

    /// <summary>
    /// Only a stored value of exactly 1 shows as on; any other number shows off. The auto-add key
    /// falls back to 1 when nothing was saved yet.
    /// </summary>
    private void InitSet()
    {
        _autoAddSoldier.SetDefaultState(PlayerPrefs.GetInt(User.Uid + "_autoAddSoldier", 1) == 1);
        // The GamePushSetting strings are the same keys InitDefault reads by literal.
        night.SetDefaultState(_data[GamePushSetting.night] == 1);
        base_attacked_by.SetDefaultState(_data[GamePushSetting.base_attacked_by] == 1);
        spy_by.SetDefaultState(_data[GamePushSetting.spy_by] == 1);
        tech_finish.SetDefaultState(_data[GamePushSetting.tech_finish] == 1);
        building_lv_up.SetDefaultState(_data[GamePushSetting.building_lv_up] == 1);
        work_shop_finish.SetDefaultState(_data[GamePushSetting.work_shop_finish] == 1);
        produce_soldier_finish.SetDefaultState(_data[GamePushSetting.produce_soldier_finish] == 1);
        tili_full.SetDefaultState(_data[GamePushSetting.tili_full] == 1);
        tax_full.SetDefaultState(_data[GamePushSetting.tax_full] == 1);
        res_collect_finish.SetDefaultState(_data[GamePushSetting.res_collect_finish] == 1);
    }


    /// <summary>
    /// 设置权限
    /// </summary>
    /// <param name="_enable"></param>
    private void SetEnable(bool _enable, int index)
    {
        // The slot changes locally before the request and is not rolled back by this code.
        // Disabling spy_by (index 2) from all-on sends the JSON array [1,1,0,1,1,1,1,1,1,1].
        _pushSetting[index] = _enable ? 1 : 0;

        // The confirmation message appears only in the reply callback, using the _enable value
        // captured for this click.
        Rpc.Send<P_None>("setAppPush", LitJson.JsonMapper.ToJson(_pushSetting), (data) => 
        {
            if (_enable)
            {
                MessageManager.Show(Lang.Get("已开启此推送"));
            }
            else
            {
                MessageManager.Show(Lang.Get("已关闭此推送"));
            }
        });
    }
}

/// <summary>
/// 推送消息
/// </summary>
public static class GamePushSetting
{
    /// <summary>
    /// These strings must match the keys in the "getAppPush" reply. They are mutable static fields,
    /// not constants.
    /// </summary>
    public static string night = "night";
    public static string base_attacked_by = "base_attacked_by";
    public static string spy_by = "spy_by";
    public static string tech_finish = "tech_finish";
    public static string building_lv_up = "building_lv_up";
    public static string work_shop_finish = "work_shop_finish";
    public static string produce_soldier_finish = "produce_soldier_finish";
    public static string tili_full = "tili_full";
    public static string tax_full = "tax_full";
    public static string res_collect_finish = "res_collect_finish";
}
