/*
 * Turns numeric game codes (state, chief rank, resource type, building type or position) into
 * localized display text through Lang.Get. State and chief lookups are fixed switches. Building
 * names and descriptions come from two static dictionaries that GetDictionaryName and
 * GetDictionaryDes build lazily on first use. Each entry's text is fetched from Lang.Get when its
 * dictionary is built, so the cached strings stay unchanged until SetDictionaryValue clears both
 * caches and the next lookup rebuilds them. Descriptions for mines and warehouses are templates
 * filled at call time with values from Cfg.
 */
using System;
using System.Collections.Generic;

public static class GameText
{
	/// <summary>
	/// Maps a state code to its localized name. Codes 0 and -1 share one name, and any code outside
	/// -1..3 throws instead of returning empty text.
	/// </summary>
	public static string GetStateName(int state)
	{
		switch (state)
		{
		case 0:
		case -1:
			return Lang.Get("海盗");
		case 1:
			return Lang.Get("帝国");
		case 2:
			return Lang.Get("联邦");
		case 3:
			return Lang.Get("共和国");
		default:
			throw new Exception("Undefind state name:" + state);
		}
	}

	/// <summary>
	/// Uses the same codes as GetStateName but reads the keys with the "_2" suffix, so the two
	/// switches must be extended together.
	/// </summary>
	public static string GetStateNameAbbr(int state)
	{
		switch (state)
		{
		case 0:
		case -1:
			return Lang.Get("海盗_2");
		case 1:
			return Lang.Get("帝国_2");
		case 2:
			return Lang.Get("联邦_2");
		case 3:
			return Lang.Get("共和国_2");
		default:
			throw new Exception("Undefind state name:" + state);
		}
	}

	/// <summary>
	/// Only chief codes 0 to 3 are accepted; any other code throws.
	/// </summary>
	public static string GetChiefName(int chief)
	{
		switch (chief)
		{
		case 0:
			return Lang.Get("平民");
		case 1:
			return Lang.Get("总司令");
		case 2:
			return Lang.Get("副司令");
		case 3:
			return Lang.Get("军长");
		default:
			throw new Exception("Undefind chief name:" + chief);
		}
	}

    public static string GetElectionLevelName(int mid)
    {
        // For mid 4 this yields the localized word followed by "-4".
        return Lang.Get("关卡") + "-" + mid;
    }

    /// <summary>
    /// Warehouses (31-33) fill a three-slot template: {0} is storage from Cfg.Warehouse, {1} is the
    /// resource word and {2} is the fight amount, with both numbers passed through
    /// GLobal.NumFormat. Mines (1-3) fill {0} with the resource word and {1} with Cfg.ResBuilding
    /// output, casting buildingType directly to ResType. lv defaults to 0 and is used only by these
    /// six cases.
    /// </summary>
    public static string GetBuildingDesc(int buildingType, int lv = 0)
	{
		// The description cache is not filled until the first description request.
		if (_buildingDesc == null)
		{
			GetDictionaryDes();
		}
		if (buildingType == 31)
		{
			return string.Format(_buildingDesc[buildingType], GLobal.NumFormat(Cfg.Warehouse.GetStorage(buildingType, lv)), Lang.Get("金属"), GLobal.NumFormat(Cfg.Warehouse.GetFightNum(buildingType, lv)));
		}
		if (buildingType == 32)
		{
			return string.Format(_buildingDesc[buildingType], GLobal.NumFormat(Cfg.Warehouse.GetStorage(buildingType, lv)), Lang.Get("晶体"), GLobal.NumFormat(Cfg.Warehouse.GetFightNum(buildingType, lv)));
		}
		if (buildingType == 33)
		{
			return string.Format(_buildingDesc[buildingType], GLobal.NumFormat(Cfg.Warehouse.GetStorage(buildingType, lv)), Lang.Get("能源"), GLobal.NumFormat(Cfg.Warehouse.GetFightNum(buildingType, lv)));
		}
		if (buildingType == 1)
		{
			return string.Format(_buildingDesc[buildingType], Lang.Get("金属"), Cfg.ResBuilding.GetResOutput((ResType)buildingType, lv));
		}
		if (buildingType == 2)
		{
			return string.Format(_buildingDesc[buildingType], Lang.Get("晶体"), Cfg.ResBuilding.GetResOutput((ResType)buildingType, lv));
		}
		if (buildingType == 3)
		{
			return string.Format(_buildingDesc[buildingType], Lang.Get("能源"), Cfg.ResBuilding.GetResOutput((ResType)buildingType, lv));
		}
		string desc;
		// Any other type returns its stored text unformatted. A type missing from the dictionary,
		// such as 99, falls back to the key-0 entry instead of throwing.
		if (_buildingDesc.TryGetValue(buildingType, out desc) && desc != null)
		{
			return desc;
		}
		return _buildingDesc[0];
	}

