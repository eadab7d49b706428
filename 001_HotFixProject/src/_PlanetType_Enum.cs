/*
 * Maps server land_type codes to PlanetType values, both for general classification and for finer
 * NPC and resource subtypes, without any server request. It also declares the P_AutoShipHeal data
 * record.
 */
using System.Collections.Generic;

public class P_AutoShipHeal {
	public int in_attack;
	public int soldier;
	public int ship_id;
	public int status;
}

public class PlanetTypeID {
	/// <summary>
	/// GetTypeID returns the first key it meets for a type. NPC and Res each have four keys here,
	/// and PlanetTypes not listed give 0.
	/// </summary>
	static Dictionary <int, PlanetType> _list = new Dictionary<int, PlanetType> {
		{ 1001, PlanetType.NPC },
		{ 1301, PlanetType.NPC },
		{ 1201, PlanetType.NPC },
		{ 1101, PlanetType.NPC },
		{ 10001, PlanetType.Player },
		{ 501, PlanetType.GREAT_WALL },
		{ 304, PlanetType.Res },
		{ 303, PlanetType.Res },
		{ 302, PlanetType.Res },
		{ 301, PlanetType.Res },
		{ 201, PlanetType.Pirate }
	};

	public static int GetTypeID(PlanetType type) {
		foreach (var one in _list) {
			if (one.Value == type) {
				return one.Key;
			}
		}
		return 0;
	}

	/// <summary>
	/// 暂时用于本地查找，不做服务器请求
	/// </summary>
	/// <param name="land_type">Land.</param>
	/// <param name="land_lv">Land level.</param>
	public static PlanetType GetNpcPlanetType_Detail(int land_type, int land_lv)
	{	
		// Any other land_type stays NPC. For 1001 the level picks the subtype, e.g. level 12 is in
		// 11 to 14 and gives NPC_JingyingJun, while levels above 19 stay NPC.
		var type = PlanetType.NPC; 
		switch (land_type) {
		case 1001:
			if (land_lv < 5) {
				type = PlanetType.NPC_Ying;
			} else if (land_lv >= 5 && land_lv <= 8) {
				type = PlanetType.NPC_Xian;
			} else if (land_lv >= 9 && land_lv <= 10) {
				type = PlanetType.NPC_Jun;
			} else if (land_lv >= 11 && land_lv <= 14) {
				type = PlanetType.NPC_JingyingJun;
			} else if (land_lv >= 15 && land_lv <= 18) {
				type = PlanetType.NPC_Fu;
			} else if(land_lv == 19){
				type = PlanetType.NPC_Zhou;
			}
			break;
		case 1101:
			type = PlanetType.NPC_Ming;
			break;
		case 1201:
			type = PlanetType.NPC_Huang;
			break;
		case 1301:
			type = PlanetType.NPC_Du;
			break;
		}
		return type;
	}
	/// <summary>
	/// 暂时用于本地查找，不做服务器请求
	/// </summary>
	public static PlanetType GetResPlanetType_Detail(int land_type)
	{
		// 304 and every other unlisted code fall to the generic Res type.
		switch (land_type) {
		case 301:
			return PlanetType.Res_Metal;
		case 302:
			return PlanetType.Res_Crystal;
		case 303:
			return PlanetType.Res_Energy;
		case 305:
			return PlanetType.Res_Kryp;
		default:
			return PlanetType.Res;
		}
	}
    public static PlanetType GetPlanetType(int land_type)
    {
        // Exact codes are checked first, then ranges in the default branch: 1001 to 1999 give NPC,
        // 301 to 399 give Res and 502 to 599 give FarmRes. Anything else, e.g. 0 or 10002, stays
        // Undefined.
        PlanetType result = PlanetType.Undefined;
        switch (land_type)
        {
            case 201:
                result = PlanetType.Pirate;
                break;
            case 202:
                result = PlanetType.ThroneGuard;
                break;
            case -1:
                result = PlanetType.Grid;
                break;
            case 501:
                result = PlanetType.GREAT_WALL;
                break;
            case 10001:
                {
                    result = PlanetType.Player;
                    
                    break;
                }
            default:
                if (land_type > 1000 && land_type < 2000)
                {
                    result = PlanetType.NPC;
                }
                else if (land_type > 300 && land_type < 400)
                {
                    result = PlanetType.Res;
                }
                else if (land_type > 501 && land_type < 600)
                {
                    result = PlanetType.FarmRes;
                }
                break;
        }
        return result;
    }
	public PlanetTypeID () {
	}
	
}
