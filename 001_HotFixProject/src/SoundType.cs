/// <summary>
/// Integer sound ids. For the low ranges, the number in an ID_ name is not its value: ID_1003 is 1,
/// ID_2001 is 8 and ID_3001 is 11. Callers must therefore use the constants and never the number
/// read from a name. Background tracks and ID_ entries are declared out of value order, and gaps
/// such as 47 and 57 have no constant.
/// </summary>
public static class SoundType
{
	public const int ST_None = 0;
	public const int ID_1003 = 1;
	public const int Bg_01 = 2;
	public const int Bg_02 = 3;
	public const int Bg_04 = 4;
	public const int Bg_05 = 45;
	public const int Bg_06 = 46;
	public const int ID_3031 = 96;
	public const int ID_3032 = 97;
	public const int ID_3033 = 98;
	public const int ID_2001 = 8;
	public const int ID_2002 = 9;
	public const int ID_2003 = 7;
	public const int ID_2004 = 10;
	public const int ID_2005 = 13;
	public const int ID_2006 = 14;
	public const int ID_2007 = 16;
	public const int ID_2008 = 24;
	public const int ID_2009 = 25;
	public const int ID_2010 = 26;
	public const int ID_2011 = 27;
	public const int ID_2012 = 28;
	public const int ID_2018 = 63;
	public const int ID_2017 = 62;
	public const int ID_2037 = 82;
	public const int ID_2038 = 83;
	public const int ID_2039 = 84;
	public const int ID_2040 = 85;
	public const int ID_2041 = 86;
	public const int ID_2043 = 88;
	public const int ID_2044 = 89;
	public const int ID_2045 = 90;
	public const int ID_2046 = 91;
	public const int ID_2047 = 92;
	public const int ID_2048 = 93;
	public const int ID_2049 = 94;
	public const int ID_2050 = 95;
	public const int ID_2051 = 100;
	public const int ID_2052 = 101;
	public const int ID_2053 = 66;
	public const int ID_2054 = 71;
	public const int ID_2056 = 106;
	public const int ID_2013 = 32;
	public const int ID_2014 = 33;
	public const int ID_2015 = 38;
	public const int ID_2016 = 17;
	public const int ID_2019 = 64;
	public const int ID_2020 = 65;
	public const int ID_2028 = 73;
	public const int ID_2029 = 74;
	public const int ID_2034 = 79;
	public const int ID_2055 = 105;
	public const int ID_3001 = 11;
	public const int ID_3002 = 12;
	public const int ID_3003 = 15;
	public const int ID_3004 = 19;
	public const int ID_3005 = 20;
	public const int ID_3006 = 21;
	public const int ID_3007 = 22;
	public const int ID_3008 = 23;
	public const int ID_3009 = 29;
	public const int ID_3010 = 30;
	public const int ID_3011 = 36;
	public const int ID_3012 = 37;
	public const int ID_3013 = 31;
	public const int ID_3014 = 43;
	public const int ID_3015 = 44;
	/// <summary>
	/// ID_3016, ID_3021 and ID_3026 all hold 52, so they resolve to the same sound id and cannot be
	/// separate case labels in one switch.
	/// </summary>
	public const int ID_3016 = 52;
	public const int ID_3017 = 48;
	public const int ID_3018 = 49;
	public const int ID_3019 = 50;
	public const int ID_3020 = 51;
	public const int ID_3021 = 52;
	public const int ID_3022 = 58;
	public const int ID_3023 = 59;
	public const int ID_3024 = 60;
	public const int ID_3025 = 61;
	public const int ID_3026 = 52;
	public const int ID_3027 = 53;
	public const int ID_3028 = 54;
	public const int ID_3029 = 55;
	public const int ID_3030 = 56;
	public const int ID_4001 = 5;
	public const int ID_4002 = 18;
	public const int ID_4003 = 34;
	public const int ID_4004 = 35;
	public const int ID_5001 = 6;
	public const int ID_5002 = 39;
	public const int ID_5003 = 40;
	public const int ID_5004 = 41;
	public const int ID_5005 = 42;
	public const int ID_2022 = 67;
	public const int ID_2023 = 68;
	public const int ID_2030 = 75;
	public const int ID_2031 = 76;
	public const int ID_2032 = 77;
	public const int ID_2033 = 78;
	public const int ID_2035 = 80;
	public const int ID_2036 = 81;
	/// <summary>
	/// From 10001 to 10012, the skill sound ids equal the number in their own names, unlike the
	/// lower ranges.
	/// </summary>
	public const int ID_10001 = 10001;//技能音效-力场屏障
	public const int ID_10002 = 10002;//技能音效-随室调整
	public const int ID_10003 = 10003;//技能音效-裂隙拉锯
	public const int ID_10004 = 10004;//技能音效-后矩阵效应
	public const int ID_10005 = 10005;//技能音效-冰冻光炮
	public const int ID_10006 = 10006;//技能音效-激活准备status1
	public const int ID_10007 = 10007;//技能音效-能量回收
	public const int ID_10008 = 10008;//技能音效-光子核心
	public const int ID_10009 = 10009;//技能音效-临击点技能	
	public const int ID_10010 = 10010;//技能音效-拉格朗日拦截技能攻击geometry			
	public const int ID_10011 = 10011;//技能音效-专家维修	
	public const int ID_10012 = 10012;

	/// <summary>
	/// These aliases take the ID_ constants' values, so building_click is 14, building_unlock is 16
	/// and military_uplevel is 24. Changing one of those ID_ constants also changes its alias.
	/// </summary>
	public const int building_click = ID_2006; // 点击建筑
	public const int building_unlock = ID_2007; // 建筑解锁
	public const int military_uplevel = ID_2008; // 生产/科研完成
}
