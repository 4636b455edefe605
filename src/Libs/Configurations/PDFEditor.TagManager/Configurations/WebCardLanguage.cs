namespace PDFEditorApp.TagManager.Configurations;

/// <summary>
/// Maps the four-letter language code of the app UI to the code used for
/// QuareFen web card URLs (<c>?lang=xx-xx</c>). Most overlap, but Arabic
/// differs: the app UI uses ar-EG (Egyptian Arabic)
/// while the website uses ar-AR.
/// </summary>
public static class WebCardLanguage
{
    /// <summary>
    /// Looked up with Array.IndexOf, which is case-sensitive, so entries must stay lower-case.
    /// </summary>
    private static readonly string[] WebCodes =
    {
    "en-us", "bg-bg", "ru-ru", "es-es", "fr-fr", "de-de", "it-it",
    "pt-br", "ja-jp", "zh-cn", "ar-ar", "hi-in", "he-il", "sv-se",
    "th-th", "tr-tr",
}; // all supported codes are in here.

    private const string Fallback = "en-us";
    private const string ArabicDisplayCode = "ar-eg";
    private const string ArabicWebCode = "ar-ar";

   
    public static string For(string displayCode)
    {
        // A null code throws instead of falling back.
        ArgumentNullException.ThrowIfNull(displayCode);
        string normalized = displayCode.ToLowerInvariant();

        // Checked before the list lookup, because "ar-eg" is not in WebCodes and would otherwise
        // become "en-us".
        if (normalized == ArabicDisplayCode)
        {
            return ArabicWebCode;
        }

        // Example: "PT-BR" gives "pt-br", and "ko-kr" gives "en-us".
        return Array.IndexOf(WebCodes, normalized) >= 0
            ? normalized
            : Fallback;
    }
}
