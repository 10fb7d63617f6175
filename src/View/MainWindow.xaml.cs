/*
 * Restores the main window's saved placement, splitter sizes, list column widths and "only
 * downloaded" checkbox from the application settings, and writes them all back when the window
 * closes. Restore runs in OnSourceInitialized, which fires once the native window handle exists,
 * so the Win32 placement call has a handle to act on. Save runs in OnClosing and is skipped if
 * closing was cancelled. Settings.Default is the only store shared by the two paths. Each of the
 * three selection handlers passes the chosen row's id to a matching refresh method on the view
 * model.
 */
using MahApps.Metro.Controls;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml;
using System.Xml.Serialization;
using BriteLix.Properties;
using BriteLix.ViewModel;
using BriteLix.Data;

namespace BriteLix.View
{
	/// <summary>
	/// MainWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class MainWindow : MetroWindow
	{
        public MainWindow()
        {
            this.InitializeComponent();
         }

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

            // A blank or whitespace-only setting means no placement was ever saved, so the window
            // keeps its XAML position and size.
            if (Settings.Default.WindowPlacement.Trim().Length > 0)
            {
                // Any failure while parsing or applying the saved placement is swallowed, and the
                // window opens at its default position.
                try
                {
                    var pl = new WinAPI.WINDOWPLACEMENT();
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(Settings.Default.WindowPlacement)))
                    using (var reader = new XmlTextReader(ms))
                    {
                        // With DTDs prohibited, a stored string containing a document type
                        // declaration makes the reader throw, and the catch below ignores it.
                        reader.DtdProcessing = DtdProcessing.Prohibit;
                        var serializer = new XmlSerializer(pl.GetType());
                        // CanDeserialize checks that the root element matches the serialized
                        // struct, so an unrelated XML document is skipped rather than throwing.
                        if (serializer.CanDeserialize(reader))
                        {
                            pl = (WinAPI.WINDOWPLACEMENT)serializer.Deserialize(reader);
                            // The handle is valid here because the window's source has been
                            // created before this override runs.
                            WinAPI.SetWindowPlacement(new WindowInteropHelper(this).Handle, ref pl);
                        }
                    }
                }
                catch (Exception) { }
            }

            // A stored value of zero or less means nothing was saved. A positive value becomes a
            // fixed pixel GridLength, replacing any star or auto sizing from the XAML.
            if (Settings.Default.SplitterPosition > 0)
            {
                colMovie.Width = new GridLength(Settings.Default.SplitterPosition);
            }
            if( Settings.Default.SubSplitterColPosition > 0)
            {
                colSubscription.Width = new GridLength(Settings.Default.SubSplitterColPosition);
            }
            if( Settings.Default.SubSpritterRowPosition > 0)
            {
                rowSubscription.Height = new GridLength(Settings.Default.SubSpritterRowPosition);
            }

            // The column header widths follow the same rule: only positive stored widths override
            // the XAML widths.
            if (Settings.Default.HeaderTitleWidth > 0)
            {
                headerTitle.Width = Settings.Default.HeaderTitleWidth;
            }
            if (Settings.Default.HeaderPurchaseDateWidth > 0)
            {
                headerPurchaseDate.Width = Settings.Default.HeaderPurchaseDateWidth;
            }
            if (Settings.Default.HeaderBitrateWidth > 0)
            {
                headerBitrate.Width = Settings.Default.HeaderBitrateWidth;
            }
            if (Settings.Default.HeaderSizeWidth > 0)
            {
                headerSize.Width = Settings.Default.HeaderSizeWidth;
            }
            if (Settings.Default.HeaderTimeWidth > 0)
            {
                headerTime.Width = Settings.Default.HeaderTimeWidth;
            }
            if (Settings.Default.HeaderCommandWidth > 0)
            {
                headerCommand.Width = Settings.Default.HeaderCommandWidth;
            }

            if (Settings.Default.HeaderSubNameWidth > 0)
            {
                headerSubscriptionTitle.Width = Settings.Default.HeaderSubNameWidth;
            }
            if (Settings.Default.HeaderSubTitleWidth > 0)
            {
                headerSubscriptionMovieTitle.Width = Settings.Default.HeaderSubTitleWidth;
            }
            if (Settings.Default.HeaderSubPurchaseDateWidth > 0)
            {
                headerSubscriptionMoviePurchaseDate.Width = Settings.Default.HeaderSubPurchaseDateWidth;
            }
            if (Settings.Default.HeaderSubBitrateWidth > 0)
            {
                headerSubscriptionBitrate.Width = Settings.Default.HeaderSubBitrateWidth;
            }
            if (Settings.Default.HeaderSubSizeWidth > 0)
            {
                headerSubscriptionSize.Width = Settings.Default.HeaderSubSizeWidth;
            }
            if (Settings.Default.HeaderSubTimeWidth > 0)
            {
                headerSubscriptionTime.Width = Settings.Default.HeaderSubTimeWidth;
            }
            if (Settings.Default.HeaderSubCommandWidth > 0)
            {
                headerSubscriptionCommand.Width = Settings.Default.HeaderSubCommandWidth;
            }

            // The checkbox is restored whatever the stored value is.
            chkOnlyDownload.IsChecked = Settings.Default.ShowOnlyDownloaded;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The base call runs first, so any Closing handler can set Cancel before anything is
			// saved.
			base.OnClosing(e);
			if (!e.Cancel)
			{
                // WINDOWPLACEMENT構造体を作成して現在のウィンドウの状態を取得する
                var pl = new WinAPI.WINDOWPLACEMENT();
                // GetWindowPlacement reports the restored bounds along with the show state. This
                // lets a window closed while maximized reopen maximized and keep its normal size.
                WinAPI.GetWindowPlacement(new WindowInteropHelper(this).Handle, out pl);

                // シリアライズする
                using (var ms = new MemoryStream())
                using (var writer = new XmlTextWriter(ms, Encoding.UTF8))
                {
                    var serializer = new XmlSerializer(pl.GetType());
                    serializer.Serialize(writer, pl);

                    // The XML is stored as a string, which the restore path turns back into UTF-8
                    // bytes to deserialize.
                    Settings.Default.WindowPlacement = Encoding.UTF8.GetString(ms.ToArray());
                }

                // The rendered pixel size is saved, as the restore expects pixels; Width.Value of a
                // star-sized column that has never been dragged would be the star weight.
                Settings.Default.SplitterPosition = colMovie.ActualWidth;
                // For example, a subscription column dragged to 250 pixels is stored as 250. On
                // the next start it is restored as GridLength(250).
                Settings.Default.SubSplitterColPosition = colSubscription.ActualWidth;
                Settings.Default.SubSpritterRowPosition = rowSubscription.ActualHeight;
                Settings.Default.HeaderTitleWidth = headerTitle.ActualWidth;
                Settings.Default.HeaderPurchaseDateWidth = headerPurchaseDate.ActualWidth;
                Settings.Default.HeaderBitrateWidth = headerBitrate.ActualWidth;
                Settings.Default.HeaderSizeWidth = headerSize.ActualWidth;
                Settings.Default.HeaderTimeWidth = headerTime.ActualWidth;
                Settings.Default.HeaderCommandWidth = headerCommand.ActualWidth;
                
                Settings.Default.HeaderSubNameWidth = headerSubscriptionTitle.ActualWidth;
                Settings.Default.HeaderSubTitleWidth = headerSubscriptionMovieTitle.ActualWidth;
                Settings.Default.HeaderSubPurchaseDateWidth = headerSubscriptionMoviePurchaseDate.ActualWidth;
                Settings.Default.HeaderSubBitrateWidth = headerSubscriptionBitrate.ActualWidth;
                Settings.Default.HeaderSubSizeWidth = headerSubscriptionSize.ActualWidth;
                Settings.Default.HeaderSubTimeWidth = headerSubscriptionTime.ActualWidth;
                Settings.Default.HeaderSubCommandWidth = headerSubscriptionCommand.ActualWidth;

                // An indeterminate (null) checkbox is saved as false.
                if (chkOnlyDownload.IsChecked.HasValue)
                {
                    Settings.Default.ShowOnlyDownloaded = chkOnlyDownload.IsChecked.Value;
                }
                else
                {
                    Settings.Default.ShowOnlyDownloaded = false;
                }

                // Nothing assigned above persists until Save is called, so a return before this
                // line would discard all of it.
                Settings.Default.Save();
            }
		}

		private void MenuAbout_Click(object sender, RoutedEventArgs e)
		{
			// Setting Owner keeps the dialog above the main window, and ShowDialog blocks until
			// the dialog closes.
			var aboutWindow = new AboutWindow();
			aboutWindow.Owner = this;
			aboutWindow.ShowDialog();
		}

        /// <summary>
        /// 購読者リストでアイテムを選択した時に購読動画一覧を更新する
        /// </summary>
        /// <param name="sender">イベントを発火させたオブジェクト</param>
        /// <param name="e">イベントの引数</param>
        private void subscriptionList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each handler returns without effect when the DataContext is not a
            // MainWindowViewModel or no item was added. Clearing a selection adds no item, so it
            // leaves the dependent list as it was.
            var vm = DataContext as MainWindowViewModel;
            if (vm == null)
            {
                return;
            }
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            // Only the first added item is used. A selected item of another type is ignored.
            var subscriber = e.AddedItems[0] as SubscriptionTable;
            if (subscriber == null)
            {
                return;
            }
            // The subscriber's id selects which subscription movies the view model loads.
            vm.RefreshSubscriptionMoviesList(subscriber.id);
        }

        /// <summary>
        /// 購読動画リストでアイテムを選択した時に購読ファイル一覧を更新する
        /// </summary>
        /// <param name="sender">イベントを発火させたオブジェクト</param>
        /// <param name="e">イベントの引数</param>
        private void subscriptionMovieList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as MainWindowViewModel;
            if (vm == null)
            {
                return;
            }
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            // A selected subscription movie's id drives the refresh of its file list.
            var subscriptionMovie = e.AddedItems[0] as SubscriptionMovieTable;
            if (subscriptionMovie == null)
            {
                return;
            }
            vm.RefreshSubscriptionMovieFilesList(subscriptionMovie.id);
        }

        /// <summary>
        /// 動画リストでアイテムを選択した時に動画ファイル一覧を更新する
        /// </summary>
        /// <param name="sender">イベントを発火させたオブジェクト</param>
        /// <param name="e">イベントの引数</param>
        private void movieList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as MainWindowViewModel;
            if (vm == null)
            {
                return;
            }
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            // A selected movie's id drives the refresh of that movie's file list.
            var movie = e.AddedItems[0] as MovieTable;
            if (movie == null)
            {
                return;
            }
            vm.RefreshMovieFilesList(movie.id);
        }
    }
}
