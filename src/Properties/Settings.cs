/*
 * Holds the user-scoped settings that the dialogs read and write: the drawings, DWF and PDF
 * folders, the two publish switches, and ConfigureDlg's options. Default is one shared,
 * synchronized instance. Changed values persist only when Save is called, as ConfigureDlg's OK
 * does.
 */
using System.Configuration;

namespace BatchPlot.Properties
{
    /// <summary>The dialogs' user settings, kept between runs.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that access from several threads is
        /// serialized; Default always returns that instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each indexer key must equal its property name, or ApplicationSettingsBase throws
        /// SettingsPropertyNotFoundException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string dwgDirectory
        {
            get { return (string)this["dwgDirectory"]; }
            set { this["dwgDirectory"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string dwfDirectory
        {
            get { return (string)this["dwfDirectory"]; }
            set { this["dwfDirectory"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string pdfDirectory
        {
            get { return (string)this["pdfDirectory"]; }
            set { this["pdfDirectory"] = value; }
        }

        /// <summary>
        /// Default value strings are converted to the property type, so "False" becomes false.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool publishDwf
        {
            get { return (bool)this["publishDwf"]; }
            set { this["publishDwf"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool publishPdf
        {
            get { return (bool)this["publishPdf"]; }
            set { this["publishPdf"] = value; }
        }

        /// <summary>
        /// Defaults to true, matching the local defaults in ConfigureDlg_Load, so both drawing
        /// types are included until the user saves otherwise.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool includeDwg
        {
            get { return (bool)this["includeDwg"]; }
            set { this["includeDwg"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool includeDxf
        {
            get { return (bool)this["includeDxf"]; }
            set { this["includeDxf"] = value; }
        }

        /// <summary>Empty until saved: the default timeout then applies.</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string timeout
        {
            get { return (string)this["timeout"]; }
            set { this["timeout"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool skipUpToDate
        {
            get { return (bool)this["skipUpToDate"]; }
            set { this["skipUpToDate"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool leaveOutModel
        {
            get { return (bool)this["leaveOutModel"]; }
            set { this["leaveOutModel"] = value; }
        }
    }
}
