using System;
using System.Windows.Forms;

namespace Zenvitor.VideoDownloadCapture
{
    /// <summary>
    /// The main window: a menu and the registration state.
    /// </summary>
    class VDCMainForm : AppMainForm
    {
        private ToolStripMenuItem registerItem;
        private Label regInfo = new Label { Name = "regInfo", Dock = DockStyle.Top, Height = 32, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public static VDCMainForm Instance { get; private set; }

        public VDCMainForm()
        {
            // The window built last; ShowForm fails with NullReferenceException if no window has
            // been built yet.
            Instance = this;
            Text = App.Name;
            ClientSize = new System.Drawing.Size(480, 240);

            registerItem = new ToolStripMenuItem(Lang.Get("menu_register"), null, delegate
            {
                RegisterMgr.WarnTrial(this);
                // The dialog may have registered the program, so the menu entry and the frame text
                // are read again.
                UpdateRegInfo();
            });
            ToolStripMenuItem mainMenu = new ToolStripMenuItem(Lang.Get("menu_main"));
            mainMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                registerItem,
                new ToolStripMenuItem(Lang.Get("menu_check_update"), null, delegate { CheckUpdate(true); }),
                new ToolStripMenuItem(Lang.Get("menu_feedback"), null, delegate { ShowFeedback(); }),
                new ToolStripMenuItem(Lang.Get("menu_exit"), null, delegate { DirectExit(); })
            });
            MainMenuStrip = new MenuStrip();
            MainMenuStrip.Items.Add(mainMenu);
            Controls.Add(regInfo);
            // MenuStrip is added last, and the last control added is docked first, so the menu
            // sits above regInfo.
            Controls.Add(MainMenuStrip);
        }

        public static void ShowForm()
        {
            // Show alone neither restores a minimized window nor brings it forward, so it is
            // restored and then activated.
            Instance.Show();
            if (Instance.WindowState == FormWindowState.Minimized)
                Instance.WindowState = FormWindowState.Normal;
            Instance.Activate();
        }

        /// <summary>
        /// These checks run once the window is visible, so their dialogs can have it as owner. The
        /// order is registration text, licence, hotkeys, then a silent update check.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UpdateRegInfo();
            CheckLicense();
            // The value that comes back is not used here.
            bool needSetHotkey = false;
            RegisterHotkey(ref needSetHotkey, false);
            CheckUpdate(false);
        }

        private void UpdateRegInfo()
        {
            // Available also removes the entry from the menu layout, while Visible would keep its
            // place.
            registerItem.Available = RegisterMgr.ShowRegEntry;
            regInfo.Visible = RegisterMgr.ShowRegInfo;
            regInfo.Text = RegisterMgr.IsRegistered
                ? Lang.Get("registered_to") + " " + RegisterMgr.GetRegisteredEmailShownOnUI()
                : string.Format(Lang.Get("trial_days_left"), RegisterMgr.GetTrialDaysLeft());
        }
    }
}
