using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Utility
{
    /// <summary>
    /// 窗口锁定: in top-most mode the sale screen keeps the till to itself. Start(handler) puts in a
    /// low-level keyboard hook that hands each key pressed to the handler; a key for which the
    /// handler returns true is swallowed. OnKeyPress is the handler the screens pass: while form is
    /// shown it swallows the keys that switch away from it (the Windows keys, Alt+Tab, Alt+Esc,
    /// Ctrl+Esc, Alt+F4). Stop() removes the hook.
    /// </summary>
    public class CraneofficeWinLock
    {
        /// <summary>
        /// 按键处理: returns true to swallow the key.
        /// </summary>
        public delegate bool ProcessKeyHandle(Keys key);

        /// <summary>
        /// 锁定的窗体
        /// </summary>
        public Form form;

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int LLKHF_ALTDOWN = 0x20;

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

        private IntPtr hookId = IntPtr.Zero;
        private HookProc hookProc;
        private ProcessKeyHandle keyHandle;

        /// <summary>
        /// 开始锁定
        /// </summary>
        public void Start(ProcessKeyHandle handle)
        {
            keyHandle = handle;
            if (hookId != IntPtr.Zero)
                return;
            hookProc = KeyboardHookProc;
            using (ProcessModule module = Process.GetCurrentProcess().MainModule)
            {
                hookId = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, GetModuleHandle(module.ModuleName), 0);
            }
        }

        /// <summary>
        /// 解除锁定
        /// </summary>
        public void Stop()
        {
            if (hookId == IntPtr.Zero)
                return;
            UnhookWindowsHookEx(hookId);
            hookId = IntPtr.Zero;
        }

        /// <summary>
        /// 屏蔽切换窗口的按键 (while form is shown)
        /// </summary>
        public bool OnKeyPress(Keys key)
        {
            if (form == null || !form.Visible || form.WindowState == FormWindowState.Minimized)
                return false;
            Keys code = key & Keys.KeyCode;
            bool alt = (key & Keys.Alt) == Keys.Alt;
            bool ctrl = (key & Keys.Control) == Keys.Control;
            if (code == Keys.LWin || code == Keys.RWin)
                return true;
            if (alt && (code == Keys.Tab || code == Keys.Escape || code == Keys.F4))
                return true;
            if (ctrl && code == Keys.Escape)
                return true;
            return false;
        }

        private int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int msg = wParam.ToInt32();
            if (nCode >= 0 && keyHandle != null && (msg == WM_KEYDOWN || msg == WM_SYSKEYDOWN))
            {
                KBDLLHOOKSTRUCT kb = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                Keys key = (Keys)kb.vkCode;
                if ((kb.flags & LLKHF_ALTDOWN) != 0)
                    key |= Keys.Alt;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    key |= Keys.Control;
                if (keyHandle(key))
                    return 1;
            }
            return CallNextHookEx(hookId, nCode, wParam, lParam);
        }
    }
}
