using System.Configuration;

namespace LandeVio.UI.Properties
{
    /// <summary>
    /// The program's user settings, kept between runs in the user's settings file.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseKey { get { return (string)this["LicenseKey"]; } set { this["LicenseKey"] = value; } }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string AutoUpdateUrl { get { return (string)this["AutoUpdateUrl"]; } }

        [UserScopedSetting, DefaultSettingValue("en-US")]
        public string Culture { get { return (string)this["Culture"]; } set { this["Culture"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseMetric { get { return (bool)this["UseMetric"]; } set { this["UseMetric"] = value; } }

        [UserScopedSetting, DefaultSettingValue("Inch")]
        public LandeVio.Core.Unit Units { get { return (LandeVio.Core.Unit)this["Units"]; } set { this["Units"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LabelCollection { get { return (string)this["LabelCollection"]; } set { this["LabelCollection"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultFamily { get { return (string)this["DefaultFamily"]; } set { this["DefaultFamily"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultLabelName { get { return (string)this["DefaultLabelName"]; } set { this["DefaultLabelName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MruList { get { return (string)this["MruList"]; } set { this["MruList"] = value; } }

        [UserScopedSetting, DefaultSettingValue("OpenFile;Print;PrintPreview")]
        public string QuickAccessToolBar { get { return (string)this["QuickAccessToolBar"]; } set { this["QuickAccessToolBar"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string StartupScripts { get { return (string)this["StartupScripts"]; } set { this["StartupScripts"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string XmtSearchPath { get { return (string)this["XmtSearchPath"]; } set { this["XmtSearchPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string WorkingPath { get { return (string)this["WorkingPath"]; } set { this["WorkingPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ImagePath { get { return (string)this["ImagePath"]; } set { this["ImagePath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PrintLaterPath { get { return (string)this["PrintLaterPath"]; } set { this["PrintLaterPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ScriptPath { get { return (string)this["ScriptPath"]; } set { this["ScriptPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConnectionString { get { return (string)this["ConnectionString"]; } set { this["ConnectionString"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ProviderName { get { return (string)this["ProviderName"]; } set { this["ProviderName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AutomationConnectionString { get { return (string)this["AutomationConnectionString"]; } set { this["AutomationConnectionString"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AutomationProviderName { get { return (string)this["AutomationProviderName"]; } set { this["AutomationProviderName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int PrintPreviewLimit { get { return (int)this["PrintPreviewLimit"]; } set { this["PrintPreviewLimit"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LogPrintJobs { get { return (bool)this["LogPrintJobs"]; } set { this["LogPrintJobs"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnorePrintErrors { get { return (bool)this["IgnorePrintErrors"]; } set { this["IgnorePrintErrors"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DocumentsReadOnly { get { return (bool)this["DocumentsReadOnly"]; } set { this["DocumentsReadOnly"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseLegacyAlignmentBehavior { get { return (bool)this["UseLegacyAlignmentBehavior"]; } set { this["UseLegacyAlignmentBehavior"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultTemplatePrinterName { get { return (string)this["DefaultTemplatePrinterName"]; } set { this["DefaultTemplatePrinterName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseDevMode { get { return (bool)this["UseDevMode"]; } set { this["UseDevMode"] = value; } }
    }
}
