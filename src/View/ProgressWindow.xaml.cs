/*
 * Shows a modal progress window that runs a work handler through its view model and closes itself
 * when that work ends. The work starts on the first ContentRendered event. Start marks the window
 * topmost and shows it as a dialog, and its task completes once the window has closed.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using BriteLix.ViewModel;

namespace BriteLix.View
{
    public partial class ProgressWindow : Window
    {
        private ProgressWindowViewModel viewModel;

        public ProgressWindow(string title, ProgressWindowViewModel.DoWorkHandler handler, int minimum = 0, int maximum = 100)
        {
            InitializeComponent();
            // The range defaults to 0 to 100 when the caller gives no minimum or maximum.
            viewModel = new ProgressWindowViewModel(title, handler, minimum, maximum);
            this.DataContext = viewModel;
            // The work starts once the window is shown, and the window closes when it has ended.
            ContentRendered += async (sender, e) => { await viewModel.RunAsync(); Close(); };
        }

        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The native handle exists by OnSourceInitialized, so the style can be changed before
            // the window is first drawn.
            var hwnd = new WindowInteropHelper(this).Handle;
            //ウィンドウのスタイルを取得する
            int style = GetWindowLong(hwnd, GWL_STYLE);

            //閉じるボタンを無効にする
            style &= ~(WS_SYSMENU);
            // With WS_SYSMENU cleared, the title bar has no system menu, so the user can't close
            // the window before the work ends.
            SetWindowLong(hwnd, GWL_STYLE, style);
        }

        public async Task Start()
        {
            Topmost = true;

            // The pool thread blocks in Dispatcher.Invoke while the dialog runs on the UI thread,
            // so the awaited task completes only after ShowDialog returns.
            await Task.Run(
                () =>
                    Dispatcher.Invoke(()=>ShowDialog())
                );      
            
        }

        protected new bool? ShowDialog()
        {
            return base.ShowDialog();
        }
    }
}
