using System.Globalization;
using Shared.Localization;
using Xunit;

namespace Shared.Tests;

public class LocalizerTests
{
    // One process switches language between rows, so this also shows the language is read at each call.
    [Theory]
    [InlineData("ko-KR", "확인", "취소", "예", "아니요")]
    [InlineData("en-US", "OK", "Cancel", "Yes", "No")]
    [InlineData("de-DE", "OK", "Cancel", "Yes", "No")]
    public void ButtonCaptionsFollowTheUiLanguage(string culture, string ok, string cancel, string yes, string no)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);

        Assert.Equal(ok, Localizer.T("common.ok"));
        Assert.Equal(cancel, Localizer.T("common.cancel"));
        Assert.Equal(yes, Localizer.T("common.yes"));
        Assert.Equal(no, Localizer.T("common.no"));
    }

    [Fact]
    public void UnknownKeyComesBackAsItself() => Assert.Equal("no.such.key", Localizer.T("no.such.key"));
}
