using BriteLix.Properties;

namespace BriteLix.Model
{
    class GlobalSetting
    {
        /// <summary>
        /// The folder that downloaded movies are saved under.
        /// </summary>
        public string DefaultSavePath => Settings.Default.DefaultSavePath;
    }
}
