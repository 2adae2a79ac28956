using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Utility
{
    /// <summary>
    /// 全局键盘钩子: a low-level (system-wide) keyboard hook that raises KeyDown for every key
    /// pressed, whichever window has the focus. The sale screens create it as
    /// new UserActivityHook(false, true) to catch Ctrl+Home while the POS is hidden in the tray,
    /// and Stop() it when they close. No caller listens for mouse events, so only the keyboard
    /// hook is installed; the constructor throws Win32Exception when the hook can't be set.
    /// </summary>
    public class UserActivityHook
    {
        /// <summary>
        /// 按键按下
        /// </summary>
        public event KeyEventHandler KeyDown;

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct KBDLLHOOKSTRUCT
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern int CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        private IntPtr hKeyboardHook = IntPtr.Zero;
        private HookProc keyboardHookProc;

        /// <summary>
        /// 安装钩子
        /// </summary>
        public UserActivityHook(bool installMouseHook, bool installKeyboardHook)
        {
            if (installKeyboardHook)
            {
                keyboardHookProc = KeyboardHookProc;
                using (ProcessModule module = Process.GetCurrentProcess().MainModule)
                {
                    hKeyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, keyboardHookProc, GetModuleHandle(module.ModuleName), 0);
                }
                if (hKeyboardHook == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// 卸载钩子
        /// </summary>
        public void Stop()
        {
            if (hKeyboardHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hKeyboardHook);
                hKeyboardHook = IntPtr.Zero;
            }
        }

        private int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            bool handled = false;
            int msg = wParam.ToInt32();
            if (nCode >= 0 && KeyDown != null && (msg == WM_KEYDOWN || msg == WM_SYSKEYDOWN))
            {
                KBDLLHOOKSTRUCT key = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                KeyEventArgs e = new KeyEventArgs((Keys)key.vkCode | Control.ModifierKeys);
                KeyDown(this, e);
                handled = e.Handled;
            }
            if (handled)
                return 1;
            return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
        }
    }
}
