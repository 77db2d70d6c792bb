using System.Diagnostics;
using System.Windows.Forms;

namespace Zenvitor.VideoDownloadCapture
{
    /// <summary>
    /// The trial reminder of the edition without account: the days left, Buy, and registration with e-mail and licence code.
    /// </summary>
    class TrialReminderForm : Form
    {
        /// <summary>
        /// The names let code find these boxes through Controls.Find.
        /// </summary>
        private TextBox emailBox = new TextBox { Name = "emailBox", Width = 320 };
        private TextBox codeBox = new TextBox { Name = "codeBox", Width = 320 };

        public TrialReminderForm()
        {
            Text = App.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            Button buyButton = new Button { Text = Lang.Get("buy_now"), AutoSize = true };
            buyButton.Click += delegate { Process.Start(Urls.Purchase); };
            Button registerButton = new Button { Name = "registerButton", Text = Lang.Get("register"), AutoSize = true };
            registerButton.Click += delegate { Register(); };

            FlowLayoutPanel content = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
            content.Controls.AddRange(new Control[]
            {
                new Label { Name = "daysLeft", Text = string.Format(Lang.Get("trial_days_left"), RegisterMgr.GetTrialDaysLeft()), AutoSize = true },
                buyButton,
                new Label { Text = Lang.Get("email"), AutoSize = true },
                emailBox,
                new Label { Text = Lang.Get("license_code"), AutoSize = true },
                codeBox,
                registerButton
            });
            Controls.Add(content);
            // Enter registers rather than buying.
            AcceptButton = registerButton;
        }

        public static void WarnTrial(Form caller)
        {
            // The using block disposes the window once the dialog has closed.
            using (TrialReminderForm form = new TrialReminderForm())
            {
                form.Owner = caller;
                form.ShowDialog(caller);
            }
        }

        private void Register()
        {
            // Spaces pasted around the e-mail or the code are trimmed before checking.
            if (RegisterMgr.Register(emailBox.Text.Trim(), codeBox.Text.Trim()))
            {
                MessageBox.Show(this, Lang.Get("register_ok"), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The window closes only on success; on failure it stays open with the entries
                // kept for another try.
                Close();
            }
            else
            {
                MessageBox.Show(this, Lang.Get("register_failed"), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
