/*
 * Wraps the radar attribute config table and turns an attribute id plus a quality into rich-text
 * descriptions. Init runs first: it splits each record's parameters and stores any ship-quality
 * unlock threshold on the record. Parameter values for a given quality are resolved once and
 * cached in each record's dic, and GetDescById and GetTips share that cache. GetAttrsDesc sorts a
 * player's extra attributes by the table's place column into the shared _order list, then joins
 * one line per attribute. The two StringBuilders and _order are reused across calls, so each call
 * to SortOrder(Dictionary) overwrites the list returned by the one before.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DataRadarAttribute {
    /// <summary>
    /// Condition type code whose second field is a minimum ship quality; it is the only condition
    /// type Init stores and IsActive checks.
    /// </summary>
    const int ShipQuaType = 100;
    public Dictionary<int, cfg_radar_attribute> Data { get; private set; }

    public void Init(Dictionary<int, cfg_radar_attribute> data) {
        Data = data;
        _sb = new StringBuilder();
        _sb2 = new StringBuilder();
        extra_list = new List<P_AttrIdQua>(3);
        _order = new List<int>(3);
        foreach (var item in data) {
            // Split once here so Resolve can later pick per-quality values out of each
            // comma-separated entry.
            item.Value.paramStrs = item.Value.desc_params.Split(',')
                ;
            // Each condition is 'type|value', and entries with fewer than two parts are ignored;
            // for example '100|3' stores a required ship quality of 3.
            var conditionStrs = item.Value.condition.Split(',');
            foreach (var condtion in conditionStrs) {
                var strs = condtion.Split('|');
                if(strs.Length >= 2) {
                    // The dictionary is created once for the first condition with two or more parts,
                    // so every listed condition is kept.
                    if (item.Value._dicCondition == null) {
                        item.Value._dicCondition = new Dictionary<int, int>(2);
                    }

                    int t;
                    if(!int.TryParse(strs[0], out t)) {
                        throw new Exception("cfg_radar_attribute condition var 0 wrong format attrId =" + item.Value.id);
                    }
                    if(t == ShipQuaType) {
                        int v;
                        if(!int.TryParse(strs[1], out v)) {
                            throw new Exception("cfg_radar_attribute condition var 1 wrong format attrId =" + item.Value.id);
                        }
                        item.Value._dicCondition[ShipQuaType] = v;
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// Throws instead of returning null, so every lookup built on it fails loudly on an unknown id.
    /// </summary>
    public cfg_radar_attribute GetDataById(int id) {
        cfg_radar_attribute data;
        Data.TryGetValue(id, out data);
        if (data == null) {
            throw new Exception("can't find cfg_radar_attribute id =" + id);
        }
        return data;
    }

    /// <summary>
    /// The sprite path is 'RadarSkill/' followed by icon and quality joined as digits, so icon 12
    /// with qua 3 gives 'RadarSkill/123'; an icon of 0 uses a fixed sprite instead.
    /// </summary>
    public Sprite GetAttrIcon(int id, int qua) {
        var data = GetDataById(id);
        var index = data.icon;
        string spName = "RadarSkill/" + index + qua;
        if (index == 0) {
            return AssetBundleLoader.Load<Sprite>("RadarSkill/90001");
        }
        return AssetBundleLoader.Load<Sprite>(spName);
    }

    public string GetName(int id) {
        var data = GetDataById(id);
        var name = data.name;
        return name;
    }

    public int GetOrder(int id) {
        var data = GetDataById(id);
        var order = data.place;
        return order;
    }

    /// <summary>
    /// Returns the name of the first key, in the dictionary's enumeration order, whose record type
    /// is 3, or empty if there is none; GetViceAttrName does the same for type 4. Any key that is
    /// not an int throws.
    /// </summary>
    public string GetMainAttrName(Dictionary<string, int> _extraAttr) {
        foreach (var item in _extraAttr) {
            int id;
            if (!int.TryParse(item.Key, out id)) {
                throw new Exception("can't parse _extraAttr to attr id =" + item.Key);
            }
            var data = GetDataById(id);
            if (data.type == 3) {
                var name = GetName(id);
                return name;
            }
        }
        return Constants.Empty;
    }

    public string GetViceAttrName(Dictionary<string, int> _extraAttr) {
        foreach (var item in _extraAttr) {
            int id;
            if (!int.TryParse(item.Key, out id)) {
                throw new Exception("can't parse _extraAttr to attr id =" + item.Key);
            }
            var data = GetDataById(id);
            if (data.type == 4) {
                var name = GetName(id);
                return name;
            }
        }        
        return Constants.Empty;
    }

    public string GetAttrsDesc(Dictionary<string, int> _extraAttr) {
        return GetAttrsDesc(_extraAttr, false, 0);
    }

    /// <summary>
    /// Keys of _extraAttr are attribute ids as strings and values are qualities. A nonzero shipQua
    /// routes through IsActive, so locked attributes get an unlock suffix and may be grayed; when
    /// shipQua is 0, gray is ignored.
    /// </summary>
    public string GetAttrsDesc(Dictionary<string, int> _extraAttr, bool gray, int shipQua) {
        if (_extraAttr == null) {
            return Constants.Empty;
        }
        // Fills the shared _order list that the loop reads. The lookup _extraAttr[item.ToString()]
        // needs keys in plain int form such as '5'; a key like '05' parses but then fails that
        // lookup.
        SortOrder(_extraAttr);
        _sb2.Length = 0;
        bool isFirst = true;
        foreach (var item in _order) {
            if (!isFirst) {
                _sb2.Append("\n");
            }
            string desc;
            if (shipQua != 0) {
                desc = GetDescById(item, _extraAttr[item.ToString()], gray, shipQua);
            } else {
                desc = GetDescById(item, _extraAttr[item.ToString()], false);
            }
            _sb2.Append(desc);
            isFirst = false;
        }
        var ret = _sb2.ToString();
        return ret;
    }

    //# 判定该被动技能是否生效， 
    //return 返回值为空则为生效， 否则显可以解锁显示条件
    public string IsActive(int id, int shipQua) {
        // Returns empty when shipQua is 0 or less, when no condition is stored, or when shipQua
        // meets the threshold. Otherwise it returns the color text for the required quality, which
        // callers append in parentheses; for example, threshold 3 with shipQua 2 returns the color
        // for quality 3.
        var dicCondition = GetDataById(id)._dicCondition;
        if (dicCondition != null && shipQua > 0) {
            if (dicCondition.ContainsKey(ShipQuaType)) {
                if (shipQua >= dicCondition[ShipQuaType]) {
                    return Constants.Empty;
                } else {
                    return Cfg.Ship.GetShipQuaColor(dicCondition[ShipQuaType]);
                }
            } else {
                return Constants.Empty;
            }
        } else {
            return Constants.Empty;
        }

    }

    public string GetDescById(int id, int qua, bool gray, int shipQua) {
        return GetDescById(id, qua, gray, IsActive(id, shipQua));
    }

    /// <summary>
    /// An empty str means the attribute is active; a non-empty str is the unlock condition text
    /// added after the description.
    /// </summary>
    public string GetDescById(int id, int qua, bool gray = false, string str = Constants.Empty) {
        var active = string.IsNullOrEmpty(str);
        var data = GetDataById(id);
        var desc = data.desc;

        // Parameters for a quality are resolved once and kept on the config record, where GetTips
        // reuses them.
        if (data.dic == null) {
            data.dic = new Dictionary<int, object[]>(2);
        }
        if (!data.dic.ContainsKey(qua)) {
            if (data.paramStrs == null || data.paramStrs.Length == 0) {
                throw new Exception("can't get cfg_radar_attribute params id=" + id);
            }
            // Quality becomes a zero-based column: with min_quality 2, qua 4 selects the third '|'
            // value of each parameter.
            if (qua - data.min_quality < 0) {
                throw new Exception("now qua should't less than min_quality cfg_radar_attribute id=" + id);
            }
            data.dic.Add(qua, Resolve(data.paramStrs, qua - data.min_quality));
        }
        try {
            // desc may not use more placeholders than there are parameters; a format failure is
            // rethrown with the record id.
            desc = string.Format(desc, data.dic[qua]);
        } catch (Exception) {
            throw new Exception("cfg_radar_attribute params count not fit id=" + id);
        }
        _sb.Length = 0;
        
        string colorCCStr;
        // The label is gray only when the attribute is locked and gray was requested; otherwise it
        // gets the highlight color.
        if (!active && gray) {//条件不符合， &&置灰
            colorCCStr = "#9A9A9AFF";
        } else {
            colorCCStr = "#00ffccff";
        }
            // Types 3 and 4 get localized main and vice skill labels; every other type shows the
            // record's name.
            if (data.type == 3) {
                _sb.Append(string.Format("<Color={1}>[{0}]</Color>", Lang.Get("主技能"), colorCCStr));
            } else if (data.type == 4) {
                _sb.Append(string.Format("<Color={1}>[{0}]</Color>", Lang.Get("辅技能"), colorCCStr));
            } else {
                if (active) {
                    _sb.Append(string.Format("<Color={1}>[{0}]</Color>", data.name, colorCCStr));
                } else {
                    _sb.Append(string.Format("<Color={1}>[{0}]</Color>", data.name, colorCCStr));
                }                
            }
        _sb.Append(desc);
        desc = _sb.ToString();

        // Locked attributes get the condition text in parentheses, and the whole line is wrapped
        // in gray when gray is set.
        if (!active) {
            if (gray) {
                desc = string.Format("<Color=#9A9A9AFF>{0}({1})</Color>", desc, str);
            } else {
                desc = string.Format("{0}({1})", desc, str);
            }
        }

        return desc;
    }

    /// <summary>
    /// Uses the same parameter resolution and cache as GetDescById, but formats the tips text and
    /// adds no label or color.
    /// </summary>
    public string GetTips(int id, int qua) {
        var data = GetDataById(id);
        var tips = data.tips;

        if (data.dic == null) {
            data.dic = new Dictionary<int, object[]>(2);
        }
        if (!data.dic.ContainsKey(qua)) {
            if (data.paramStrs == null || data.paramStrs.Length == 0) {
                throw new Exception("can't get cfg_radar_attribute params id=" + id);
            }
            if (qua - data.min_quality < 0) {
                throw new Exception("now qua should't less than min_quality cfg_radar_attribute id=" + id);
            }
            data.dic.Add(qua, Resolve(data.paramStrs, qua - data.min_quality));
        }

        try {
            tips = string.Format(tips, data.dic[qua]);
        } catch (Exception) {
            throw new Exception("cfg_radar_attribute params count not fit id=" + id);
        }
        return tips;
    }


    StringBuilder _sb;
    StringBuilder _sb2;

    /// <summary>
    /// For each parameter 'a|b|c', picks the value at index and falls back to the first value when
    /// the list is shorter; '5|10' with index 3 yields '5'. Values stay strings.
    /// </summary>
    object[] Resolve(string[] paramStrs, int index) {
        var param = new object[paramStrs.Length];
        for (int i = 0; i < paramStrs.Length; i++) {
            var strs = paramStrs[i].Split(new char[] { '|' });
            if (strs.Length > index) {
                param[i] = strs[index];
            } else {
                param[i] = strs[0];
            }
        }
        return param;
    }

    public string GetMainOriDesc(int id) {
        return GetMainDescByLv(id, 0);
    }

    /// <summary>
    /// lv scales every numeric parameter by the radar upgrade multiplier, which is 1 plus that
    /// level's value_add_rate.
    /// </summary>
    public string GetMainDescByLv(int id, int lv) {
        var multi = Cfg.RadarLvUp.GetValueAddRate(lv);
        return GetMainDesc(id, multi);
    }

    /// <summary>
    /// Unlike GetDescById, each parameter here must be a single float, so a '|'-separated parameter
    /// throws. A parameter of '10' with multiplier 1.5 formats as 15.
    /// </summary>
    string GetMainDesc(int id, float multi) {
        var data = GetDataById(id);
        var param = new object[data.paramStrs.Length];
        for (int i = 0; i < data.paramStrs.Length; i++) {
            float t;
            if (!float.TryParse(data.paramStrs[i], out t)) {
                throw new Exception("cfg_radar_attribute params wrong format id=" + id);
            }
            param[i] = t * multi;
        }
        string desc;
        try {
            desc = string.Format(data.desc, param);
        } catch (Exception) {

            throw new Exception("cfg_radar_attribute params count not fit id=" + id);
        }
        _sb.Length = 0;

        _sb.Append(string.Format("<Color=#00ffccff>[{0}]</Color>", data.name));
        _sb.Append(desc);
        desc = _sb.ToString();
        return desc;
    }

    /// <summary>
    /// Shared result buffer of SortOrder(Dictionary); a caller holding the returned list sees it
    /// change on the next call.
    /// </summary>
    public List<int> _order;
    public List<int> SortOrder(Dictionary<string, int> _extraAttr) {
        _order.Clear();
        foreach (var item in _extraAttr) {
            int v;
            if (!int.TryParse(item.Key, out v)) {
                throw new Exception("P_RadarInfo extra_attr dic key is not true format key =" + item.Key);
            }
            _order.Add(v);
        }

        // Sorts by place ascending, then by id ascending on ties, so ids 7 and 3 that are both at
        // place 1 come out as 3, 7. Each comparison does two table lookups, and either throws for
        // an unknown id.
        _order.Sort((a, b) => {
            var orderA = GetOrder(a);
            var orderB = GetOrder(b);
            if (orderA == orderB) {
                return a - b;
            }
            return orderA - orderB;
        });
        return _order;
    }

    /// <summary>
    /// Uses the same ordering but builds a fresh list, so later calls do not overwrite the result.
    /// </summary>
    public List<int> SortOrder(string[] ids) {
        var _tempOrder = new List<int>(ids.Length);
        for (int i = 0; i < ids.Length; i++) {
            int v = 0;
            if (!int.TryParse(ids[i], out v)) {
                throw new Exception("cfg_radar extra_attr_group format wrong id=" + ids[i]);
            }
            _tempOrder.Add(v);
        }
        _tempOrder.Sort((a, b) => {
            var orderA = GetOrder(a);
            var orderB = GetOrder(b);
            if (orderA == orderB) {
                return a - b;
            }
            return orderA - orderB;
        });
        return _tempOrder;
    }
    public List<P_AttrIdQua> extra_list;

    public string GetMainAttrDesc(int id) {
        return GetDataById(id).main_attr_desc;
    }
}
