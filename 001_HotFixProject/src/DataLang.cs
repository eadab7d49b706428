/*
 * Translation-language table keyed by id, with lookups by id or by language code. Code matching is
 * case-insensitive under the current culture and stops at the first matching row in dictionary
 * order.
 */
using System;
using System.Collections.Generic;

public class DataLang
{
    public Dictionary<int/*id*/, cfg_lang_translate> Data { get; private set; }
    public void Init(Dictionary<int, cfg_lang_translate> data)
    {
        Data = data;
    }

    public cfg_lang_translate GetDataById(int id)
    {
        cfg_lang_translate outValue;
        Data.TryGetValue(id, out outValue);

        if (outValue == null)
            throw new Exception("can't find cfg_lang_translate id =" + id);

        return outValue;
    }

    public string GetName(int id)
    {
        var name = GetDataById(id).name;
        return name;
    }

    public string GetLangCode(int id)
    {
        var name = GetDataById(id).lang_code;
        return name;
    }

    public string GetName(string code)
    {
        foreach(var kv in Data)
        {
            if(string.Equals(kv.Value.lang_code, code, StringComparison.CurrentCultureIgnoreCase))
            {
                // The matched row's name fills {0} of the localized template; if no row matches,
                // the localized auto-translate label is returned instead.
                return string.Format(Lang.Get("由{0}翻译"), kv.Value.name);
            }
        }
        return Lang.Get("自动翻译");
    }

    public bool AutoTrans(string code)
    {
        // An empty table throws here, while a non-empty table without the code simply returns
        // false.
        if (Data.Count == 0)
            throw new Exception("can't find cfg_lang_translate");

        foreach (var kv in Data)
        {
            if(string.Equals(kv.Value.lang_code, code, StringComparison.CurrentCultureIgnoreCase))
            {
                return kv.Value.auto_trans;
            }
        }

        return false;
    }

    public bool BothAutoTrans(string code1, string code2)
    {
        // True only when both codes allow auto translation and differ ignoring case, so the same
        // language twice returns false.
        if (AutoTrans(code1) && AutoTrans(code2) && !string.Equals(code1, code2, StringComparison.CurrentCultureIgnoreCase))
        {
            return true;
        }
        return false;
    }
}
