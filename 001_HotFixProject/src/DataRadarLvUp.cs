/*
 * Looks up radar upgrade config by upgrade level and exposes wire costs, the extra-upgrade flag
 * and a value multiplier; each getter goes through GetData, which throws on an unknown level.
 */
using System;
using System.Collections.Generic;

public class DataRadarLvUp {
    public Dictionary<int, cfg_radar_upgrade> Data { get; private set; }

    public void Init(Dictionary<int, cfg_radar_upgrade> data) {
        Data = data;
    }

    public cfg_radar_upgrade GetData(int upgradeLv) {
        cfg_radar_upgrade data;
        Data.TryGetValue(upgradeLv, out data);
        if (data == null) {
            throw new Exception("can't find cfg_radar_upgrade upgradeLv=" + upgradeLv);
        }
        return data;
    }

    public int GetNeedWire(int upgradeLv) {
        return GetData(upgradeLv).need_wire;
    }

    public bool GetExtraUp(int upgradeLv) {
        return GetData(upgradeLv).extra_upgrade;
    }

    public int GetReturnWire(int upgradeLv) {
        return GetData(upgradeLv).return_wire;
    }

    /// <summary>
    /// Returns a multiplier rather than the raw rate, so a value_add_rate of 0.2 gives 1.2.
    /// </summary>
    public float GetValueAddRate(int upgradeLv) {
        return 1 + GetData(upgradeLv).value_add_rate;
    }
}
