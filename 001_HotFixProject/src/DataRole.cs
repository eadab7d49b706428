/*
 * Serves role level config by level, including cumulative experience, and loads player head and
 * body sprites by icon index.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataRole {
    Dictionary<int, cfg_lv_role> _data;

    public void Init(Dictionary<int, cfg_lv_role> data) {
        _data = data;
    }

    public cfg_lv_role GetData(int lv) {
        cfg_lv_role data;
        _data.TryGetValue(lv, out data);
        if (data == null) {
            throw new KeyNotFoundException("Can't find the RoleLv data, lv = " + lv);
        }
        return data;
    }

    public int GetNeedExpTotal(int lv) { // 到达lv级总共需要的经验
        // Sums role_exp for levels 1 through lv - 1, so lv 3 adds levels 1 and 2; lv 1 or lower
        // returns 0, and a missing level throws.
        int total = 0;
        for(int i = 1; i < lv; i++){
            total += GetData(i).role_exp;
        }
        return total;
    }

    // 本级需要经验
    public int GetNeedExp(int lv) {
        return GetData(lv).role_exp;
    }

    public Sprite GetHeadIcon(int iconId) {
        // Icon ids are zero-based while sprite names are one-based with three digits, so iconId 4
        // loads 'user/user_005'.
        var sprite = "user/user_" + (iconId + 1).ToString("000");
        var icon = AssetBundleLoader.Load<Sprite>(sprite);
        if (icon == null) {
            throw new System.Exception("Undefiend player head icon: " + sprite);
        }
        return icon;
    }

    public Sprite GetBodyIcon(int iconId) {
        // Padded to three digits, as for the head icon.
        var sprite =  "user/user_" + (iconId +1).ToString("000");
        var icon = AssetBundleLoader.Load<Sprite>(sprite);
        if (icon == null) {
            throw new System.Exception("Undefiend player head icon: " + sprite);
        }
        return icon;
    }

    //是否通知
    public bool NeedShowLvUpDia(int lv) {
        cfg_lv_role data;
        // Unlike GetData, this and the two methods below use TryGetValue without a null check, so
        // an unknown level throws NullReferenceException when the field is read.
        _data.TryGetValue(lv, out data);
        return data.remind == 1;
    }

    public string GetDesc(int lv) {
        cfg_lv_role data;
        _data.TryGetValue(lv, out data);

        return data.desc;
    }    

    public string GetReward(int lv) {
        cfg_lv_role data;
        _data.TryGetValue(lv, out data);

        return data.reward;
    }      
}
