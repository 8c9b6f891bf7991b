/// <summary>
/// Language ids as i18n.CurrentLanguage holds them.
/// </summary>
public static class Language {
	public const int CHINESE = (int)i18n.LanguageEnum.Chinese;
}
