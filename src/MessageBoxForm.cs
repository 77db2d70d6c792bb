using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    /// <summary>
    /// A message box with an optional "Don't show this again" check box.
    /// </summary>
    public static class MessageBoxForm
    {
        /// <summary>
        /// The order follows the MessageBoxButtons values 0 to 5: OK, OKCancel, AbortRetryIgnore,
        /// YesNoCancel, YesNo, RetryCancel.
        /// </summary>
        private static readonly DialogResult[][] buttonSets =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel }
        };

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            bool showCheckBox, ref bool showAgain, string checkBoxText)
        {
            using (Form form = new Form())
            {
                form.Text = caption;
                // An owner that is not a Form leaves Owner null, though ShowDialog below still
                // gets the owner.
                form.Owner = owner as Form;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                FlowLayoutPanel content = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                FlowLayoutPanel message = new FlowLayoutPanel { AutoSize = true };
                Icon image = GetIcon(icon);
                if (image != null)
                    message.Controls.Add(new PictureBox { Image = image.ToBitmap(), Size = image.Size });
                // Width stops at 480 pixels so long text wraps; a height of 0 means no height
                // limit.
                message.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0) });
                content.Controls.Add(message);

                // The check box is created even when hidden; it then stays unchecked.
                CheckBox checkBox = new CheckBox { Text = string.IsNullOrEmpty(checkBoxText) ? "Don't show this again" : checkBoxText, AutoSize = true, Visible = showCheckBox };
                content.Controls.Add(checkBox);

                FlowLayoutPanel buttonPanel = new FlowLayoutPanel { AutoSize = true };
                // A buttons value outside 0..5 throws IndexOutOfRangeException. Button captions
                // are the enum names, such as "OK", and are not translated.
                foreach (DialogResult result in buttonSets[(int)buttons])
                    buttonPanel.Controls.Add(new Button { Text = result.ToString(), DialogResult = result });
                // The first button answers Enter, e.g. Yes for YesNo. There is no CancelButton, so
                // closing with the title bar returns Cancel.
                form.AcceptButton = (Button)buttonPanel.Controls[0];
                content.Controls.Add(buttonPanel);
                form.Controls.Add(content);

                DialogResult answer = form.ShowDialog(owner);
                // Set however the dialog was closed; with the check box hidden, showAgain is
                // always true.
                showAgain = !checkBox.Checked;
                return answer;
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    // None gives no picture. Hand, Stop, Asterisk and Exclamation share values
                    // with the named cases, so they show icons too.
                    return null;
            }
        }
    }
}
