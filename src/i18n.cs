/*
 * Returns localized strings from the StringData table, indexed by language and string id, and
 * picks the language on the first lookup when none is set.
 */
using UnityEngine;
using LanguageEnum = i18n.LanguageEnum;

public static class i18n
{

    public enum LanguageEnum
    {
        Chinese = 0,
        English = 1,
        /// <summary>
        /// Default shares the value 1 with English.
        /// </summary>
        Default = 1, // 默认
    }

    private static int currentLanguage = -1;

    public static int CurrentLanguage
    {
        get { return i18n.currentLanguage; }
        set
        {
            // Values of 2 or more are ignored; a negative value makes the next GetString pick the
            // language again.
            if (value < 2)
                i18n.currentLanguage = value;
        }
    }

    public static void InitCurrentLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
                currentLanguage = (int)LanguageEnum.Chinese;
                break;
            case SystemLanguage.English:
                currentLanguage = (int)LanguageEnum.English;
                break;
            default:
                currentLanguage = (int)LanguageEnum.Default;
                break;
        }
        currentLanguage = (int)LanguageEnum.Default;
    }

    public static string GetString(int id)
    {
        if (currentLanguage < 0)
        {
            InitCurrentLanguage();
        }
        // Rows are languages and columns are string ids.
        return StringData.data[currentLanguage, id];
    }
}
