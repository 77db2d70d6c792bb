/*
 * Checks the update check and feedback submission as reached from the menu, using the Updater and
 * Feedback stubs. The update test rewrites update.txt beside the program and restores the shipped
 * text in finally, so later tests read the original version. The feedback test expects the log
 * files to be collected into a new folder under the settings folder.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using Zenvitor.CommUtilities;

namespace Tests
{
    public class UpdateFeedbackTests
    {
        [Fact]
        public void CheckForUpdatesFromTheMenuAndAtStart()
        {
            string updateFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.txt");
            string shipped = File.ReadAllText(updateFile);
            try
            {
                AppRun run = new AppRun("HotkeyEnabled", "False");
                // Activation removes the trial reminder, so the update message is the only dialog.
                // It is masked and titled with the product name.
                Account.IsActived = true;
                run.Start(AppRun.NoArgs, form => AppRun.ClickMenu(form, "menu_check_update"));
                Assert.StartsWith("masked VideoDownloadCapture\nYou have the latest version.", run.Dialogs.Single());

                // Any version above the assembly's counts as newer.
                File.WriteAllText(updateFile, "9.1.0.0");
                run.Dialogs.Clear();
                run.Start(AppRun.NoArgs, form => AppRun.ClickMenu(form, "menu_check_update"));
                // Two notices are expected: one from the menu and one more, which the test name
                // credits to the check made at start.
                Assert.Equal(2, run.Dialogs.Count(dialog => dialog.Contains("A newer version 9.1.0.0 is available.")));
            }
            finally
            {
                File.WriteAllText(updateFile, shipped);
            }
        }

        [Fact]
        public void FeedbackCollectsTheLogFolders()
        {
            AppRun run = new AppRun("HotkeyEnabled", "False");
            // Created before the run so the program finds grabber.log when it collects logs.
            string logs = Path.Combine(AppSettings.UserAppDataPath, "Logs");
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "grabber.log"), "grabber");
            run.Start(AppRun.NoArgs, form => AppRun.ClickMenu(form, "menu_feedback"), form =>
            {
                // The second submission runs with both log folders deleted and must still report a
                // folder.
                Directory.Delete(Path.Combine(AppSettings.UserAppDataPath, "log"), true);
                Directory.Delete(logs, true);
                AppRun.ClickMenu(form, "menu_feedback");
            });

            string[] folders = Directory.GetDirectories(Path.Combine(AppSettings.UserAppDataPath, "feedback"));
            // Only the first feedback folder is checked: it should hold just the grabber log and
            // the program's own log.
            Assert.Equal(new[] { "grabber.log", "VideoDownloadCapture.log" }, Directory.GetFiles(folders[0]).Select(Path.GetFileName).OrderBy(name => name));
            // Dialogs[0] is the startup trial reminder, since this account is not activated, so
            // the first feedback message is Dialogs[1].
            Assert.Contains("are in " + folders[0], run.Dialogs[1]);
            Assert.Equal(2, run.Dialogs.Count(dialog => dialog.Contains("are in ")));
        }
    }
}
