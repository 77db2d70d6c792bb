/*
 * Runs the program to check what the main window does at start and while open. It saves its handle
 * to settings, shows account events in the status line and hands RegisterMgr checks to the
 * converter and grabber delegates. It also shows itself on a copy-data request and closes from the
 * Exit menu. The last test reads purchase and forum addresses as the edition, language and account
 * settings change.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.VideoConverter.UserControlConvert;
using Zenvitor.Utils.VideoGrabber.Utilities;
using Zenvitor.VideoDownloadCapture;
using Zenvitor.WinAPI;

namespace Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartSavesHandleShowsAccountEventsAndHandsTrialChecksToModules()
        {
            // Clearing the delegates first means the equality checks below can only pass if
            // startup assigned them.
            UserControlConvert.WarnTrialT = UserControlConvert.WarnTrialWithCommT = DetectedHttpService.GetDecCount = null;
            string handle = null, status = null;
            new AppRun().Start(AppRun.NoArgs, form =>
            {
                handle = form.Handle.ToString();
                Account.RaiseNewMessage(3);
                Account.RaisePassportWillExpire();
                status = form.Controls["statusLine"].Text;
            });

            Assert.Equal(handle, AppSettings.Get("MainWindowHandle"));
            // Both events end up in one line, the expiry notice first, separated by three spaces.
            Assert.Equal("Your account will expire soon.   3 new messages", status);
            Assert.Equal<Func<bool>>(RegisterMgr.WarnTrial3, UserControlConvert.WarnTrialT);
            Assert.Equal<Func<bool>>(RegisterMgr.WarnTrialWithComm, UserControlConvert.WarnTrialWithCommT);
            Assert.Equal<Func<bool>>(RegisterMgr.GetDecCount, DetectedHttpService.GetDecCount);
        }

        [Fact]
        public void CopyDataShowMainWindowShowsTheHiddenWindow()
        {
            bool shown = false;
            new AppRun().Start(AppRun.NoArgs, form =>
            {
                form.Hide();
                IntPtr text = Marshal.StringToHGlobalUni("SHOW_MAIN_WINDOW");
                // cbData is 34 bytes: 16 characters plus the terminating null, at 2 bytes each in
                // UTF-16.
                Win32.CopyDataStruct data = new Win32.CopyDataStruct { cbData = 34, lpData = text };
                IntPtr copyData = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                Marshal.StructureToPtr(data, copyData, false);
                // 0x004A is the copy-data message. Deliver runs the window procedure before
                // returning, so both blocks can be freed right after.
                AppRun.Deliver(form, 0x004A, IntPtr.Zero, copyData);
                Marshal.FreeHGlobal(copyData);
                Marshal.FreeHGlobal(text);
            }, form => shown = form.Visible);
            Assert.True(shown);
        }

        [Fact]
        public void ExitFromTheMenuClosesTheMainWindow()
        {
            bool closed = false;
            new AppRun().Start(AppRun.NoArgs, form =>
            {
                AppRun.ClickMenu(form, "menu_exit");
                // IsDisposed is read right after the click, so the Exit item is expected to close
                // and dispose the window before the click returns.
                closed = form.IsDisposed;
            });
            Assert.True(closed);
        }

        [Fact]
        public void WebAddressesFollowTheEdition()
        {
            // Only the constructor runs here; Urls reads the settings of each fresh folder, so
            // every block sees its own edition.
            new AppRun("AppType", "freesoft100");
            Assert.Equal("https://store.reseller.example/a/vendor/video-download", Urls.Purchase);
            new AppRun();
            Assert.Equal("https://www.vendor.example/buy/video-download-capture.html?v=1.0", Urls.Purchase);
            Assert.Equal("https://www.vendor.example/forum/video-download-capture", Urls.Forum);
            new AppRun("AppType", "partner1", "Product", "SVR");
            Assert.Equal("https://www.vendor.example/buy/streaming-video-recorder.html?partner1&v=1.0", Urls.Purchase);
            Account.UseAccount = true;
            // Turning on the account switches the buy page to the store page and keeps the partner
            // query.
            Assert.Equal("https://www.vendor.example/store/streaming-video-recorder.html?partner1&v=1.0", Urls.Purchase);
            new AppRun("Language", "ChineseSimplified");
            // The Simplified Chinese language is expected to have no forum address.
            Assert.Equal("", Urls.Forum);
        }
    }
}
