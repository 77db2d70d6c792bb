/*
 * Base window for the application's main form, built on MainFrameForm, that connects account
 * events, trial callbacks and global hotkeys once the window loads. OnLoad stores the window
 * handle in settings, subscribes to account events, and hands RegisterMgr methods to the converter
 * and HTTP modules as delegates. WndProc answers a copy-data request to show the main window and
 * otherwise lets the hotkey helper take messages before the base handler sees them. Derived forms
 * call RegisterHotkey, CheckLicense, CheckUpdate and ShowFeedback. CheckLicense and the prompting
 * path of CheckUpdate wrap their modal work in ShowDisableMask(true) and ShowDisableMask(false)
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Zenvitor.WinAPI;
using Zenvitor.CommUtilities;
using Zenvitor.Utils.VideoGrabber.Utilities;
using Zenvitor.Utils.VideoConverter.UserControlConvert;

namespace Zenvitor.VideoDownloadCapture
{
    public class AppMainForm : MainFrameForm
    {
        private IContainer components;

        /// <summary>
        /// Set only by DirectExit in this class, immediately before DoClose runs.
        /// </summary>
        protected bool DirectExiting { get; set; }

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(AppMainForm));

        public AppMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The flag is raised before DoClose, so it is already true while the close sequence runs.
        /// </summary>
        protected void DirectExit()
        {
            DirectExiting = true;
            DoClose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Runs on every load, including in the designer, because it sits before the DesignMode
            // check.
            AppSettings.SaveMainWindowHandle((int)this.Handle);

            if (!DesignMode)
            {
                // Read before Account.Initialize so the comparison below can tell whether
                // initialization switched account mode.
                bool isUsingAccount = Account.UseAccount;

                Account.Initialize(this);
                // Both account handlers change form properties only inside SafeInvokeCallback
                // rather than directly on the thread that raises the event.
                Account.PassportWillExpire += delegate(object sender, EventArgs args)
                {
                    this.SafeInvokeCallback(new MethodInvoker(() =>
                    {
                        ShowAccountAlert = true;
                    }));
                };

                Account.NewMessage += delegate(int newMessageCount)
                {
                    this.SafeInvokeCallback(new MethodInvoker(() =>
                    {
                        NewMessageCount = newMessageCount;
                    }));
                };

                // When Initialize changed account mode, both the order and renew links are reset
                // to Urls.Purchase, whose result itself depends on Account.UseAccount.
                if (isUsingAccount != Account.UseAccount)
                {
                    CommInfo.UrlInfo.Order = Urls.Purchase;
                    CommInfo.UrlInfo.Renew = Urls.Purchase;
                }
            }
            VideoConverterModule.UpdateTrailReminder();

            // The converter module and the HTTP service call back into RegisterMgr through these
            // delegates for trial warnings and the download-count limit.
            UserControlConvert.WarnTrialT = RegisterMgr.WarnTrial3;
            UserControlConvert.WarnTrialWithCommT = RegisterMgr.WarnTrialWithComm;
            DetectedHttpService.GetDecCount = RegisterMgr.GetDecCount;
            UserControlConvert.GetProduct(App.IsIxdador);

        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x004A)    // WM_COPYDATA
            {
                // LParam points to a COPYDATASTRUCT, and lpData is read as a null-terminated
                // UTF-16 string. Only the exact text SHOW_MAIN_WINDOW has an effect; any other
                // copy-data message is dropped without reaching base.WndProc.
                Win32.CopyDataStruct cd = (Win32.CopyDataStruct)Marshal.PtrToStructure(m.LParam, typeof(Win32.CopyDataStruct));
                string sData = Marshal.PtrToStringUni(cd.lpData);
                if (sData == "SHOW_MAIN_WINDOW")
                {
                    VDCMainForm.ShowForm();
                }
            }
            else
            {
                // Hotkey messages are consumed only while hotkeys are enabled; everything else
                // falls through to the base handler.
                if (AppSettings.HotkeyEnabled && HotkeyHelper.HandleMessages(ref m))
                {
                    return;
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// needSetHotkey is cleared first and becomes true only when the user answers Yes to the
        /// failure dialog. With userSetting true the dialog always appears on failure; otherwise it
        /// is suppressed when the tip setting is off or the app started with Windows.
        /// </summary>
        protected void RegisterHotkey(ref bool needSetHotkey, bool userSetting)
        {
            needSetHotkey = false;
            if (!AppSettings.HotkeyEnabled)
                return;

            List<HotkeyInfo> hotkeyInfos = new List<HotkeyInfo>();

            // Four hotkeys are registered, each pairing a name and a stored key setting with a
            // RecordProcessor action; success returns at once with no dialog.
            hotkeyInfos.Add(new HotkeyInfo("RecStart", "", AppSettings.HotkeyRecStart, Zenvitor.VideoDownloadCapture.Recording.RecordProcessor.QuickRecord));
            hotkeyInfos.Add(new HotkeyInfo("RecStop", "", AppSettings.HotkeyRecStop, Zenvitor.VideoDownloadCapture.Recording.RecordProcessor.StopRecording));
            hotkeyInfos.Add(new HotkeyInfo("RecPauseResume", "", AppSettings.HotkeyRecPauseResume, Zenvitor.VideoDownloadCapture.Recording.RecordProcessor.PauseOrResume));
            hotkeyInfos.Add(new HotkeyInfo("RecToolbarShowHide", "", AppSettings.HotkeyRecToolbarShowHide, Zenvitor.VideoDownloadCapture.Recording.RecordProcessor.ShowOrHideToolbar));

            if (HotkeyHelper.RegisterHotkeys(this.Handle, hotkeyInfos))
                return;

            if (!userSetting)
            {
                bool needShow = AppSettings.HotkeyShowErrorTip;
                if (!needShow || App.StartedWithWindows)
                    return;
            }

            string failedKeys = HotkeyHelper.GetFailedKeyNames();

            string msg = string.Format("{0}\n{1}\n{2}", Lang.Get("rec_HotkeyRegisterError"), failedKeys, Lang.Get("rec_HotkeyChangeAsk"));

            bool showTip = false;
            // Whatever showTip holds after the dialog is written back, so it decides whether later
            // automatic failures show the tip.
            if (MessageBoxForm.Show(this, msg, App.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Error, !userSetting, ref showTip, "") == DialogResult.Yes)
                needSetHotkey = true;
            AppSettings.HotkeyShowErrorTip = showTip;
        }

        protected void CheckLicense()
        {
            // Returns quietly when the app is registered, or when an account that has not expired
            // is in use.
            if (!RegisterMgr.HasTrialLimited)
                return;

            log.Info("Not registerred.");

            ShowDisableMask(true);
            if (App.IsIxdador)
            {
                RegisterMgr.WarnTrial(this);
            }
            else
            {
                // WarnTrial3 also toggles the main form's mask itself, so the mask is set twice on
                // this path.
                RegisterMgr.WarnTrial3();
            }
            ShowDisableMask(false);
        }

        protected void CheckUpdate(bool showPrompt)
        {
            if (showPrompt)
            {
                // Automatic masking is turned off while the mask is driven by hand here, and
                // turned back on afterward.
                this.AutoDisableMask = false;
                try
                {
                    ShowDisableMask(true);
                    Updater.Check();
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Error in checking update, {0}.", ex.Message);
                    MessageBox.Show(this, ex.Message, App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Runs after a failure as well, since the catch reports the error and does not
                // rethrow.
                ShowDisableMask(false);
                this.AutoDisableMask = true;
            }
            else
            {
                // The silent check has no try block, so any exception it throws reaches the
                // caller.
                Updater.CheckSilent();
            }
        }

        protected void ShowFeedback()
        {
            try
            {
				List<string> logDirs = new List<string> ();
                // Both directories are checked. Only files directly inside each existing one are
                // attached, not files in subfolders.
                logDirs.Add( Path.Combine(AppSettings.UserAppDataPath, "log"));
                logDirs.Add(Path.Combine(AppSettings.UserAppDataPath, "Logs"));
                foreach (string logDir in logDirs) {
                    if (Directory.Exists(logDir))
                    {
                        string[] logFiles = Directory.GetFiles(logDir);
                        if (logFiles != null)
                        {
                            foreach (string file in logFiles)
                                Feedback.AddLogFile(file, true);
                        }
                    }
                }
                Feedback.SubmitFeedback();
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by SubmitFeedback, is logged here and not
                // rethrown.
                log.ErrorFormat("Error in feedback adding log, {0}.", ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AppMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(286, 247);
            this.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.MaximumSize = new System.Drawing.Size(4000, 2172);
            this.Name = "AppMainForm";
            this.Text = "AppMainForm";
            this.ResumeLayout(false);
        }

    }
}