	/// <summary>
	/// Returns an empty string for any ResType other than the three listed.
	/// </summary>
	public static string GetResName(ResType type)
	{
		string text = string.Empty;
		switch (type)
		{
		case ResType.Crystal:
			return Lang.Get("晶体");
		case ResType.Energy:
			return Lang.Get("能源");
		case ResType.Metal:
			return Lang.Get("金属");
		default:
			return text;
		}
	}

	/// <summary>
	/// Unlike GetBuildingDesc, an unknown position has no fallback here and throws.
	/// </summary>
	public static string GetBuildingName(int buildingPos)
	{
		if (_buildingName == null)
		{
			GetDictionaryName();
		}
		string value = null;
		_buildingName.TryGetValue(buildingPos, out value);
		if (value == null)
		{
			throw new Exception("Can't find the building name, buildingPos = " + buildingPos);
		}
		return value;
	}

	/// <summary>
	/// Clears both caches, so the next GetBuildingName or GetBuildingDesc call rebuilds them with
	/// fresh Lang.Get text.
	/// </summary>
	public 	static void SetDictionaryValue()
	{
		_buildingName = null;
		_buildingDesc = null;
	}

	/// <summary>
	/// Keys 21-23 reuse one template with counts 1-3. Keys 101-116, 201-216 and 301-316 append the
	/// slot number to a localized mine word, so 105 gives that word followed by "5". Dictionary.Add
	/// throws on a repeated key, so each key may appear only once.
	/// </summary>
	private static void GetDictionaryName()
	{
		Dictionary<int, string> dictionary = new Dictionary<int, string>();
		dictionary.Add(0, "UnKnown Building");
		dictionary.Add(21, string.Format(Lang.Get("第{0}兵营"), 1));
		dictionary.Add(22, string.Format(Lang.Get("第{0}兵营"), 2));
		dictionary.Add(23, string.Format(Lang.Get("第{0}兵营"), 3));
		dictionary.Add(6, Lang.Get("研究中心"));
		dictionary.Add(28, Lang.Get("材料工厂"));
		dictionary.Add(10, Lang.Get("指挥中心"));
		dictionary.Add(8, Lang.Get("军港"));
		dictionary.Add(9, Lang.Get("贸易舰"));
		dictionary.Add(32, Lang.Get("晶体仓库"));
		dictionary.Add(33, Lang.Get("能源仓库"));
		dictionary.Add(31, Lang.Get("金属仓库"));
		dictionary.Add(11, Lang.Get("雷达站"));
		dictionary.Add(2, Lang.Get("晶体矿场"));
		dictionary.Add(3, Lang.Get("能源矿场"));
		dictionary.Add(1, Lang.Get("金属矿场"));
		dictionary.Add(7, Lang.Get("战舰工厂"));
		dictionary.Add(26, Lang.Get("星际议会"));
		dictionary.Add(101, Lang.Get("金属矿") + 1);
		dictionary.Add(102, Lang.Get("金属矿") + 2);
		dictionary.Add(103, Lang.Get("金属矿") + 3);
		dictionary.Add(104, Lang.Get("金属矿") + 4);
		dictionary.Add(105, Lang.Get("金属矿") + 5);
		dictionary.Add(106, Lang.Get("金属矿") + 6);
		dictionary.Add(107, Lang.Get("金属矿") + 7);
		dictionary.Add(108, Lang.Get("金属矿") + 8);
		dictionary.Add(109, Lang.Get("金属矿") + 9);
		dictionary.Add(110, Lang.Get("金属矿") + 10);
		dictionary.Add(111, Lang.Get("金属矿") + 11);
		dictionary.Add(112, Lang.Get("金属矿") + 12);
		dictionary.Add(113, Lang.Get("金属矿") + 13);
		dictionary.Add(114, Lang.Get("金属矿") + 14);
		dictionary.Add(115, Lang.Get("金属矿") + 15);
		dictionary.Add(116, Lang.Get("金属矿") + 16);
		dictionary.Add(201, Lang.Get("晶体矿") + 1);
		dictionary.Add(202, Lang.Get("晶体矿") + 2);
		dictionary.Add(203, Lang.Get("晶体矿") + 3);
		dictionary.Add(204, Lang.Get("晶体矿") + 4);
		dictionary.Add(205, Lang.Get("晶体矿") + 5);
		dictionary.Add(206, Lang.Get("晶体矿") + 6);
		dictionary.Add(207, Lang.Get("晶体矿") + 7);
		dictionary.Add(208, Lang.Get("晶体矿") + 8);
		dictionary.Add(209, Lang.Get("晶体矿") + 9);
		dictionary.Add(210, Lang.Get("晶体矿") + 10);
		dictionary.Add(211, Lang.Get("晶体矿") + 11);
		dictionary.Add(212, Lang.Get("晶体矿") + 12);
		dictionary.Add(213, Lang.Get("晶体矿") + 13);
		dictionary.Add(214, Lang.Get("晶体矿") + 14);
		dictionary.Add(215, Lang.Get("晶体矿") + 15);
		dictionary.Add(216, Lang.Get("晶体矿") + 16);
		dictionary.Add(301, Lang.Get("能源矿") + 1);
		dictionary.Add(302, Lang.Get("能源矿") + 2);
		dictionary.Add(303, Lang.Get("能源矿") + 3);
		dictionary.Add(304, Lang.Get("能源矿") + 4);
		dictionary.Add(305, Lang.Get("能源矿") + 5);
		dictionary.Add(306, Lang.Get("能源矿") + 6);
		dictionary.Add(307, Lang.Get("能源矿") + 7);
		dictionary.Add(308, Lang.Get("能源矿") + 8);
		dictionary.Add(309, Lang.Get("能源矿") + 9);
		dictionary.Add(310, Lang.Get("能源矿") + 10);
		dictionary.Add(311, Lang.Get("能源矿") + 11);
		dictionary.Add(312, Lang.Get("能源矿") + 12);
		dictionary.Add(313, Lang.Get("能源矿") + 13);
		dictionary.Add(314, Lang.Get("能源矿") + 14);
		dictionary.Add(315, Lang.Get("能源矿") + 15);
		dictionary.Add(316, Lang.Get("能源矿") + 16);
 		// The field is assigned only after every entry is added, so if a Lang.Get call throws
 		// partway it stays null and the next lookup retries the build.
 		_buildingName = dictionary;
	}

