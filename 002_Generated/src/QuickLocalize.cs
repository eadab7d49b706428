/*
 * Sets the sibling Text to the translation of the configured term when the object wakes, and again
 * whenever SetLanguage is called.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class QuickLocalize : MonoBehaviour
{
    [SerializeField]
    public string _term;

    [SerializeField]
    public int _ver=1;

    private readonly Regex replaceRegex1 = new Regex(@"\\n");
    private readonly Regex replaceRegex2 = new Regex(@"\\t");

    void Awake()
    {
        SetLanguage();
    }

    public void SetLanguage()
    {
        if (!string.IsNullOrEmpty(_term))
        {
            // Overwrites the field itself, so later calls see the already converted text.
            _term = replaceRegex1.Replace(_term, "\n");
            _term = replaceRegex2.Replace(_term, "\t");
            // Version 1 uses the term as is; other versions append it, e.g. term hello with _ver 2
            // looks up hello_2, the same key GetTerm returns.
            string key = _ver == 1 ? _term : string.Format("{0}_{1}", _term, _ver);
            //应用翻译
            GetComponent<Text>().text = Lang.Get(key);
        }
    }

    public string GetTerm()
    {
        return _ver == 1 ? _term : string.Format("{0}_{1}", _term, _ver);
    }
}
