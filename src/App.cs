using System;
using Zenvitor.CommUtilities;
using ProductID = Zenvitor.CommUtilities.CommProduct.enumProductID;

namespace Zenvitor.VideoDownloadCapture
{
    /// <summary>
    /// The product and the edition that the installer set in the settings.
    /// </summary>
    static class App
    {
        public static string Name
        {
            get { return IsSVR ? "Streaming Video Recorder" : "Video Download Capture"; }
        }

        public static string ShortVersion
        {
            get
            {
                Version version = typeof(App).Assembly.GetName().Version;
                return version.Major + "." + version.Minor;
            }
        }

        public static CommInfo CommInfo
        {
            get { return CommProduct.GetProductInfo(IsSVR ? ProductID.StreamingVideoRecorder : ProductID.VideoDownloadCapture, AppSettings.Language); }
        }

        /// <summary>
        /// A missing Product key reads as "", so the program runs as Video Download Capture unless
        /// the setting is exactly "SVR", case included.
        /// </summary>
        public static bool IsSVR { get { return AppSettings.Get("Product") == "SVR"; } }

        public static bool IsIxdador { get { return AppSettings.AppType == "ixdador"; } }

        /// <summary>
        /// This is a case-sensitive substring test, while IsIxdador needs the whole AppType to
        /// match; a missing AppType gives "" and false.
        /// </summary>
        public static bool IsVelreDexVersion { get { return AppSettings.AppType.Contains("velredex"); } }

        public static bool IsVelreDexJPVersion { get { return IsVelreDexVersion && AppSettings.Language == "Japanese"; } }

        public static bool IsChineseSimplified { get { return AppSettings.Language == "ChineseSimplified"; } }

        public static bool StartedWithWindows { get; set; }
    }
}
