/*
 * Static settings for the world map, plus a lookup that gives each area index a level.
 */
using UnityEngine;


public class WorldConfig {
	/// <summary>
	/// 世界单位大小
	/// </summary>
	public static float UNIT_SIZE = 19f;

	/// <summary>
	/// 六边形边长为3.0，两边夹角sin60度，x增量为右边会减去sin60，左侧会加上sin60，y增量为cos60。
	/// </summary>
	public static float SIN = 0.5f;
	public static float COS = 0.866f;

	/// <summary>
	/// 保存有地块的位置，配置的视野大小。最大不超过8
	/// </summary>
	public static int SEE_RADIUS = 7;

	/// <summary>
	/// 中心区域下标
	/// </summary>
	public static int CENTER_AREA_INDEX = 12;

	//无海
	public static int GetAreaLevel(int area) {
		// Area 12 gives 2, the eight listed areas give 1, and any other index gives 0.
		if (area == 12) {
			return 2;
		}
		int[] otherAreaList = new int[] { 6, 7, 8, 11, 13, 16, 17, 18 };
		foreach (int item in otherAreaList) {
			if (item == area) {
				return 1;
			}
		}
		return 0;
	}
}
