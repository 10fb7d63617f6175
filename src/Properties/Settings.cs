/*
 * Declares the user-scoped settings as typed properties over ApplicationSettingsBase, each stored
 * under its own property name through nameof. UserScopedSetting makes every one of them writable
 * at run time and separate for each user. A value read before any has been saved comes from its
 * DefaultSettingValue text, converted to the property's type: "0" gives 0.0, "False" gives false
 * and "8080" gives 8080. Assigning a property changes the value in memory only; it is written out
 * when Save is called on the instance.
 */
using System.Configuration;

namespace BriteLix.Properties
{
    /// <summary>
    /// The user's settings, kept between runs in user.config.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that access from several threads is
        /// locked; GlobalSetting and the tests reach the settings through Default.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string WindowPlacement
        {
            // The indexer returns object, so each getter casts back to its declared type; a value
            // of another type put in through the indexer would throw InvalidCastException here.
            get { return (string)this[nameof(WindowPlacement)]; }
            // Setting through the indexer raises PropertyChanged on this instance, so bindings to
            // Settings.Default update.
            set { this[nameof(WindowPlacement)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double SplitterPosition
        {
            get { return (double)this[nameof(SplitterPosition)]; }
            set { this[nameof(SplitterPosition)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double SubSplitterColPosition
        {
            get { return (double)this[nameof(SubSplitterColPosition)]; }
            set { this[nameof(SubSplitterColPosition)] = value; }
        }

        /// <summary>
        /// Keyed by the property name exactly as written; renaming any property here changes its
        /// key, and a value saved under the old name is no longer read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public double SubSpritterRowPosition
        {
            get { return (double)this[nameof(SubSpritterRowPosition)]; }
            set { this[nameof(SubSpritterRowPosition)] = value; }
        }

        /// <summary>
        /// One width per list column, each 0 until a width is saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderTitleWidth
        {
            get { return (double)this[nameof(HeaderTitleWidth)]; }
            set { this[nameof(HeaderTitleWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderPurchaseDateWidth
        {
            get { return (double)this[nameof(HeaderPurchaseDateWidth)]; }
            set { this[nameof(HeaderPurchaseDateWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderBitrateWidth
        {
            get { return (double)this[nameof(HeaderBitrateWidth)]; }
            set { this[nameof(HeaderBitrateWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSizeWidth
        {
            get { return (double)this[nameof(HeaderSizeWidth)]; }
            set { this[nameof(HeaderSizeWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderTimeWidth
        {
            get { return (double)this[nameof(HeaderTimeWidth)]; }
            set { this[nameof(HeaderTimeWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderCommandWidth
        {
            get { return (double)this[nameof(HeaderCommandWidth)]; }
            set { this[nameof(HeaderCommandWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubNameWidth
        {
            get { return (double)this[nameof(HeaderSubNameWidth)]; }
            set { this[nameof(HeaderSubNameWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubTitleWidth
        {
            get { return (double)this[nameof(HeaderSubTitleWidth)]; }
            set { this[nameof(HeaderSubTitleWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubPurchaseDateWidth
        {
            get { return (double)this[nameof(HeaderSubPurchaseDateWidth)]; }
            set { this[nameof(HeaderSubPurchaseDateWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubBitrateWidth
        {
            get { return (double)this[nameof(HeaderSubBitrateWidth)]; }
            set { this[nameof(HeaderSubBitrateWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubSizeWidth
        {
            get { return (double)this[nameof(HeaderSubSizeWidth)]; }
            set { this[nameof(HeaderSubSizeWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubTimeWidth
        {
            get { return (double)this[nameof(HeaderSubTimeWidth)]; }
            set { this[nameof(HeaderSubTimeWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double HeaderSubCommandWidth
        {
            get { return (double)this[nameof(HeaderSubCommandWidth)]; }
            set { this[nameof(HeaderSubCommandWidth)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowOnlyDownloaded
        {
            get { return (bool)this[nameof(ShowOnlyDownloaded)]; }
            set { this[nameof(ShowOnlyDownloaded)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int MaxDownloads
        {
            get { return (int)this[nameof(MaxDownloads)]; }
            set { this[nameof(MaxDownloads)] = value; }
        }

        /// <summary>
        /// GlobalSetting.DefaultSavePath reads this, and MainWindowViewModel builds each movie's
        /// folder path on top of it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultSavePath
        {
            get { return (string)this[nameof(DefaultSavePath)]; }
            set { this[nameof(DefaultSavePath)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("8080")]
        public int PortNo
        {
            get { return (int)this[nameof(PortNo)]; }
            set { this[nameof(PortNo)] = value; }
        }
    }
}
