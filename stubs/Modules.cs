// Stand-ins for the video converter and video grabber modules, engines outside this source:
// they hold the trial checks that the main window hands them.
using System;

namespace Zenvitor.Utils.VideoConverter.UserControlConvert
{
    public class UserControlConvert
    {
        public static Func<bool> WarnTrialT;
        public static Func<bool> WarnTrialWithCommT;

        public static bool IsIxdador { get; private set; }

        public static void GetProduct(bool isIxdador)
        {
            IsIxdador = isIxdador;
        }
    }

    public static class VideoConverterModule
    {
        public static void UpdateTrailReminder()
        {
        }
    }
}

namespace Zenvitor.Utils.VideoGrabber.Utilities
{
    public static class DetectedHttpService
    {
        public static Func<bool> GetDecCount;
    }
}
