/*
 * Resolves localization keys to display text through LanguageCfgHelper, returning the key itself
 * when the found text is null or empty. The params overload translates each argument as a key too,
 * then formats.
 */
using UnityEngine;

public static class Language
{
    public static string text(string id)
    {
        string str = LanguageCfgHelper.instance.GetText(id);
        return string.IsNullOrEmpty(str) ? id : str;
    }

    public static string text(string id, params object[] args)
    {
        if (null == args || args.Length == 0)
        {
            return text(id);
        }

        if(args != null)
        {
            for(int i = 0; i < args.Length; ++i)
            {
                // The caller's array is overwritten in place: null becomes empty, anything else
                // becomes its translated string.
                if(args[i] == null)
                {
                    args[i] = string.Empty;
                }
                else
                {
                    args[i] = text(args[i].ToString());
                }
            }
        }

        try
        {
            // A format mismatch, such as {1} with one argument, returns the unformatted translated
            // text.
            return string.Format(text(id), args);
        }
        catch (System.Exception)
        {
            return text(id);
        }
    }
}
