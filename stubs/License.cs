// Stand-in for the licence library that the plug-in calls: it keeps the options it is given and never
// answers licensed.
using System;

namespace AlviRio
{
    public class LicenseOptions
    {
        public string iCode;
        public string ProductName;
        public Version ProductVersion;
        public object AcadAppCOM;
        public string SpecialKey;
        public int TrialLimit;
        public License.TrialMode TrialMode;
        public string AppPath;
    }

    public class License
    {
        public enum TrialMode { Days }

        /// <summary>The library's answers to a licence check.</summary>
        public enum Status { Licensed, Trial }

        private readonly LicenseOptions options;

        private License(LicenseOptions options)
        {
            this.options = options;
        }

        public static License NewLicense(LicenseOptions options, string licenseKey)
        {
            return new License(options);
        }

        public Status CheckLicenseOrTrial(bool showDialog, ref int daysLeft, bool silent)
        {
            return Status.Trial;
        }
    }
}
