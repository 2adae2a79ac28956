/*
 * Appends log lines to a single daily-named file in a Log folder beside the executable. Each Write
 * overload first calls GetLogFile, which fixes the path once in the static LogFile, then opens the
 * file, appends one line and closes it again. A failure while writing is shown in a message box
 * instead of being thrown, so logging never throws to its caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Update
{
    public class Log
    {
        /// <summary>
        /// 创建文件目录
        /// </summary>
        /// <returns></returns>
        public static string GetLogFile()
        {
            // The path is computed only once, so a process still running past midnight keeps
            // writing to the file named for the day of its first log line. Setting LogFile to a
            // non-empty value redirects all writes.
            if (string.IsNullOrEmpty(LogFile))
            {
                string baseDir = Path.GetDirectoryName(Application.ExecutablePath);
                string logpath = Path.Combine(baseDir, "Log");
                if (!Directory.Exists(logpath))
                {
                    Directory.CreateDirectory(logpath);
                }
                // The file name is Update followed by the date as yyyyMMdd and the extension .Log.
                LogFile = Path.Combine(logpath, "Update" + DateTime.Now.ToString("yyyyMMdd") + ".Log");
            }

            return LogFile;

        }

        public static string LogFile = string.Empty;

        public static void Write(Exception ex)
        {
            StreamWriter sw = null;
            try
            {
                GetLogFile();
                string timestr = DateTime.Now.ToString();
                string baseDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                string logStr = "";
                sw = File.AppendText(LogFile);
                // The fields are joined with #, and a null part such as a missing TargetSite
                // becomes an empty field.
                logStr = ex.StackTrace + "#" + ex.TargetSite + "#" + ex.Source + "#" + ex.Message;
                sw.WriteLine((DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + ":" + logStr);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }

        public static void Write(string errmsg)
        {
            StreamWriter sw = null;
            try
            {
                GetLogFile();
                string timestr = DateTime.Now.ToString();
                string baseDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                string logStr = "";
                sw = File.AppendText(LogFile);
                logStr = errmsg;
                sw.WriteLine((DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + ":" + logStr);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }


        /// <summary>
        /// Unlike the other overloads, this one writes errmsg as it is, without a timestamp prefix.
        /// </summary>
        public static void Write(string fileName, string errmsg)
        {
            StreamWriter sw = null;
            try
            {
                GetLogFile();
                string timestr = DateTime.Now.ToString();
                string baseDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                string logStr = "";
                sw = File.AppendText(LogFile);
                logStr = errmsg;
                sw.WriteLine(logStr);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }


        /// <summary>
        /// Same as Write(string): the line gets a timestamp prefix.
        /// </summary>
        internal static void UpdateLog(string p)
        {
            Write(p);
        }
    }
}
