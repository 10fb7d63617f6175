/*
 * Setting DialogResult when OK is clicked closes the dialog and makes ShowDialog return true.
 */
using System.Windows;

namespace BriteLix.View
{
    public partial class SettingDialog : Window
    {
        public SettingDialog()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
