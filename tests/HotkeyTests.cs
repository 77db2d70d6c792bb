/*
 * Runs the whole program through AppRun to check two things about hotkeys. Failed registrations
 * are listed in a tip that stops appearing once its check box is ticked. Hotkey window messages
 * sent to the main window drive the static RecordProcessor. ShowsHotkeyError searches the captured
 * dialog texts for the localized registration error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.VideoDownloadCapture;
using Zenvitor.VideoDownloadCapture.Recording;

namespace Tests
{
    public class HotkeyTests
    {
        private static bool ShowsHotkeyError(AppRun run)
        {
            return run.Dialogs.Any(dialog => dialog.Contains(Lang.Get("rec_HotkeyRegisterError")));
        }

        [Fact]
        public void FailedHotkeysAreListedUntilTheTipIsTurnedOff()
        {
            AppRun run = new AppRun();
            // Ticks any check box found in a dialog before closing it. For the hotkey tip, that
            // box is the "don't show again" option, which is why HotkeyShowErrorTip is false after
            // the run.
            run.OnDialog = form =>
            {
                CheckBox showAgain = AppRun.Find<CheckBox>(form);
                if (showAgain != null)
                    showAgain.Checked = true;
                form.Close();
            };
            run.Start(AppRun.NoArgs);
            // Single requires the tip to come up exactly once. The expected text lists four
            // shortcuts, one per line, followed by the change question, so all four registrations
            // are expected to fail here.
            string tip = run.Dialogs.Single(dialog => dialog.Contains(Lang.Get("rec_HotkeyRegisterError")));
            Assert.Contains("Ctrl+F9\nCtrl+F10\nCtrl+F11\nCtrl+F12\n" + Lang.Get("rec_HotkeyChangeAsk"), tip);
            Assert.Contains("Don't show this again", tip);
            Assert.False(AppSettings.HotkeyShowErrorTip);
            // Start does not make a new settings folder, only the constructor does, so the saved
            // tip setting carries into this second run. Clearing Dialogs keeps the check to this
            // run's windows.
            run.Dialogs.Clear();
            run.Start(AppRun.NoArgs);
            Assert.False(ShowsHotkeyError(run));

            // A fresh folder has the tip turned on again, but the "/startup" argument is expected
            // to keep it from showing.
            run = new AppRun();
            run.Start(new[] { "/startup" });
            Assert.False(ShowsHotkeyError(run));
        }

        [Fact]
        public void HotkeyMessagesRunTheRecorder()
        {
            List<string> states = new List<string>();
            Action<VDCMainForm> pressHotkeys = form =>
            {
                // Ids 0 to 3 go out as 0x0312 hotkey messages. The expected states trace as
                // follows: 0 starts recording, 2 pauses, 2 resumes, 3 shows the toolbar, and 1
                // stops, leaving "Idle+toolbar".
                foreach (int id in new[] { 0, 2, 2, 3, 1 })
                {
                    AppRun.Deliver(form, 0x0312, (IntPtr)id, IntPtr.Zero);
                    states.Add(RecordProcessor.State + (RecordProcessor.ToolbarShown ? "+toolbar" : ""));
                }
            };
            new AppRun("HotkeyShowErrorTip", "False").Start(AppRun.NoArgs, pressHotkeys);
            Assert.Equal(new[] { "Recording", "Paused", "Recording", "Recording+toolbar", "Idle+toolbar" }, states);

            // RecordProcessor is static, so it starts this run Idle with the toolbar still shown.
            // With hotkeys disabled, every one of the five samples is expected to stay
            // "Idle+toolbar", which Distinct folds into one.
            states.Clear();
            AppRun run = new AppRun("HotkeyEnabled", "False");
            run.Start(AppRun.NoArgs, pressHotkeys);
            Assert.Equal(new[] { "Idle+toolbar" }, states.Distinct());
            Assert.False(ShowsHotkeyError(run));
        }
    }
}
