using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.WinAPI;

namespace Zenvitor.CommUtilities
{
    public class HotkeyInfo
    {
        public HotkeyInfo(string name, string desc, Keys hotkey, Action callback)
        {
            Name = name;
            Desc = desc;
            Hotkey = hotkey;
            Callback = callback;
        }

        public string Name { get; private set; }
        public string Desc { get; private set; }
        public Keys Hotkey { get; private set; }
        public Action Callback { get; private set; }
    }

    /// <summary>
    /// System-wide hotkeys of one window: each hotkey's id is its index in the list registered last.
    /// </summary>
    public static class HotkeyHelper
    {
        private const int WM_HOTKEY = 0x0312;
        private const uint MOD_ALT = 1, MOD_CONTROL = 2, MOD_SHIFT = 4;

        private static IntPtr hotkeyWindow;
        private static List<HotkeyInfo> hotkeys = new List<HotkeyInfo>();
        private static List<HotkeyInfo> failedHotkeys = new List<HotkeyInfo>();

        public static bool RegisterHotkeys(IntPtr hwnd, List<HotkeyInfo> hotkeyInfos)
        {
            // Ids are list indexes, so the previous list's ids 0..Count-1 are freed on the
            // previous window before the list is replaced. The lambda runs at once, so it sees
            // this iteration's id.
            for (int id = 0; id < hotkeys.Count; id++)
                CallUser32(() => Win32.UnregisterHotKey(hotkeyWindow, id));

            hotkeyWindow = hwnd;
            // The caller's list itself is kept, not a copy; reordering it afterwards would change
            // which callback an id runs.
            hotkeys = hotkeyInfos;
            failedHotkeys.Clear();
            for (int id = 0; id < hotkeys.Count; id++)
            {
                Keys key = hotkeys[id].Hotkey;
                // Maps the Keys modifier bits to RegisterHotKey flags and the KeyCode part to the
                // virtual key; Ctrl+F9 gives modifiers 2 and key F9.
                uint modifiers = ((key & Keys.Alt) != 0 ? MOD_ALT : 0) | ((key & Keys.Control) != 0 ? MOD_CONTROL : 0) | ((key & Keys.Shift) != 0 ? MOD_SHIFT : 0);
                // A key that fails, for example one already taken elsewhere, is recorded and the
                // rest are still tried.
                if (!CallUser32(() => Win32.RegisterHotKey(hwnd, id, modifiers, (uint)(key & Keys.KeyCode))))
                    failedHotkeys.Add(hotkeys[id]);
            }
            // An empty list counts as success.
            return failedHotkeys.Count == 0;
        }

        /// <summary>
        /// The hotkeys that failed to register, as "Ctrl+F9", one a line.
        /// </summary>
        public static string GetFailedKeyNames()
        {
            return string.Join("\n", failedHotkeys.Select(info => GetKeyName(info.Hotkey)));
        }

        public static bool HandleMessages(ref Message m)
        {
            int id = m.WParam.ToInt32();
            // Other messages, and ids outside the current list, return false so the caller handles
            // the message itself.
            if (m.Msg != WM_HOTKEY || id < 0 || id >= hotkeys.Count)
                return false;
            hotkeys[id].Callback();
            return true;
        }

        private static string GetKeyName(Keys key)
        {
            List<string> parts = new List<string>();
            if ((key & Keys.Control) != 0)
                parts.Add("Ctrl");
            if ((key & Keys.Alt) != 0)
                parts.Add("Alt");
            if ((key & Keys.Shift) != 0)
                parts.Add("Shift");
            // The enum name of the key, e.g. "F9".
            parts.Add((key & Keys.KeyCode).ToString());
            return string.Join("+", parts);
        }

        // Where user32 is missing (Mono), a registration fails instead of crashing.
        private static bool CallUser32(Func<bool> call)
        {
            try
            {
                return call();
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }
    }
}
