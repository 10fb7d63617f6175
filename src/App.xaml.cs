/*
 * Starts the app by showing MainWindow with a new MainWindowViewModel bound as its DataContext.
 */
using System.Windows;
using BriteLix.View;
using BriteLix.ViewModel;

namespace BriteLix
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow { DataContext = new MainWindowViewModel() }.Show();
        }
    }
}
