// Stand-in for the maker's sign-in service, which is not part of this program:
// it answers logged out and not activated (unpaid); only a test's own call sets it otherwise or raises its events.
using System;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class Account
    {
        public static bool UseAccount { get; internal set; }
        public static bool IsActived { get; internal set; }
        public static bool IsExpired { get; internal set; }
        public static bool IsLogged { get; internal set; }
        public static string Email { get { return IsLogged ? email : ""; } internal set { email = value; } }
        private static string email = "";

        public static event EventHandler PassportWillExpire;
        public static event Action<int> NewMessage;

        public static void Initialize(Form mainForm)
        {
        }

        internal static void RaisePassportWillExpire()
        {
            PassportWillExpire?.Invoke(null, EventArgs.Empty);
        }

        internal static void RaiseNewMessage(int count)
        {
            NewMessage?.Invoke(count);
        }
    }
}