	/// <summary>
	/// Keyed by building type; null until GetDictionaryDes runs and again after SetDictionaryValue.
	/// </summary>
	private static Dictionary<int, string> _buildingDesc;

	/// <summary>
	/// Keyed by building position code; null until GetDictionaryName runs and again after
	/// SetDictionaryValue.
	/// </summary>
	private static Dictionary<int, string> _buildingName;

	private static void GetDictionaryDes()
	{
		Dictionary<int, string> dictionary = new Dictionary<int, string>();
		dictionary.Add(0, "UnKnown Building");
		dictionary.Add(21, string.Format(Lang.Get("基地内建造的第{0}座兵营，用于征召后备士兵"), 1));
		dictionary.Add(22, string.Format(Lang.Get("基地内建造的第{0}座兵营，用于征召后备士兵"), 2));
		dictionary.Add(23, string.Format(Lang.Get("基地内建造的第{0}座兵营，用于征召后备士兵"), 3));
		dictionary.Add(6, Lang.Get("进行资源、战斗和基地建设等领域的基础应用研究"));
		dictionary.Add(28, Lang.Get("生产装备改装所需的材料"));
		dictionary.Add(10, Lang.Get("基地光脑所在建筑，制约着所有建筑的等级发展"));
		dictionary.Add(8, Lang.Get("军港停泊着您的所有战舰。\n军港等级越高，防守战舰的数量越多、等级越高、实力越强。\n每次升级军港，基地都会获得一次高级重建家园的次数。"));
		// The three warehouse entries keep their placeholders so GetBuildingDesc can fill them on
		// each call.
		dictionary.Add(31, Lang.Get("每次基地被击飞，可保护{0}{1}，使其不被他人掠夺。每次击飞敌方基地，最多可掠夺{2}{1}。"));
		dictionary.Add(32, Lang.Get("每次基地被击飞，可保护{0}{1}，使其不被他人掠夺。每次击飞敌方基地，最多可掠夺{2}{1}。"));
		dictionary.Add(33, Lang.Get("每次基地被击飞，可保护{0}{1}，使其不被他人掠夺。每次击飞敌方基地，最多可掠夺{2}{1}。"));
		// The mine template uses {0} twice, so the resource word appears both before and after the
		// output amount.
		dictionary.Add(1, Lang.Get("开采{0}，每小时产出{1}{0}"));
		dictionary.Add(2, Lang.Get("开采{0}，每小时产出{1}{0}"));
		dictionary.Add(3, Lang.Get("开采{0}，每小时产出{1}{0}"));
		dictionary.Add(26, Lang.Get("星际议会内含星矿局，神盾局，王座厅"));
		_buildingDesc = dictionary;
	}
}
