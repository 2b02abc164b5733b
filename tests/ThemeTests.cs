using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Shared.Tests;

public class ThemeTests
{
    static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    // MessageDialog merges Theme.xaml only when the app lacks Bg, and then needs every key from it.
    [Fact]
    public void ThemeHoldsEveryKeyMessageDialogLooksUp()
    {
        var keys = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Theme.xaml")).Root!.Elements()
            .Select(e => (string?)e.Attribute(X + "Key")).OfType<string>().ToHashSet();

        Assert.Superset(new HashSet<string> { "Bg", "Accent", "Bad", "Warn", "PrimaryButton" }, keys);
    }
}
