using System;
using System.Globalization;

namespace Zenvitor.CommUtilities
{
    public static class License
    {
        public interface ILicenseCompare
        {
            bool Compare(string strEmail, string strCode);
        }

        /// <summary>
        /// The program's licence rule, handed in at start.
        /// </summary>
        public static ILicenseCompare LicenseCompare { get; set; }

        public static bool IsRegistered
        {
            get { return LicenseCompare != null && LicenseCompare.Compare(AppSettings.Get("LicenseEmail"), AppSettings.Get("LicenseCode")); }
        }

        public static string RegisteredEmail
        {
            get { return IsRegistered ? AppSettings.Get("LicenseEmail") : ""; }
        }

        public static bool Verify(string email, string code)
        {
            if (LicenseCompare == null || !LicenseCompare.Compare(email, code))
                return false;
            AppSettings.Set("LicenseEmail", email);
            AppSettings.Set("LicenseCode", code);
            return true;
        }

        /// <summary>
        /// Licence codes without an e-mail address are checked by the maker's licence server,
        /// which is not part of this program: such a code is always refused.
        /// </summary>
        public static bool Verify(string code)
        {
            return false;
        }

        public static int GetTrialDaysLeft(int maxDays)
        {
            string firstRun = AppSettings.Get("FirstRunDate");
            if (firstRun == "")
            {
                firstRun = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                AppSettings.Set("FirstRunDate", firstRun);
            }
            int daysUsed = (DateTime.Today - DateTime.ParseExact(firstRun, "yyyy-MM-dd", CultureInfo.InvariantCulture)).Days;
            return Math.Max(0, maxDays - daysUsed);
        }
    }
}
