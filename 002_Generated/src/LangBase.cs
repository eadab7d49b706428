/*
 * Wraps I2 Localization term lookup and falls back to the term text itself.
 */
using I2.Loc;

public class LangBase
{
	public static string Get(string Term)
	{
	    string trans = LocalizationManager.GetTermTranslation(Term, LocalizationManager.IsRight2Left, 0, false);
		// A missing or empty translation returns the term with \n and \t escapes unescaped; only
		// t_0 returns its empty translation, and HasKey likewise always counts t_0 as present.
		if (string.IsNullOrEmpty(trans) && Term != "t_0")
		{
            return Term.Replace("\\n","\n").Replace("\\t","\t");
        }
		return trans;
	}

	public static bool HasKey(string Term)
	{
	    string trans = LocalizationManager.GetTermTranslation(Term, LocalizationManager.IsRight2Left, 0, false);
        return !(string.IsNullOrEmpty(trans) && Term != "t_0");
	}
}
