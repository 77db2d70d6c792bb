// Stand-in for the maker's update and feedback services: the latest version is the first line of update.txt
// beside the program, and feedback is copied into a folder under the settings folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class Updater
    {
        public static void Check()
        {
            if (!ShowIfNewer())
                MessageBox.Show("You have the latest version.", Application.ProductName);
        }

        public static void CheckSilent()
        {
            ShowIfNewer();
        }

        private static bool ShowIfNewer()
        {
            Version latest = new Version(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.txt"))[0].Trim());
            if (latest <= typeof(Updater).Assembly.GetName().Version)
                return false;
            MessageBox.Show(string.Format("A newer version {0} is available.", latest), Application.ProductName);
            return true;
        }
    }

    public static class Feedback
    {
        private static List<string> files = new List<string>();

        public static void AddLogFile(string file, bool isLog)
        {
            files.Add(file);
        }

        public static void SubmitFeedback()
        {
            string folder = Path.Combine(AppSettings.UserAppDataPath, "feedback", DateTime.Now.ToString("yyyyMMdd-HHmmss"));
            Directory.CreateDirectory(folder);
            foreach (string file in files)
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            files.Clear();
            MessageBox.Show("Your feedback and its files are in " + folder, Application.ProductName);
        }
    }
}
