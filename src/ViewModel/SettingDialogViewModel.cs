/*
 * Holds MaxDownloads, DefaultSavePath and PortNo for binding; each setter raises PropertyChanged
 * only when the new value differs from the field.
 */
namespace BriteLix.ViewModel
{
    class SettingDialogViewModel : Livet.ViewModel
    {
        private int maxDownloads;
        public int MaxDownloads { get => maxDownloads; set => RaisePropertyChangedIfSet(ref maxDownloads, value); }

        private string defaultSavePath;
        public string DefaultSavePath { get => defaultSavePath; set => RaisePropertyChangedIfSet(ref defaultSavePath, value); }

        private int portNo;
        public int PortNo { get => portNo; set => RaisePropertyChangedIfSet(ref portNo, value); }
    }
}
