/*
 * Holds licensing and trial state, combining an offline license (License) with an online account
 * (Account). Its properties decide whether the app counts as registered or trial-limited and which
 * registration UI to show. Register validates an email and code pair, and LicenseComparor derives
 * the expected code for an email through chained MD5 hashes, caching each result. The WarnTrial
 * methods choose a trial reminder by build flags and account state, and several wrap it in the
 * main form's disable mask. Public-license addresses count as registered but are refused at
 * registration and hidden in the UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Zenvitor.CommUtilities;
using System.Windows.Forms;

namespace Zenvitor.VideoDownloadCapture
{
    static class RegisterMgr
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(RegisterMgr));

        /// <summary>
        /// Passed to License.GetTrialDaysLeft as the length of the trial.
        /// </summary>
        public static int MaxTrialDays
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// True for freesoft100 and for any vol- type except vol-velredex-win; for example, vol-abc
        /// gives true. AppType must be non-null here, since StartsWith is called on it. When this
        /// is true, Register checks the code alone.
        /// </summary>
        public static bool OnlyLicenseCode
        {
            get
            {
                return
                    AppSettings.AppType == "freesoft100" ||
                    (AppSettings.AppType.StartsWith("vol-") && AppSettings.AppType != "vol-velredex-win");
            }
        }

        /// <summary>
        /// In cn builds the registration entry is hidden as soon as the app is registered by any
        /// means.
        /// </summary>
        public static bool ShowRegEntry
        {
            get
            {
                return !App.IsVelreDexVersion && !Account.UseAccount && !Program.StartedByUnlimited
                    && !(AppSettings.AppType == "cn" && IsRegistered);
            }
        }

        public static bool ShowRegInfo
        {
            get
            {
                // Differs from ShowRegEntry only in the cn case, where the info is hidden only
                // when the registered address is also a public license.
                return !App.IsVelreDexVersion && !Account.UseAccount && !Program.StartedByUnlimited
                    && !(AppSettings.AppType == "cn" && IsRegistered && IsPublicLicense(GetRegisteredEmail()));
            }
        }

        public static bool IsRegistered
        {
            get
            {
                // Either a verified license or an active account counts as registered.
                return License.IsRegistered || Account.IsActived;
            }
        }

        public static bool HasTrialLimited
        {
            get
            {
                // Trial limits apply only when the app is unregistered and either no account is in
                // use or the account has expired. An account that is in use, inactive and not
                // expired therefore gives false.
                return !IsRegistered && (!Account.UseAccount || Account.IsExpired);
            }
        }

        public static bool IsLicenseRegistered
        {
            get
            {
                return License.IsRegistered;
            }
        }

        public static bool UsingPublicLicense
        {
            get
            {
                // Checks the license's email, not GetRegisteredEmail, so being registered through
                // an account alone still makes this depend on the stored license address.
                return IsRegistered && IsPublicLicense(License.RegisteredEmail);
            }
        }

        /// <summary>
        /// Checks run in this order: an empty code fails; in license-code-only builds the code is
        /// verified alone; otherwise an email is required and public-license addresses are refused
        /// before the pair is verified. Only a successful verification with an email is logged.
        /// </summary>
        public static bool Register(string emailAddress, string licenseCode)
        {
            if (string.IsNullOrEmpty(licenseCode))
                return false;

            if (OnlyLicenseCode)
                return License.Verify(licenseCode);

            if (string.IsNullOrEmpty(emailAddress))
                return false;

            if (IsPublicLicense(emailAddress))
                return false;

            bool verified = License.Verify(emailAddress, licenseCode);
            if (verified)
            {
                log.InfoFormat("Registered: {0}.", emailAddress);
            }
            return verified;
        }

        /// <summary>
        /// Compares a code with the one computed for an email, caching computed codes per email for
        /// the life of the instance. Keys are case-sensitive, so two spellings that differ only in
        /// case are each computed and cached separately.
        /// </summary>
        public class LicenseComparor : License.ILicenseCompare
        {
            private Dictionary<string, string> knownCodes = new Dictionary<string, string>();

            public bool Compare(string strEmail, string strCode)
            {
                // An empty email or an empty code fails before any hashing.
                if (string.IsNullOrEmpty(strEmail) || string.IsNullOrEmpty(strCode))
                    return false;

                string licCode = "";
                if (knownCodes.ContainsKey(strEmail))
                {
                    licCode = knownCodes[strEmail];
                }
                else
                {
                    licCode = CalcCodeForEmail(strEmail);
                    knownCodes.Add(strEmail, licCode);
                }

                // An exact, case-sensitive string comparison.
                return licCode == strCode;
            }

            /// <summary>
            /// Builds two salted strings that interleave the email with fixed parts, choosing the
            /// prefixes by App.IsSVR. It hashes chosen characters of the first string, hashes
            /// longer combinations, and turns the final hash into a 30-digit decimal string. Any
            /// exception returns the exception text in place of a code, so Compare then fails for
            /// any real code.
            /// </summary>
            private static string CalcCodeForEmail(string email)
            { 
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(App.IsSVR ? "<LICENSE_SALT_1_PREFIX_SVR>" : "<LICENSE_SALT_1_PREFIX>");
                sb.Append("<LICENSE_SALT_1_PART_01>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_02>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_03>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_04>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_05>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_06>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_07>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_08>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_09>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_10>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_11>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_12>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_13>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_14>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_15>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_16>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_17>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_18>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_19>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_20>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_21>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_22>"); sb.Append(email);
                sb.Append("<LICENSE_SALT_1_PART_23>");

                StringBuilder sbFormalCode = new StringBuilder();
                sbFormalCode.Append(App.IsSVR ? "<LICENSE_SALT_2_PREFIX_SVR>" : "<LICENSE_SALT_2_PREFIX>");
                sbFormalCode.Append("<LICENSE_SALT_2_PART_01>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_02>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_03>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_04>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_05>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_06>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_07>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_08>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_09>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_10>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_11>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_12>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_13>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_14>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_15>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_16>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_17>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_18>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_19>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_20>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_21>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_22>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_23>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_24>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_25>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_26>"); sbFormalCode.Append(email);
                sbFormalCode.Append("<LICENSE_SALT_2_PART_27>");

                string codeSalt = sb.ToString();
                string sbForaml = sbFormalCode.ToString();

                // The characters at indexes 9 and 24 of the first salted string. A string shorter
                // than 25 characters throws, and the catch below handles it.
                string s11 = codeSalt.Substring(9, 1);
                string s12 = codeSalt.Substring(24, 1);
                // Every hash in this method has its '0' characters removed, so the resulting
                // strings are shorter than 32 characters by the number of zeros.
                string lsname11 = (MD5(s11, 32)).Replace("0", "");
                string lsname12 = (MD5(s12, 32)).Replace("0", "");

                string strSource = codeSalt + lsname11 + codeSalt + lsname12 + codeSalt;
                string lsname1 = (MD5(sbForaml, 32)).Replace("0", "");
                string lsname2 = (MD5(strSource, 32)).Replace("0", "");
                string strLicense = (MD5(lsname1 + lsname2, 32)).Replace("0", "");
                // Keeps 21 characters starting at index 3 plus the last 3, for 24 characters. The
                // hash must be at least 24 characters long after padding loss and zero removal, or
                // Substring throws and the catch returns the exception text.
                string substring = strLicense.Substring(3, 21) + strLicense.Substring(strLicense.Length - 3);
                string s = "";

                for (int i = 0; i < substring.Length; i++)
                {
                    int asciicode = substring[i];
                    // Each hex character becomes its decimal character code: '1' to '9' give 49 to
                    // 57 and 'a' to 'c' give 97 to 99, all two digits, while 'd' to 'f' give 100
                    // to 102. The 24 characters therefore yield 48 to 72 digits, which covers the
                    // 34 needed by the next step.
                    s += asciicode.ToString();
                }

                // Drops the first 4 digits and keeps the next 30.
                s = s.Substring(4, 30);
                return s;
            
            }
            catch (System.Exception ex)
            {
                return ex.ToString();
            }
            }

            /// <summary>
            /// Hashes the ASCII bytes of the string, where any non-ASCII character becomes '?'.
            /// Each of the 16 bytes is written as lowercase hex without zero padding, so a byte of
            /// 0x0A adds just "a" and the result can be shorter than 32 characters.
            /// </summary>
            private static string MD5(string strSource, short Code=32)
            {
                byte[] buffer = new ASCIIEncoding().GetBytes(strSource);
                HashAlgorithm provider = (HashAlgorithm)CryptoConfig.CreateFromName("MD5");
                byte[] buffer2 = provider.ComputeHash(buffer);
                int num1 = 0;
                string text1 = "";
                num1 = 0;
                while (num1 <= 15)
                {
                    object objArray1 = text1;
                    text1 = objArray1.ToString() + String.Format("{0:X}", buffer2[num1]).ToLower();
                    num1++;
                }
                return text1;
            }



        }
            
        public static int GetTrialDaysLeft()
        {
            if (!IsRegistered)
            {
                return License.GetTrialDaysLeft(MaxTrialDays);
            }
            // Registered installs report the fixed value 9999 instead of a remaining day count.
            return 9999;
        }

        public static string GetRegisteredEmail()
        {
            // In account mode the account email wins even when a license is also stored.
            if (Account.UseAccount)
            {
                return Account.Email;
            }
            else
            {
                return License.RegisteredEmail;
            }
        }

        public static string GetRegisteredEmailShownOnUI()
        {
            if (Account.UseAccount)
            {
                return Account.Email;
            }
            string emailAddr = GetRegisteredEmail();
            // License-code-only builds, public licenses and one promotional address show the
            // Windows user name instead of an email.
            if (OnlyLicenseCode || IsPublicLicense(emailAddr) || emailAddr == "promo@vendor.example")
            {
                return Environment.UserName;
            }
            return emailAddr;
        }

        public static string GetReisteredEmailFeedBack()
        {
            if (Account.UseAccount)
            {
                return Account.Email;
            }
            string emailAddr = GetRegisteredEmail();
            // Unlike the UI version, license-code-only builds still report their email here;
            // public and promotional addresses give an empty string.
            if (IsPublicLicense(emailAddr) || emailAddr == "promo@vendor.example")
            {
                return "";
            } 
            return emailAddr;
        }

        /// <summary>
        /// True only when no account is active and the stored count is above 49, that is, 50 or
        /// more.
        /// </summary>
        public static bool GetDecCount()
        {
            if (!Account.IsActived)
            {
                if(AppSettings.DownloadCompletedConcurrencyDec > 49)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// An active account returns true without a dialog. Otherwise the dialog title depends on
        /// login state (soft_not_registered2 when logged out, soft_free when logged in but
        /// inactive), and the method returns false after the dialog closes.
        /// </summary>
        public static bool WarnTrial3()
        {
            if (Account.IsActived)
            {
                return true;
            }
            else if (!Account.IsLogged)
            {
                VDCMainForm.Instance.ShowDisableMask(true);
                RegisterMgr.WarnTrial2("soft_not_registered2");
                VDCMainForm.Instance.ShowDisableMask(false);
                return false;
            }
            else
            {
                VDCMainForm.Instance.ShowDisableMask(true);
                RegisterMgr.WarnTrial2("soft_free");
                VDCMainForm.Instance.ShowDisableMask(false);
                return false;
            }
        }

        /// <summary>
        /// Shows the same dialogs as WarnTrial3 whenever the account is inactive, but the return
        /// value depends on counters. When logged out it returns false only if the custom count
        /// exceeds 1, so a count of 2 gives false and 1 gives true. When logged in it returns false
        /// only if the completed count exceeds 9.
        /// </summary>
        public static bool WarnTrial4()
        {
            if (Account.IsActived)
            {
                return true;
            }
            else if (!Account.IsLogged)
            {
                if (AppSettings.DownloadCompletedConcurrencyCus > 1)
                {
                    VDCMainForm.Instance.ShowDisableMask(true);
                    RegisterMgr.WarnTrial2("soft_not_registered2");
                    VDCMainForm.Instance.ShowDisableMask(false);
                    return false;
                }
                VDCMainForm.Instance.ShowDisableMask(true);
                RegisterMgr.WarnTrial2("soft_not_registered2");
                VDCMainForm.Instance.ShowDisableMask(false);
                return true;
            }
            else
            {
                if (AppSettings.DownloadCompletedConcurrency > 9)
                {
                    VDCMainForm.Instance.ShowDisableMask(true);
                    RegisterMgr.WarnTrial2("soft_free");
                    VDCMainForm.Instance.ShowDisableMask(false);
                    return false;
                }
                VDCMainForm.Instance.ShowDisableMask(true);
                RegisterMgr.WarnTrial2("soft_free");
                VDCMainForm.Instance.ShowDisableMask(false);
                return true;
            }
        }

        public static void WarnTrial2(string warnTitle)
        {
            WarnTrialWithComm2(Lang.Get(warnTitle));
        }


        /// <summary>
        /// The main form is masked only when it is the caller. Both IsVelreDexVersion and IsIxdador
        /// builds open the account window for an active or logged-in account and the common trial
        /// reminder otherwise. Other account builds fall back to WarnTrial3, which masks the main
        /// form again. Builds without accounts use TrialReminderForm.
        /// </summary>
        public static void WarnTrial(System.Windows.Forms.Form caller)
        {
            bool isMainForm = caller == VDCMainForm.Instance;
            if (isMainForm)
            {
                VDCMainForm.Instance.ShowDisableMask(true);
            }

            if (App.IsVelreDexVersion)
            {
                if (Account.IsActived || Account.IsLogged)
                {
                    // TopMost is cleared before the account window is displayed.
                    Zenvitor.CommUtilities.Passport.Passport.Instance.TopMost = false;
                    Zenvitor.CommUtilities.Passport.Passport.Instance.DisplayPassportAccount();
                }
                else
                {
                    WarnTrialWithComm();
                }
            }
            else if (App.IsIxdador)
            {
                if (Account.IsActived || Account.IsLogged)
                {
                    Zenvitor.CommUtilities.Passport.Passport.Instance.TopMost = false;
                    Zenvitor.CommUtilities.Passport.Passport.Instance.DisplayPassportAccount();
                }
                else
                {
                    WarnTrialWithComm();
                }
            }
            else if (Account.UseAccount)
            {
                if (Account.IsLogged || Account.IsActived)
                {
                    Zenvitor.CommUtilities.Passport.Passport.Instance.TopMost = false;
                    Zenvitor.CommUtilities.Passport.Passport.Instance.DisplayPassportAccount();
                }
                else
                {
                    WarnTrial3();
                }
            }
            else
            {
                TrialReminderForm.WarnTrial(caller);
            }

            if (isMainForm)
            {
                VDCMainForm.Instance.ShowDisableMask(false);
            }
        }


        private static bool IsPublicLicense(string email)
        {
            // The match ignores case, needs both the public prefix and the fixed domain suffix,
            // and gives false for null or empty input.
            return !string.IsNullOrEmpty(email) && email.StartsWith("public", StringComparison.OrdinalIgnoreCase) && email.EndsWith("@vendor.example", StringComparison.OrdinalIgnoreCase);
        }


        public static bool WarnTrialWithComm()
        {
            // Both branches show the same two limit lines and always return true.
            List<string> tip1s = new List<string>() { Lang.Get("evaluate_limit1"), Lang.Get("evaluate_limit2") };
            if (App.IsIxdador)
            {
                // Only Ixdador builds add three benefit lines; two of them are written inline,
                // choosing Japanese or English text by the language setting.
                bool isJa = AppSettings.Language == "Japanese";
                List<string> benefitsItem = new List<string>() {
                    Lang.GetComm("Benefits1"),
                    isJa ? "アップデートを利用できます。" : "Free upgrade.",
                    isJa ? "メールでサポートを受けられます。" : "Professional tech support."
                };
                Zenvitor.CommUtilities.Passport.Passport.Instance.DisplayPassportTrialReminder(tip1s, benefitsItem);
            }
            else 
            {
                List<string> benefitsItem = new List<string>();
                // Other builds pass an empty benefit list together with two extra flags.
                Zenvitor.CommUtilities.Passport.Passport.Instance.DisplayPassportTrialReminder(tip1s, benefitsItem, false, true);
            }
            return true;
        }

        /// <summary>
        /// Builds three tip columns of five or six entries each; Simplified Chinese drops one entry
        /// from every column. The benefits2 line is marked invalid in the first two columns and
        /// valid in the third. The reminder uses the given title in red with Theme2, and the method
        /// always returns true.
        /// </summary>
        private static bool WarnTrialWithComm2(string warnTitle)
        {
            List<Zenvitor.CommUtilities.Passport.PassportTrialTip> tip1s = new List<Zenvitor.CommUtilities.Passport.PassportTrialTip>();
            tip1s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit13"), Index = -1, Valid = true });
            tip1s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit12"), Index = -1, Valid = true });
            if (AppSettings.Language != "ChineseSimplified")
            {
                tip1s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit6"), Index = -1, Valid = true });
            }
            tip1s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit8"), Index = -1, Valid = true });
            tip1s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit10"), Index = -1, Valid = true });
            tip1s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("benefits2"), Index = -1, Valid = false });


            List<Zenvitor.CommUtilities.Passport.PassportTrialTip> tip2s = new List<Zenvitor.CommUtilities.Passport.PassportTrialTip>();
            tip2s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit4"), Index = -1, Valid = true });
            tip2s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit12"), Index = -1, Valid = true });
            if (AppSettings.Language != "ChineseSimplified")
            {
                tip2s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit7"), Index = -1, Valid = true });
            }
            tip2s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit8"), Index = -1, Valid = true });
            tip2s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit10"), Index = -1, Valid = true });
            tip2s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("benefits2"), Index = -1, Valid = false });

            List<Zenvitor.CommUtilities.Passport.PassportTrialTip> tip3s = new List<Zenvitor.CommUtilities.Passport.PassportTrialTip>();
            tip3s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit5"), Index = -1, Valid = true });
            tip3s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit14"), Index = -1, Valid = true });
            if (AppSettings.Language != "ChineseSimplified")
            {
                tip3s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit7"), Index = -1, Valid = true });
            }
            tip3s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit9"), Index = -1, Valid = true });
            tip3s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("evaluate_limit11"), Index = -1, Valid = true });
            tip3s.Add(new Zenvitor.CommUtilities.Passport.PassportTrialTip() { Desc = Lang.Get("benefits2"), Index = -1, Valid = true });

            Zenvitor.CommUtilities.Passport.Passport.Instance.DisplayPassportTrialReminder(tip1s, tip2s, tip3s, false, warnTitle, System.Drawing.Color.Red, false, Zenvitor.CommUtilities.enumPassportTrialWindowTheme.Theme2, null);
            return true;
        }
    }
}
