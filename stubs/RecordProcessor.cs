// Stand-in for the screen recorder engine, which is not part of this source:
// it keeps the recording state and whether its toolbar is shown, and logs each change; it captures nothing.
namespace Zenvitor.VideoDownloadCapture.Recording
{
    public enum RecordState
    {
        Idle,
        Recording,
        Paused
    }

    public static class RecordProcessor
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(RecordProcessor));

        public static RecordState State { get; private set; }
        public static bool ToolbarShown { get; private set; }

        public static void QuickRecord()
        {
            if (State == RecordState.Idle)
                SetState(RecordState.Recording);
        }

        public static void StopRecording()
        {
            SetState(RecordState.Idle);
        }

        public static void PauseOrResume()
        {
            if (State != RecordState.Idle)
                SetState(State == RecordState.Recording ? RecordState.Paused : RecordState.Recording);
        }

        public static void ShowOrHideToolbar()
        {
            ToolbarShown = !ToolbarShown;
            log.InfoFormat("Recording toolbar shown: {0}.", ToolbarShown);
        }

        private static void SetState(RecordState state)
        {
            State = state;
            log.InfoFormat("Recording state: {0}.", state);
        }
    }
}
