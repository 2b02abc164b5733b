/*
 * Shows a themed modal replacement for MessageBox with localized button captions. Every Show
 * overload funnels into the six-argument Show, which builds the dialog, picks an owner or centers
 * it on the screen, blocks in ShowDialog and returns _result. The constructor merges the shared
 * theme when the app lacks it and splits the requested button set into primary and secondary
 * results. It then creates one button per result, whose click stores that result and closes the
 * window. Closing without a click returns the preset cancel result.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Shared.Localization;

namespace Shared;

/// <summary>현지화된 버튼 캡션과 버튼 디자인을 사용하는 깔끔한 대화 상자.</summary>
public partial class MessageDialog : Window
{
    /// <summary>
    /// Preset to the cancel result, so closing by the title bar or Esc returns it unless a button
    /// click overwrote it.
    /// </summary>
    MessageBoxResult _result;

    MessageDialog(string text, string caption, MessageBoxButton buttons,
                  MessageBoxImage image, MessageBoxResult defaultResult)
    {
        // Merges Theme.xaml into this window only when the running application has no "Bg"
        // resource, so the dialog is still themed in a host that never loaded the shared theme.
        if (Application.Current?.TryFindResource("Bg") == null)
        {
            Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new System.Uri("pack://application:,,,/Shared.Wpf;component/Theme.xaml"),
            });
        }

        InitializeComponent();
        WindowTheme.ApplyDarkTitleBar(this);
        Title = caption;
        MessageText.Text = text;
        SetIcon(image);

        // In YesNoCancel, Cancel comes before No among the secondary results, so Esc means Cancel.
        var (primary, secondary) = buttons switch
        {
            MessageBoxButton.OKCancel => (new[] { MessageBoxResult.OK }, new[] { MessageBoxResult.Cancel }),
            MessageBoxButton.YesNo => (new[] { MessageBoxResult.Yes }, new[] { MessageBoxResult.No }),
            MessageBoxButton.YesNoCancel => (new[] { MessageBoxResult.Yes },
                                             new[] { MessageBoxResult.Cancel, MessageBoxResult.No }),
            _ => (new[] { MessageBoxResult.OK }, System.Array.Empty<MessageBoxResult>()),
        };

        // The Esc result is the first secondary entry, or OK when there is none, so an OK-only
        // dialog returns OK on Esc and YesNoCancel gives Cancel.
        MessageBoxResult cancelResult = secondary.Length > 0 ? secondary[0] : MessageBoxResult.OK;
        _result = cancelResult;
        // Every overload without a default passes OK, which is not a shown result for YesNo, so
        // the default falls back to Yes there.
        if (defaultResult == MessageBoxResult.None || !primary.Concat(secondary).Contains(defaultResult))
            defaultResult = primary[0];

        // Secondary results go first, so YesNoCancel adds Cancel, No, Yes, and only the first
        // added button has no left margin.
        foreach (MessageBoxResult result in secondary.Concat(primary))
        {
            var button = new Button
            {
                Content = ButtonText(result),
                MinWidth = 90,
                Margin = new Thickness(ButtonsPanel.Children.Count == 0 ? 0 : 8, 0, 0, 0),
                IsDefault = result == defaultResult,
                IsCancel = result == cancelResult,
            };
            if (primary.Contains(result))
                button.SetResourceReference(StyleProperty, "PrimaryButton");
            // foreach gives each iteration its own result variable, so every handler reports its
            // own button's result.
            button.Click += (_, _) => { _result = result; Close(); };
            ButtonsPanel.Children.Add(button);
            if (result == defaultResult)
                Loaded += (_, _) => button.Focus();
        }
    }

    public static MessageBoxResult Show(string text) => Show(null, text, "", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.OK);
    public static MessageBoxResult Show(string text, string caption) => Show(null, text, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.OK);
    public static MessageBoxResult Show(string text, string caption, MessageBoxButton buttons) => Show(null, text, caption, buttons, MessageBoxImage.None, MessageBoxResult.OK);
    public static MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image) => Show(null, text, caption, buttons, image, MessageBoxResult.OK);
    public static MessageBoxResult Show(Window owner, string text) => Show(owner, text, "", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.OK);
    public static MessageBoxResult Show(Window owner, string text, string caption) => Show(owner, text, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.OK);
    public static MessageBoxResult Show(Window owner, string text, string caption, MessageBoxButton buttons) => Show(owner, text, caption, buttons, MessageBoxImage.None, MessageBoxResult.OK);
    public static MessageBoxResult Show(Window owner, string text, string caption, MessageBoxButton buttons, MessageBoxImage image) => Show(owner, text, caption, buttons, image, MessageBoxResult.OK);
    public static MessageBoxResult Show(Window? owner, string text, string caption, MessageBoxButton buttons, MessageBoxImage image, MessageBoxResult defaultResult)
    {
        var dialog = new MessageDialog(text, caption, buttons, image, defaultResult);
        // WPF throws when Owner is a window that was never shown, so an invisible or handle-less
        // owner falls back to screen centering.
        if (owner != null && owner.IsVisible && new System.Windows.Interop.WindowInteropHelper(owner).Handle != nint.Zero)
            dialog.Owner = owner;
        else
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        dialog.ShowDialog();
        return dialog._result;
    }

    void SetIcon(MessageBoxImage image)
    {
        // Image kinds other than the four listed yield no resource key, and the early return then
        // leaves the icon as the XAML set it.
        var (resource, glyph, glyphBrush) = image switch
        {
            MessageBoxImage.Error => ("Bad", "✕", Brushes.White),
            MessageBoxImage.Warning => ("Warn", "!", new SolidColorBrush(Color.FromRgb(0x0F, 0x13, 0x19))),
            MessageBoxImage.Question => ("Accent", "?", Brushes.White),
            MessageBoxImage.Information => ("Accent", "i", Brushes.White),
            _ => ((string?)null, "", Brushes.White),
        };
        if (resource == null) return;

        IconCircle.SetResourceReference(Shape.FillProperty, resource);
        IconGlyph.Text = glyph;
        IconGlyph.Foreground = glyphBrush;
        IconSite.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Any result other than Yes, No or Cancel, including OK, gets the OK caption.
    /// </summary>
    static string ButtonText(MessageBoxResult result) => result switch
    {
        MessageBoxResult.Yes => Localizer.T("common.yes"),
        MessageBoxResult.No => Localizer.T("common.no"),
        MessageBoxResult.Cancel => Localizer.T("common.cancel"),
        _ => Localizer.T("common.ok"),
    };
}
