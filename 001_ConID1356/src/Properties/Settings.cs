using System.Configuration;

namespace ConID1356.Properties
{
    /// <summary>
    /// User settings: the master address and scan zone kept by "memo", the packet log's
    /// length and the last export path.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("250")]
        public decimal MasterAddress
        {
            get { return (decimal)this["MasterAddress"]; }
            set { this["MasterAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ScanZoneStart
        {
            get { return (int)this["ScanZoneStart"]; }
            set { this["ScanZoneStart"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("15")]
        public int ScanZoneStop
        {
            get { return (int)this["ScanZoneStop"]; }
            set { this["ScanZoneStop"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1000")]
        public int MaxLogLine
        {
            get { return (int)this["MaxLogLine"]; }
            set { this["MaxLogLine"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SavePath
        {
            get { return (string)this["SavePath"]; }
            set { this["SavePath"] = value; }
        }
    }
}
