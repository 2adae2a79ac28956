using System;
using System.IO;

namespace MILELOR.Utility
{
    /// <summary>
    /// 日志
    /// Every entry is appended to Log\yyyyMMdd\{kind}.log under the program folder. A failed write
    /// is swallowed so that logging never breaks the caller.
    /// </summary>
    public class Log
    {
        private static readonly object lockObj = new object();

        /// <summary>
        /// 日志目录
        /// </summary>
        public static string LogDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        /// <summary>
        /// DeleteLog keeps files younger than this many days.
        /// </summary>
        public const int KeepDays = 30;

        private static void Write(string kind, Type type, object msg)
        {
            try
            {
                string text = msg is Exception ? msg.ToString() : Convert.ToString(msg);
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + (type == null ? "" : type.FullName + " ") + text;
                string dir = Path.Combine(LogDir, DateTime.Now.ToString("yyyyMMdd"));
                lock (lockObj)
                {
                    if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, kind + ".log"), line + Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void WriteLog(object msg)
        {
            Write("Error", null, msg);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void WriteLog(Type type, object msg)
        {
            Write("Error", type, msg);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void WriteLog(string msg, Exception ex)
        {
            Write("Error", null, msg + Environment.NewLine + ex);
        }

        /// <summary>
        /// 错误日志,调用方自己给出类名与方法名
        /// </summary>
        public static void WriteErr(string className, string methodName, string data, string err)
        {
            Write("Error", null, className + "." + methodName + " " + data + Environment.NewLine + err);
        }

        public static void Error(object msg)
        {
            Write("Error", null, msg);
        }

        public static void Error(string msg, Exception ex)
        {
            Write("Error", null, ex == null ? msg : msg + Environment.NewLine + ex);
        }

        /// <summary>
        /// 调试日志
        /// </summary>
        public static void WriteDebug(object msg)
        {
            Write("Debug", null, msg);
        }

        /// <summary>
        /// 调试日志
        /// </summary>
        public static void WriteDebug(Type type, object msg)
        {
            Write("Debug", type, msg);
        }

        public static void Debug(object msg)
        {
            Write("Debug", null, msg);
        }

        /// <summary>
        /// 信息日志
        /// </summary>
        public static void WriteInfo(Type type, object msg)
        {
            Write("Info", type, msg);
        }

        /// <summary>
        /// 操作日志
        /// </summary>
        public static void OperLog(string msg)
        {
            Write("Oper", null, msg);
        }

        /// <summary>
        /// 支付日志
        /// </summary>
        public static void WritePayLog(string msg)
        {
            Write("Pay", null, msg);
        }

        /// <summary>
        /// 本地数据库监控日志
        /// </summary>
        public static void MonitorLog(string msg)
        {
            Write("Monitor", null, msg);
        }

        /// <summary>
        /// 云端数据库监控日志
        /// </summary>
        public static void AliMonitorLog(string msg)
        {
            Write("AliMonitor", null, msg);
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        public static void WritePrintLog(string msg)
        {
            Write("Print", null, msg);
        }

        /// <summary>
        /// 升级日志
        /// </summary>
        public static void UpdateLog(string msg)
        {
            Write("Update", null, msg);
        }

        /// <summary>
        /// 删除目录(含子目录)下超过KeepDays天的日志文件,并删去因此变空的子目录
        /// </summary>
        public static void DeleteLog(string path)
        {
            try
            {
                if (!Directory.Exists(path)) return;
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                {
                    if ((DateTime.Now - File.GetLastWriteTime(file)).TotalDays > KeepDays)
                        File.Delete(file);
                }
                foreach (string dir in Directory.GetDirectories(path))
                {
                    if (Directory.GetFileSystemEntries(dir).Length == 0)
                        Directory.Delete(dir);
                }
            }
            catch
            {
            }
        }
    }
}
