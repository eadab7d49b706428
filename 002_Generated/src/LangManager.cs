/*
 * Chooses and stores the UI language. Init runs once: it derives DefaultLang and LangMode from the
 * platform SDK config. It then applies the language saved under the PlayerPrefs key "lang", or
 * DefaultLang and saves that when nothing is saved. SetLanguage applies and saves a new code, and
 * GetLangAndArea joins the current language prefix with the app's country.
 */
using UnityEngine;

public static class LangManager
{
    private static bool _hasInited;

    public static string DefaultLang { get; private set; }
    public static LangSwitchMode LangMode { get; private set; }


    /// <summary>
    /// 语言选择规则：
    /// 1如果当前语言存在那么就是用当前语言，
    /// 2找到第一个语言代号为language的语言 如中文 zh-TW, zh-Hant, zh_Hant, zh-HK
    /// 3实在不行使用英文en
    /// </summary>
    private static void LoadSDKConfig()
    {
        var config = PlatformSdk.GetInstance().GetSDKConfig();

        string lang = string.Empty;

        // zh-HK is matched case-insensitively and mapped to zh-TW before the table is searched,
        // even though zh-HK also appears in _langCodes.
        if (!string.IsNullOrEmpty(config.DefaultLang) &&
            config.DefaultLang.Equals("zh-HK", System.StringComparison.OrdinalIgnoreCase))
        {
            lang = "zh-TW";
        }
        else
        {
            // First an exact, case-sensitive match against the supported codes.
            for (int i = 0; i < _langCodes.Length; i++)
            {
                if (_langCodes[i] == config.DefaultLang)
                {
                    lang = config.DefaultLang;
                    break;
                }
            }

            // Then the part before the first hyphen is compared case-insensitively, taking the
            // first code in table order. Example: pt-PT matches pt-BR, and zh-CN matches zh
            // because zh comes before zh-HK and zh-TW.
            if (string.IsNullOrEmpty(lang))
            {
                string language = config.DefaultLang.Split('-')[0].ToLower();
                foreach (string code in _langCodes)
                {
                    string key = code.Split('-')[0].ToLower();

                    if (key == language)
                    {
                        lang = code;
                        break;
                    }
                }
            }

            // Anything still unmatched, such as an empty default, falls back to en.
            if (string.IsNullOrEmpty(lang))
            {
                lang = "en";
            }
        }



        DefaultLang = lang;

        // Any mode other than MultiLanguage, including unrecognized values, becomes
        // SingleLanguage.
        switch (config.LangMode)
        {
            case P_SDKConfig.EnumLangMode.MultiLanguage:
                LangMode = LangSwitchMode.MultiLanguage;
                break;
            case P_SDKConfig.EnumLangMode.SingleLanguage:
                LangMode = LangSwitchMode.SingleLanguage;
                break;
            default:
                LangMode = LangSwitchMode.SingleLanguage;
                break;
        }
    }

    /// <summary>
    /// The order matters: the prefix match above takes the first code whose prefix fits.
    /// </summary>
    private static string[] _langCodes =
    {
        "ar",
       "de",
       "en",
       "es",
       "fr",
       "id",
       "it",
       "ja",
       "ko",
       "ms",
       "pl",
       "pt-BR",
       "ru",
       "th",
       "tr",
       "vi",
       "zh",
       "zh-HK",
       "zh-TW",
    };

    public static void Init()
    {
        if (_hasInited)
        {
            return;
        }

        LoadSDKConfig();

        string preLang = I2.Loc.LocalizationManager.CurrentLanguageCode;

        // The saved preference replaces the value just read from the localization manager; nothing
        // saved selects the default branch.
        preLang = PlayerPrefs.GetString("lang");
        if (!string.IsNullOrEmpty(preLang))
        {
            // A saved code is applied as is, without checking it against _langCodes.
            I2.Loc.LocalizationManager.CurrentLanguageCode = preLang;
        }
        else
        {
            I2.Loc.LocalizationManager.CurrentLanguageCode = DefaultLang;
            PlayerPrefs.SetString("lang", DefaultLang);
        }

        _hasInited = true;
    }

    public static string GetLangAndArea()
    {
        // Example: current code zh-TW and app country "hk" give "zh-HK"; a code without a hyphen
        // is used whole.
        var tmp = GetCurrentLangCode().ToString().Split('-');
        return tmp[0].ToLower() +"-"+ PlatformSdk.GetInstance().GetAppCountry().ToUpper();
    }

    public static string GetCurrentLangCode()
    {
        return I2.Loc.LocalizationManager.CurrentLanguageCode;
    }

    public static void SetLanguage(string langCode )
    {
        var preLang = PlayerPrefs.GetString("lang");
        // With nothing saved, the code is always applied and saved; after that, re-selecting the
        // saved code does nothing.
        if (string.IsNullOrEmpty(preLang))
        {
            I2.Loc.LocalizationManager.CurrentLanguageCode = langCode;
            PlayerPrefs.SetString("lang", langCode);
        }
        else if (langCode != preLang)
        {
            I2.Loc.LocalizationManager.CurrentLanguageCode = langCode;
            PlayerPrefs.SetString("lang", langCode);
        }
    }
}
