using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 扫码枪钩子: a low-level keyboard hook that picks out what a pay-code scanner types. A scanner
    /// sends its code as a burst of keys, each within ScanInterval of the one before, ended by
    /// Enter; slower keys are typing and start the code over. After IniHook(window) each scanned
    /// code is posted to that window as WM_PAYCODE, its WParam pointing at the text, which
    /// GetHookStr(WParam) reads and frees. After StartLogin() ScanerEvent is raised instead.
    /// </summary>
    public class ScanerHook
    {
        public delegate void ScanerDelegate(ScanerCodes codes);

        /// <summary>
        /// 扫码完成 (only after StartLogin)
        /// </summary>
        public event ScanerDelegate ScanerEvent;

        /// <summary>
        /// Message posted to the window given to IniHook for each scanned code.
        /// </summary>
        public const int WM_PAYCODE = 0x0400 + 0x200;

        /// <summary>
        /// Longest pause (ms) between two keys of one scan.
        /// </summary>
        public const int ScanInterval = 50;

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_RETURN = 0x0D;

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

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        private IntPtr hookId = IntPtr.Zero;
        private IntPtr winPtr = IntPtr.Zero;
        private HookProc hookProc;
        private readonly StringBuilder codes = new StringBuilder();
        private int lastTime;

        /// <summary>
        /// 启动钩子: scanned codes go to the window winPtr. Returns whether the hook is in place.
        /// </summary>
        public bool IniHook(IntPtr winPtr)
        {
            this.winPtr = winPtr;
            return Start();
        }

        /// <summary>
        /// 启动钩子 for the sign-in screen: scanned codes raise ScanerEvent.
        /// </summary>
        public void StartLogin()
        {
            winPtr = IntPtr.Zero;
            Start();
        }

        /// <summary>
        /// 注销钩子. Returns whether a hook was removed.
        /// </summary>
        public bool DisHook()
        {
            if (hookId == IntPtr.Zero)
                return false;
            bool ret = UnhookWindowsHookEx(hookId);
            hookId = IntPtr.Zero;
            return ret;
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void Stop()
        {
            DisHook();
        }

        /// <summary>
        /// The code that a WM_PAYCODE message carries in its WParam; the text is freed here, so
        /// each message is read once.
        /// </summary>
        public string GetHookStr(IntPtr WParam)
        {
            if (WParam == IntPtr.Zero)
                return string.Empty;
            string str = Marshal.PtrToStringUni(WParam);
            Marshal.FreeHGlobal(WParam);
            return str;
        }

        private bool Start()
        {
            if (hookId != IntPtr.Zero)
                return true;
            codes.Length = 0;
            hookProc = KeyboardHookProc;
            using (ProcessModule module = Process.GetCurrentProcess().MainModule)
            {
                hookId = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, GetModuleHandle(module.ModuleName), 0);
            }
            return hookId != IntPtr.Zero;
        }

        private int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && wParam.ToInt32() == WM_KEYDOWN)
            {
                KBDLLHOOKSTRUCT key = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                try
                {
                    OnKey(key.vkCode, key.time);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(ScanerHook), ex);
                }
            }
            return CallNextHookEx(hookId, nCode, wParam, lParam);
        }

        private void OnKey(int vkCode, int time)
        {
            if (codes.Length > 0 && time - lastTime > ScanInterval)
                codes.Length = 0;
            lastTime = time;
            if (vkCode == VK_RETURN)
            {
                if (codes.Length > 0)
                    Scaned(codes.ToString());
                codes.Length = 0;
                return;
            }
            char c = KeyChar(vkCode);
            if (c != '\0')
                codes.Append(c);
            else
                codes.Length = 0;
        }

        private static char KeyChar(int vkCode)
        {
            if (vkCode >= 0x30 && vkCode <= 0x39)
                return (char)vkCode;
            if (vkCode >= 0x60 && vkCode <= 0x69)
                return (char)('0' + vkCode - 0x60);
            if (vkCode >= 0x41 && vkCode <= 0x5A)
                return (char)vkCode;
            return '\0';
        }

        private void Scaned(string code)
        {
            if (winPtr != IntPtr.Zero)
            {
                IntPtr ptr = Marshal.StringToHGlobalUni(code);
                if (!PostMessage(winPtr, WM_PAYCODE, ptr, IntPtr.Zero))
                    Marshal.FreeHGlobal(ptr);
            }
            else if (ScanerEvent != null)
            {
                ScanerEvent(new ScanerCodes() { Result = code });
            }
        }

        /// <summary>
        /// 扫码结果
        /// </summary>
        public class ScanerCodes
        {
            /// <summary>
            /// 扫到的码
            /// </summary>
            public string Result { get; set; }
        }
    }
}
