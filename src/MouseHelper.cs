using System;
using System.Runtime.InteropServices;

namespace Quickey
{
    /// <summary>
    /// The pointer: where it is on the screen, and moving and clicking it (user32).
    /// </summary>
    public class MouseHelper
    {
        public static readonly MouseHelper Instance = new MouseHelper();

        [Flags]
        public enum MouseEventFlag : uint
        {
            Move = 0x0001,
            LeftDown = 0x0002,
            LeftUp = 0x0004,
            RightDown = 0x0008,
            RightUp = 0x0010,
            MiddleDown = 0x0020,
            MiddleUp = 0x0040,
            Wheel = 0x0800,
            Absolute = 0x8000
        }

        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>Kept here so that the delegate lives as long as a hook may call it.</summary>
        public HookProc MouseHookProcedure;
        public IntPtr m_hook = IntPtr.Zero;

        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        public static extern void mouse_event(MouseEventFlag flags, int dx, int dy, int data, UIntPtr extraInfo);

        [DllImport("user32.dll")]
        private static extern int CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Passes a mouse event on to the next hook.
        /// </summary>
        public int MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            return CallNextHookEx(m_hook, nCode, wParam, lParam);
        }

        /// <summary>
        /// "LT", "RT", "LB" or "RB" when the point is within range pixels of one edge and within
        /// corner pixels of the other at that corner of a width x height screen, else "OTHER".
        /// </summary>
        public string getPosition(int x, int y, int range, int corner, int width, int height)
        {
            int left = x, right = width - 1 - x, top = y, bottom = height - 1 - y;
            if (near(left, top, range, corner)) return "LT";
            if (near(right, top, range, corner)) return "RT";
            if (near(left, bottom, range, corner)) return "LB";
            if (near(right, bottom, range, corner)) return "RB";
            return "OTHER";
        }

        private bool near(int a, int b, int range, int corner)
        {
            return (a <= range && b <= corner) || (b <= range && a <= corner);
        }
    }
}
