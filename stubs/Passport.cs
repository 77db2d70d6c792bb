// Stand-in for the maker's sign-in windows: one plain modal window that shows the title and the tips as text,
// with a Buy button that opens CommInfo.UrlInfo.Order and a Close button.
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public enum enumPassportTrialWindowTheme
    {
        Theme1,
        Theme2
    }
}

namespace Zenvitor.CommUtilities.Passport
{
    public class PassportTrialTip
    {
        public string Desc { get; set; }
        public int Index { get; set; }
        public bool Valid { get; set; }
    }

    public class Passport : Form
    {
        private static Passport instance;
        private TextBox tipsBox = new TextBox { Name = "tipsBox", Multiline = true, ReadOnly = true, TabStop = false, Dock = DockStyle.Fill };

        public static Passport Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                    instance = new Passport();
                return instance;
            }
        }

        private Passport()
        {
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Button buyButton = new Button { Text = "Buy", AutoSize = true };
            buyButton.Click += delegate { Process.Start(CommInfo.UrlInfo.Order); };
            Button closeButton = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buyButton, closeButton });
            Controls.Add(tipsBox);
            Controls.Add(buttons);
            CancelButton = closeButton;
        }

        public void DisplayPassportAccount()
        {
            Display(Application.ProductName, new[] { Account.Email, Account.IsActived ? "Activated" : "Not activated" }, null);
        }

        public void DisplayPassportTrialReminder(List<string> tips, List<string> benefits, bool showFree = false, bool showLogin = false)
        {
            Display(Application.ProductName, tips.Concat(benefits), null);
        }

        public void DisplayPassportTrialReminder(List<PassportTrialTip> trialTips, List<PassportTrialTip> freeTips, List<PassportTrialTip> paidTips,
            bool showFree, string title, Color titleColor, bool showLogin, enumPassportTrialWindowTheme theme, IWin32Window owner)
        {
            Display(title, trialTips.Concat(freeTips).Concat(paidTips).Select(tip => tip.Desc), owner);
        }

        private void Display(string title, IEnumerable<string> lines, IWin32Window owner)
        {
            Text = title;
            tipsBox.Lines = lines.ToArray();
            ShowDialog(owner);
        }
    }
}
