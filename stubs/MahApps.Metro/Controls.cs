// Stand-in for MahApps.Metro: the two controls that MainWindow.xaml uses, as plain WPF controls
// with no Metro look.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }

    public class MetroAnimatedSingleRowTabControl : TabControl
    {
    }
}
