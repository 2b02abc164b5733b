using System.Windows;
using Shared;

namespace Example;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
        WindowTheme.ApplyDarkTitleBar(this);
    }

    // The title shows what the dialog returned: the clicked button, or Cancel for Esc and close.
    void OnClick(object sender, RoutedEventArgs e) =>
        Title = MessageDialog.Show(this, "Save the changes?", "Example",
                                   MessageBoxButton.YesNoCancel, MessageBoxImage.Question).ToString();
}
