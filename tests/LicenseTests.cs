/*
 * Checks the trial and registration rules kept by RegisterMgr. It covers the startup reminder and
 * its masking of the main window, refusal of bad registration input, trial days counted from
 * FirstRunDate, the email shown per edition and account, and trial checks made while the program
 * runs. Each AppRun constructor resets the static Account flags to false, so a test that needs a
 * flag sets it after constructing the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.VideoConverter.UserControlConvert;
using Zenvitor.Utils.VideoGrabber.Utilities;
using Zenvitor.VideoDownloadCapture;

namespace Tests
{
    public class LicenseTests
    {
        [Fact]
        public void UnregisteredStartMasksTheWindowAndShowsTheTrialReminder()
        {
            AppRun run = new AppRun("HotkeyEnabled", "False");
            run.Start(AppRun.NoArgs);
            // The first line of a captured dialog is its title. It carries the "masked " prefix
            // because disableMask was visible when the dialog was read.
            Assert.Equal("masked " + Lang.Get("soft_not_registered2"), run.Dialogs.Single().Split('\n')[0]);
            Assert.Contains(Lang.Get("evaluate_limit13"), run.Dialogs[0]);

            // With this AppType value, a different reminder text is expected, one that includes
            // the free upgrade line.
            run = new AppRun("HotkeyEnabled", "False", "AppType", "ixdador");
            run.Start(AppRun.NoArgs);
            Assert.Contains(Lang.Get("evaluate_limit1"), run.Dialogs.Single());
            Assert.Contains("Free upgrade.", run.Dialogs[0]);

            run = new AppRun("HotkeyEnabled", "False");
            // Set after the constructor, which clears it; an activated account is expected to get
            // no dialog at all.
            Account.IsActived = true;
            run.Start(AppRun.NoArgs);
            Assert.Empty(run.Dialogs);
        }

        [Fact]
        public void RegisterRefusesEmptyPublicAndWrongCodes()
        {
            AppRun run = new AppRun("HotkeyEnabled", "False");
            // Each attempt is an email and a code: an empty email, an empty code, an address the
            // test treats as public, and a well-formed pair with a wrong code.
            Queue<string[]> attempts = new Queue<string[]>(new[]
            {
                new[] { "", "123456" }, new[] { "user@mail.example", "" }, new[] { "public7@vendor.example", "123456" }, new[] { "user@mail.example", "123456" }
            });
            // Each reminder window handed here takes the next attempt and clicks register, and the
            // failure message that follows is captured and closed. Once the four attempts are
            // used, every window is simply closed.
            run.OnDialog = form =>
            {
                if (!(form is TrialReminderForm) || attempts.Count == 0)
                {
                    form.Close();
                    return;
                }
                string[] attempt = attempts.Dequeue();
                form.Controls.Find("emailBox", true)[0].Text = attempt[0];
                form.Controls.Find("codeBox", true)[0].Text = attempt[1];
                ((Button)form.Controls.Find("registerButton", true)[0]).PerformClick();
            };
            run.Start(AppRun.NoArgs, form => AppRun.ClickMenu(form, "menu_register"));

            // All four attempts must fail, and registration must stay off.
            Assert.Equal(4, run.Dialogs.Count(dialog => dialog.Contains(Lang.Get("register_failed"))));
            Assert.False(RegisterMgr.IsRegistered);
            // Register is called directly on a fresh folder with the freesoft100 edition; an empty
            // email is expected to be refused there too.
            new AppRun("AppType", "freesoft100");
            Assert.False(RegisterMgr.Register("", "123456"));
        }

        [Fact]
        public void TrialDaysLeftCountDownFromTheFirstRunAndShowInTheFrame()
        {
            AppRun run = new AppRun("HotkeyEnabled", "False");
            // A fresh folder has no FirstRunDate, giving 3 days. A first run 2 days ago leaves 1,
            // so the count is 3 minus the days since the first run.
            Assert.Equal(3, RegisterMgr.GetTrialDaysLeft());
            AppSettings.Set("FirstRunDate", DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"));
            Assert.Equal(1, RegisterMgr.GetTrialDaysLeft());
            AppSettings.Set("FirstRunDate", DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd"));
            string shown = null;
            // Thirty days back would give 3 - 30 = -27, but the regInfo label read during the run
            // is expected to show 0.
            run.Start(AppRun.NoArgs, form => shown = form.Controls["regInfo"].Text);
            Assert.Equal("Trial: 0 days left", shown);
        }

        [Fact]
        public void RegisteredEmailFollowsTheAccountAndTheEdition()
        {
            // The freesoft100 edition shows the system user name and gives an empty feedback
            // email.
            new AppRun("AppType", "freesoft100");
            Assert.Equal(Environment.UserName, RegisterMgr.GetRegisteredEmailShownOnUI());
            Assert.Equal("", RegisterMgr.GetReisteredEmailFeedBack());
            new AppRun("AppType", "cn");
            // For the "cn" edition, the register entry is shown until the account is activated.
            Assert.True(RegisterMgr.ShowRegEntry);
            Account.IsActived = true;
            Assert.False(RegisterMgr.ShowRegEntry);
            // Once an account is in use and logged in, its email is used both on screen and for
            // feedback.
            Account.UseAccount = Account.IsLogged = true;
            Account.Email = "public1@vendor.example";
            Assert.Equal("public1@vendor.example", RegisterMgr.GetRegisteredEmailShownOnUI());
            Assert.Equal("public1@vendor.example", RegisterMgr.GetReisteredEmailFeedBack());
        }

        [Fact]
        public void TrialLimitsHandedToTheModules()
        {
            AppRun run = new AppRun("HotkeyEnabled", "False", "DownloadCompletedConcurrencyDec", "50");
            List<bool> answers = new List<bool>();
            run.Start(AppRun.NoArgs, form =>
            {
                // The download check answers true during the trial and false after activation.
                answers.Add(DetectedHttpService.GetDecCount());
                answers.Add(UserControlConvert.WarnTrialT());
                Account.IsActived = true;
                answers.Add(DetectedHttpService.GetDecCount());
            });
            Assert.Equal(new[] { true, false, false }, answers);
            // One of the checks made in the step is expected to bring up the masked reminder a
            // second time, on top of the one shown at start.
            Assert.Equal(2, run.Dialogs.Count(dialog => dialog.StartsWith("masked " + Lang.Get("soft_not_registered2"))));
        }

        [Fact]
        public void WarnTrial4LimitsDownloadsByAccountState()
        {
            AppRun run = new AppRun("HotkeyEnabled", "False", "DownloadCompletedConcurrencyCus", "1", "DownloadCompletedConcurrency", "9");
            List<bool> answers = new List<bool>();
            run.Start(AppRun.NoArgs, form =>
            {
                answers.Add(RegisterMgr.WarnTrial4());
                AppSettings.Set("DownloadCompletedConcurrencyCus", "2");
                answers.Add(RegisterMgr.WarnTrial4());
                Account.IsLogged = true;
                answers.Add(RegisterMgr.WarnTrial4());
                AppSettings.Set("DownloadCompletedConcurrency", "10");
                answers.Add(RegisterMgr.WarnTrial4());
                Account.IsActived = true;
                answers.Add(RegisterMgr.WarnTrial4());
            });
            // Expected: true at first, false after the custom count rises to 2, and true again
            // once logged in. Then false after the other count reaches 10, and true once the
            // account is activated.
            Assert.Equal(new[] { true, false, true, false, true }, answers);
            Assert.Equal(2, run.Dialogs.Count(dialog => dialog.StartsWith("masked " + Lang.Get("soft_free"))));
        }
    }
}
