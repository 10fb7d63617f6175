/*
 * Opens the settings dialog from a message-triggered action, owned by the window that holds the
 * associated element. The dialog's view model is filled from the application settings, and its
 * values are written back and saved only if the dialog returns true.
 */
using System.Windows;
using BriteLix.ViewModel;

namespace BriteLix.View
{
    class ShowSettingAction : Livet.Behaviors.Messaging.InteractionMessageAction<FrameworkElement>
    {
        protected override void InvokeAction(Livet.Messaging.InteractionMessage message)
        {
            var dialog = new SettingDialog();
            var window = Window.GetWindow(AssociatedObject);
            // If the element isn't in a window, the dialog is never shown and nothing is loaded or
            // saved.
            if (window == null) { return; }

            var dataContext = new SettingDialogViewModel();
            LoadFromSetting(dataContext);
            dialog.DataContext = dataContext;

            // Setting the owner keeps the dialog above the window that opened it.
            dialog.Owner = window;

            // A false or null result leaves the stored settings unchanged.
            if (dialog.ShowDialog()==true)
            {
                SaveToSetting(dataContext);
            }
        }

        private void SaveToSetting(SettingDialogViewModel dataContext)
        {
            Properties.Settings.Default.MaxDownloads = dataContext.MaxDownloads;
            Properties.Settings.Default.DefaultSavePath = dataContext.DefaultSavePath;
            Properties.Settings.Default.PortNo = dataContext.PortNo;

            // Save persists the three values, so they are read back the next time the dialog
            // opens.
            Properties.Settings.Default.Save();
        }

        private void LoadFromSetting(SettingDialogViewModel dataContext)
        {
            dataContext.MaxDownloads = Properties.Settings.Default.MaxDownloads;
            dataContext.DefaultSavePath = Properties.Settings.Default.DefaultSavePath;
            dataContext.PortNo = Properties.Settings.Default.PortNo;
        }
    }
}
