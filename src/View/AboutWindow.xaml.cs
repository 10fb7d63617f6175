/*
 * Fills the About window from the running assembly's name and version, with the version behind a
 * Japanese label.
 */
using System.Reflection;
using System.Windows;

namespace BriteLix.View
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            var name = Assembly.GetExecutingAssembly().GetName();
            productName.Text = name.Name;
            version.Text = "バージョン " + name.Version;
        }
    }
}
