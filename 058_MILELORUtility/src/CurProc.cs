using System;
using System.Diagnostics;
using System.IO;

namespace MILELOR.Utility
{
    /// <summary>
    /// 当前进程信息
    /// </summary>
    public class CurProc
    {
        /// <summary>
        /// 程序全路径(含文件名)
        /// </summary>
        public static string ExeName
        {
            get { return System.Windows.Forms.Application.ExecutablePath; }
        }

        /// <summary>
        /// 程序文件名,如 X.exe
        /// </summary>
        public static string ModuleName
        {
            get { return Path.GetFileName(ExeName); }
        }

        /// <summary>
        /// 程序所在目录
        /// </summary>
        public static string ExeDir
        {
            get { return Path.GetDirectoryName(ExeName); }
        }

        /// <summary>
        /// 应用程序根目录
        /// </summary>
        public static string AppDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 主程序模块句柄
        /// </summary>
        public static IntPtr Handle
        {
            get { return Process.GetCurrentProcess().MainModule.BaseAddress; }
        }
    }
}
