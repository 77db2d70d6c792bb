using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.VideoDownloadCapture;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the program from Program.Main on a UI thread of its own, with its settings in a new temporary folder.
    /// Each window that comes up over the main window is read into Dialogs ("masked " first while the main window
    /// is masked) and handed to OnDialog, which closes it; the steps run in turn while no dialog is up, then the
    /// main window is closed.
    /// </summary>
    class AppRun
    {
        public static readonly string[] NoArgs = new string[0];

        public List<string> Dialogs = new List<string>();
        public Action<Form> OnDialog = form => form.Close();

        public AppRun(params string[] settings)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "vdc-tests", Guid.NewGuid().ToString("N")));
            AppSettings.values = null;
            Account.UseAccount = Account.IsActived = Account.IsExpired = Account.IsLogged = false;
            for (int i = 0; i < settings.Length; i += 2)
                AppSettings.Set(settings[i], settings[i + 1]);
        }

        public void Start(string[] args, params Action<VDCMainForm>[] steps)
        {
            Queue<Action<VDCMainForm>> queue = new Queue<Action<VDCMainForm>>(steps);
            Exception error = null;
            EventHandler onIdle = delegate
            {
                try
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form != VDCMainForm.Instance);
                    if (dialog != null)
                    {
                        Dialogs.Add((VDCMainForm.Instance.Controls["disableMask"].Visible ? "masked " : "") + Texts(dialog));
                        OnDialog(dialog);
                    }
                    else if (!Environment.StackTrace.Contains("ShowDialog"))
                    {
                        if (queue.Count > 0)
                            queue.Dequeue()(VDCMainForm.Instance);
                        else
                            VDCMainForm.Instance.Close();
                    }
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                    VDCMainForm.Instance.Close();
                }
            };
            Thread thread = new Thread(() =>
            {
                Application.Idle += onIdle;
                Program.Main(args);
                Application.Idle -= onIdle;
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the program did not close");
            if (error != null)
                throw error;
        }

        /// <summary>
        /// The title and the texts of a window (Mono's message box draws its text from a field of its own).
        /// </summary>
        public static string Texts(Control control)
        {
            object drawnText = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(control);
            return string.Join("\n", new[] { control.Text, (string)drawnText }.Concat(control.Controls.Cast<Control>().Select(Texts)));
        }

        public static T Find<T>(Control control)
        {
            return control.Controls.OfType<T>().Concat(control.Controls.Cast<Control>().Select(Find<T>)).FirstOrDefault(found => found != null);
        }

        public static void ClickMenu(VDCMainForm form, string key)
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == Lang.Get(key)).PerformClick();
        }

        /// <summary>
        /// Delivers a window message to the form's window procedure.
        /// </summary>
        public static void Deliver(Form form, int msg, IntPtr wParam, IntPtr lParam)
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { Message.Create(form.Handle, msg, wParam, lParam) });
        }
    }
}
