using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using Zenvitor.CommUtilities;

namespace Zenvitor.VideoDownloadCapture
{
    static class Program
    {
        public static bool StartedByUnlimited { get; private set; }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Logging is set up first so the rest of startup can already log.
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            FileAppender appender = new FileAppender
            {
                File = Path.Combine(AppSettings.UserAppDataPath, "log", "VideoDownloadCapture.log"),
                Layout = layout,
                LockingModel = new FileAppender.MinimalLock()
            };
            // The appender takes its settings only after ActivateOptions.
            appender.ActivateOptions();
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(Program).Assembly), appender);

            License.LicenseCompare = new RegisterMgr.LicenseComparor();
            // Buying and renewing both open the same purchase page.
            CommInfo.UrlInfo.Order = Urls.Purchase;
            CommInfo.UrlInfo.Renew = Urls.Purchase;
            // The switches are matched exactly, case included.
            App.StartedWithWindows = args.Contains("/startup");
            StartedByUnlimited = args.Contains("/unlimited");

            Application.EnableVisualStyles();
            Application.Run(new VDCMainForm());
        }
    }
}
