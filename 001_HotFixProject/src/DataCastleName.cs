using System.Collections.Generic;

/// <summary>
/// Names of world areas (rows with planet_id 0) and NPC planets.
/// </summary>
public class DataCastleName
{
    List<cfg_npc_castle_name> _data = new List<cfg_npc_castle_name>();
    readonly Dictionary<int, string> _areaCache = new Dictionary<int, string>();
    readonly Dictionary<int, string> _planetCache = new Dictionary<int, string>();

    public void Init(List<cfg_npc_castle_name> data)
    {
        _data = data;
        ClearCache();
    }

    /// <summary>
    /// Names are cached translated; clearing lets a language change take effect.
    /// </summary>
    public void ClearCache()
    {
        _areaCache.Clear();
        _planetCache.Clear();
    }

    /// <summary>
    /// Name of an area; areas without a row get a numbered name.
    /// </summary>
    public string GetAreaName(int area)
    {
        string name;
        if (_areaCache.TryGetValue(area, out name)) return name;
        name = null;
        foreach (var row in _data)
        {
            if (row.planet_id == 0 && row.area == area)
            {
                name = row.name;
                break;
            }
        }
        if (string.IsNullOrEmpty(name))
        {
            name = string.Format(Lang.Get("{0}星区"), area);
        }
        _areaCache[area] = name;
        return name;
    }

    /// <summary>
    /// Name of an NPC planet; "" when it has none.
    /// </summary>
    public string GetPlanetName(int planetId)
    {
        string name;
        if (_planetCache.TryGetValue(planetId, out name)) return name;
        name = "";
        foreach (var row in _data)
        {
            if (row.planet_id == planetId && planetId != 0)
            {
                name = row.name ?? "";
                break;
            }
        }
        _planetCache[planetId] = name;
        return name;
    }

    public string GetPlanetName(int x, int y)
    {
        return GetPlanetName(WorldPositionCul.XY_to_CastleId(x, y));
    }
}
