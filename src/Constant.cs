using System.Globalization;

public static class Constant
{
    // Two-letter code of the system's UI language, e.g. "zh" for Chinese.
    public static string Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
}
