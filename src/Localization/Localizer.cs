using System.Collections.Generic;
using System.Globalization;

namespace Shared.Localization;

/// <summary>The library's texts in Korean and English, by the current UI language.</summary>
public static class Localizer
{
    static readonly Dictionary<string, (string Ko, string En)> _texts = new()
    {
        ["common.ok"] = ("확인", "OK"),
        ["common.cancel"] = ("취소", "Cancel"),
        ["common.yes"] = ("예", "Yes"),
        ["common.no"] = ("아니요", "No"),
    };

    /// <summary>
    /// The text of <paramref name="key"/>: Korean for ko, English for any other language, the key
    /// itself when it has none. The language is read at each call, so later calls follow a change.
    /// </summary>
    public static string T(string key) =>
        !_texts.TryGetValue(key, out var text) ? key
        : CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? text.Ko : text.En;
}
