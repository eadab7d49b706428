/*
 * Holds one ship's server data and derives values from it through the Cfg.Ship tables. The integer
 * type field decides which attack stat counts: 1 uses cannon, 2 missile, 3 and 4 laser, and 5
 * plane. GetFirePower, SetFirePower, GetAttackGrowth and CaculateBattlePoint all pick the stat
 * that way. The growth getters rebuild qua_param and stat_mod_arr on every call from qua, star_lv
 * and ship_id, so those fields must point at valid config rows first. The equipment helpers read
 * from Uinfo.Instance.ShipYard, keyed by ship_id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class P_ShipInfo {
	public int ship_id;						// 船的id, 关联船配置表 
	public int uid;							// 用户uid
	public int ship_lv;						// 船的等级      (暂未使用)
	public int ship_exp;					// 船的经验	  (暂未使用)
	public int status;						// 状态  0在船厂  1进队编  2出征 3采矿
	public int in_attack;					// 加入进攻队列的序号，-1为在舰队中不进攻
	public float atk_interval;				// 攻击间隔(编辑该船处理器加成的)
	public int team_id;						// 队伍id
	public int hit;							// 命中（暂未用）
	public int miss;						// 闪避 （暂未用）
	public int cannon;						// 火炮（舰船） 秒伤
	public int laser;						// 脉冲炮（战机） 秒伤
	public int missile;						// 导弹（战机） 秒伤
	public int plane;						// 战机（航母） 秒伤
	public int shield;						// 舰船护盾（舰船）护盾值
	public int anti_aircraft;				// 舰船防空火力（舰船）防空值
	public int type;						// 类型  1-炮艇 2-导弹驱逐 3-集群战机 4-隐形轰炸机 5-航母
	public int hp;							// 战机 耐久 （航母是耐久，正式数据搞到ship_max_hp中了）
	public int hp_max;						// 最大hp（战机和航母有最大值不然可以一直修得久）
	public int star_lv;						// 阶级
	public int disable_update_star;			// 1:不能再升级飞机 （聚合飞机的标志）
	public int qua;                         // 暂时没用
	public int seq;                         // 暂时没用
	public int gold;						// 升级花费
	public int firePower;					// 该船炮瞄： 上面的 cannon, laser, missile，plane 中对应该船类型的那个
    public int battlePoint;                 // 战力由客户端计算
    private double cannonGrowth;
    private double laserGrowth;
    private double missileGrowth;
    private double planeGrowth;
    private double shieldGrowth;
    private double aircraftGrowth;
    private double hpGrowth;
    private double qua_param;
    private string[] stat_mod_arr;
	public string tech_clone = "";		    // 该船克隆技术类型eg:"1|2|3,4|5|6" (暂时没使用)
	public int max_star_lv = 4;			    // 该船最大star_lv上限

	/// <summary>
	/// Returns the number of rows in ShipQuaData, which is the upper bound for qua.
	/// </summary>
	public int GetMaxQua() { //取得上限
		return Cfg.Ship.ShipQuaData.Count;
	}

	/// <summary>
	/// A ship_id of 0 marks an empty record.
	/// </summary>
	public bool IsEmpty() {
		return ship_id == 0;
	}

	// 船排序： 类型 --> 阶级
	public int CompareTo(P_ShipInfo other) {
        // Reads type and star_lv from the config rows, not from this object's fields, and puts
        // higher values first. For example, a type 5 ship against a type 1 ship returns -1, so the
        // type 5 ship sorts ahead. Equal type and star_lv returns 0.
        cfg_battle_ship myShipCfd = Cfg.Ship.GetPlayerShipData(this.ship_id);
        cfg_battle_ship yourShipCkd = Cfg.Ship.GetPlayerShipData(other.ship_id);
        int myShipType = myShipCfd.type;
        int yourShipType = yourShipCkd.type;
		if (myShipType < yourShipType) {
			return 1;
		}else if (myShipType > yourShipType) {
			return -1;
		}else {
			int myStar_lv = myShipCfd.star_lv;
			int yourStar_lv = yourShipCkd.star_lv;
			if (myStar_lv < yourStar_lv) {
				return 1;
			}else if (myStar_lv > yourStar_lv) {
				return -1;
			}
		}
		return 0;
	}

	// 取得对应船类型口上的那个炮数值
	public int GetFirePower(){
		// Only a nonzero firePower is treated as cached. If the selected stat is 0, it is looked
		// up again on every call. An unknown type returns 0 without caching.
		if(firePower != 0) return firePower;
		switch(type){
		case 1:
			firePower = cannon;
			return cannon;
		case 2:
			firePower = missile;
			return missile;
		case 3:
		case 4:
			firePower = laser;
			return laser;
		case 5:
			firePower = plane;
			return plane;
		default:
			return 0;
		}
	}
	//计算属性成长所需的参数
    public void CaculatePowerGrowth() {
        // qua_param is ship_qua_mod plus ship_qua_step_mod times star_lv. stat_mod is split on
        // '|', and its slots are read as 0 cannon, 1 laser, 2 missile, 3 plane, 4 shield, 5
        // aircraft and 6 hp.
        qua_param = Convert.ToDouble(Cfg.Ship.ShipQuaData[qua].ship_qua_mod + Cfg.Ship.ShipQuaData[qua].ship_qua_step_mod * star_lv);
        stat_mod_arr = Cfg.Ship.PlayerData[ship_id].stat_mod.Split('|');
    }

    // 取得对应船类型的秒伤成长值
    public double GetAttackGrowth() {
        // Each growth is qua_param times the stat_mod entry divided by 10000. For example,
        // qua_param 2 with an entry of 5000 gives 1.0. All four attack growths are stored, but
        // only the one for the ship's type is returned.
        CaculatePowerGrowth();
        cannonGrowth = qua_param * int.Parse(stat_mod_arr[0]) / 10000.0;
        laserGrowth = qua_param * int.Parse(stat_mod_arr[1]) / 10000.0;
        missileGrowth = qua_param * int.Parse(stat_mod_arr[2]) / 10000.0;
        planeGrowth = qua_param * int.Parse(stat_mod_arr[3]) / 10000.0;
	    switch(type){
			case 1:
			return cannonGrowth;
			case 3:
			case 4:
				return laserGrowth;
			case 2:
				return missileGrowth;
			case 5:
				return planeGrowth;
			default:
				return 0;
		}
	}

    // 取得防空火力的成长值
    public double GetAircraftGrowth() {
        CaculatePowerGrowth();
        // This reads slot 5, so stat_mod needs at least six '|'-separated parts. GetHpGrowth needs
        // seven.
        aircraftGrowth = qua_param * int.Parse(stat_mod_arr[5]) / 10000.0;
        return aircraftGrowth;
    }

    // 取得护盾的成长值
    public double  GetShieldGrowth() {
        CaculatePowerGrowth();
        shieldGrowth = qua_param * int.Parse(stat_mod_arr[4]) / 10000.0;
        return shieldGrowth;
    }

    // 取得HP的成长
    public double GetHpGrowth() {
        CaculatePowerGrowth();
        hpGrowth = qua_param * int.Parse(stat_mod_arr[6]) / 10000.0;
        return hpGrowth;
    }

	// 设置对应的船类型口上的炮数值值
	public void SetFirePower(int value){
		// Keeps the cache and the stat for the ship's type in step. For an unknown type, only
		// firePower changes.
		firePower = value;
		switch(type){
            case 1:
                cannon = value;
                break;
            case 3:
            case 4:
                laser = value;
                break;
            case 2:
                missile = value;
                break;
            case 5:
                plane = value;
                break;
		}
	}

    public int CaculateBattlePoint()
    {
        // Each stat is scaled against the ShipFight row for this type as value*100/reference,
        // using integer division. For example, type 1 with cannon 500 against a reference of 250
        // adds 200, and shield 300 against 100 adds 300, for a total of 500. A reference of 0
        // skips that term.
        var fightCfg = Cfg.Ship.ShipFight[this.type];
        var power = 0;
        if(this.type == 1)
        {
            if(fightCfg.cannon > 0)
                power += this.cannon * 100 / fightCfg.cannon;
        }
        else if(this.type == 3 || this.type == 4)
        {
            if (fightCfg.laser > 0)
                power += this.laser * 100 / fightCfg.laser;
        }
        else if(this.type == 2)
        {
            if (fightCfg.missile > 0)
                power += this.missile * 100 / fightCfg.missile;
        }
        else if(this.type == 5)
        {
            if (fightCfg.plane > 0)
                power += this.plane * 100 / fightCfg.plane;
        }
        if(this.shield > 0 && fightCfg.shield > 0)
           power += this.shield * 100 / fightCfg.shield;

        if(this.anti_aircraft > 0 && fightCfg.anti_aircraft > 0)
           power += this.anti_aircraft * 100 / fightCfg.anti_aircraft;

        if(this.hp_max > 0 && fightCfg.hp > 0)
        power += this.hp_max * 100 / fightCfg.hp; 

        this.battlePoint = power;

        return power;
    }

    public List<P_ShipEquip> GetEquips() {
        // The list comes from the shipyard, keyed by ship_id. It is not stored on this object.
        return Uinfo.Instance.ShipYard.GetShipEquip(ship_id);
    }
    public bool HasEquipType(EquipType type) {
        // Does a linear scan, and returns true at the first equip whose e_id matches.
        var equips = GetEquips();
        for (int i = 0; i < equips.Count; i++) {
            if (equips[i].e_id == type) {
                return true;
            }
        }
        return false;
    }

    public string GetEquipTypeName() {
        // Types 1, 3 and 4 share one label, and types 2 and 5 share another. Any other type gets
        // an empty string.
        if (type == 1 || type == 3 || type == 4) {
            return Lang.Get("激光秒伤");
        }
        else if (type == 5 || type == 2) {
            return Lang.Get("制空秒伤");
        }
        else {
            return string.Empty;
        }
    }

    public ShipAttributeType GetShipPowerType() {
        // Every type other than 1, 3 and 4, including unknown ones, maps to AirCraft.
        if (type == 1 || type == 3 || type == 4) {
            return ShipAttributeType.Laser;
        }
        return ShipAttributeType.AirCraft;
    }

	public override string ToString()
	{
		return string.Format("cannon={0},laser={1},missile={2},plane={3},shield={4},hp_max={5}", 
		                     cannon, laser, missile, plane, shield, hp_max);
	}
}
