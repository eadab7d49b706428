/*
 * Sets up the language picker in the game settings. The constructor builds a map from language
 * code to display name. It cuts the map down to the default language when LangManager's mode hides
 * all languages. It then gives the map and the current code to _SelectOneFromOthers and subscribes
 * OnSelectLanguage. Choosing a new code sets the I2 localization language and saves it under
 * "lang". In the main city it also resets text caches, flags auto-entry and logs out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 公用
/// </summary>
public class _GameSetting_Language
{
    Dictionary<string, string> _languages;

    _SelectOneFromOthers _selections;
    Transform transform;

    private void OnSelectLanguage(int index, string code)
    {
        // Picking the current language does nothing.
        if (LangManager.GetCurrentLangCode() != code)
        {
            I2.Loc.LocalizationManager.CurrentLanguageCode = code;
            PlayerPrefs.SetString("lang", code);
            
            //游戏中则需要提示用户切语言会重启
            if (Game.Instance.CurrentGameState == GameState.MainCity)
            {
                // Only in the main city. Elsewhere, only the localization setting and the saved
                // preference change.
                GameText.SetDictionaryValue();
                Constans.ClearCache();
                User.AutoEntryGame = true;

                Game.Instance.Logout();
            }
        }
    }

	public _GameSetting_Language(Transform trs)
    {
        _languages = new Dictionary<string, string>()
        {
            { "zh", "简体中文" },
            { "en", "English" },
            { "vi", "Tiếng Việt" },
            { "id", "Indonesia" },
            { "ko", "한국어" },
            { "ja", "日本語" },
            { "zh-TW", "繁體中文" },
            { "th", "ภาษาไทย" },
			{ "ms", "Malaysia" },
            { "ru", "Русский" },
			{ "de", "Deutsch" },
            { "fr", "Français" },
			{ "es", "Español" },
			{ "pt-BR", "Português" },
            {"it", "Italiano" },
			{"ar", "العربية" },
			{"tr", "Türkçe" },
			{"pl", "Polski" },
        };

		var langSwitchMode = LangManager.LangMode;
		switch (langSwitchMode) 
		{
		case LangSwitchMode.LangSwitchModeHideAll:
			// LangManager.DefaultLang must be one of the 18 codes above; otherwise this indexer
			// throws.
			_languages = new Dictionary<string, string>()
			{
				{ LangManager.DefaultLang, _languages[LangManager.DefaultLang] }
			};
			break;
		// Show-all mode, like any other mode not listed, keeps every entry.
		case LangSwitchMode.LangSwitchModeShowAll:
			break;
		}

        transform = trs;
        _selections = new _SelectOneFromOthers(transform);

        // The current code marks the initially selected entry.
        _selections.InitSelections(_languages, LangManager.GetCurrentLangCode());
        _selections.OnSelect(OnSelectLanguage);
    }
}
