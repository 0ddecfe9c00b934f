using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quickey
{
    /// <summary>
    /// The desktop's global hotkeys (user32).
    /// </summary>
    public class HotKey
    {
        public const int MOD_ALT = 0x1;
        public const int MOD_CONTROL = 0x2;
        public const int MOD_SHIFT = 0x4;
        public const int MOD_WIN = 0x8;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// The MOD_ flag of a 键1 name (ALT, CTRL, WindowsKey).
        /// </summary>
        public static int GetModifier(string keyName1)
        {
            switch (keyName1)
            {
                case "ALT": return MOD_ALT;
                case "CTRL": return MOD_CONTROL;
                case "WindowsKey": return MOD_WIN;
                default: throw new ArgumentException(keyName1);
            }
        }

        /// <summary>
        /// The VK code of a 键2 name (Space, A-Z, F1-F12): the Keys member of that name.
        /// </summary>
        public static int GetVirtualKey(string keyName2)
        {
            return (int)(Keys)Enum.Parse(typeof(Keys), keyName2);
        }
    }
}
