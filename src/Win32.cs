using System;
using System.Runtime.InteropServices;

namespace Zenvitor.WinAPI
{
    public static class Win32
    {
        /// <summary>
        /// Sequential layout keeps the fields in declared order for the native WM_COPYDATA
        /// structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error give the reason after a false result.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
