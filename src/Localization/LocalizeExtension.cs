/*
 * Markup extension that looks up Key through Localizer.T when the XAML is loaded and returns that
 * fixed string.
 */
using System;
using System.Windows.Markup;

namespace Shared.Localization;

/// <summary>XAML에서 <c>{l10n:Localize key}</c>로 현재 언어 문구를 가져온다.</summary>
[MarkupExtensionReturnType(typeof(string))]
public sealed class LocalizeExtension : MarkupExtension
{
    public LocalizeExtension() { }
    public LocalizeExtension(string key) => Key = key;

    /// <summary>
    /// Lets XAML pass the key positionally, without naming Key.
    /// </summary>
    [ConstructorArgument("key")]
    public string Key { get; set; } = "";

    public override object ProvideValue(IServiceProvider serviceProvider) => Localizer.T(Key);
}
