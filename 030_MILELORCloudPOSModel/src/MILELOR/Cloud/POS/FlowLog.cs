/*
 * Collects numbered flow-step messages and writes them to a log file without blocking callers: Log
 * only enqueues onto a shared concurrent queue, and a single background thread, started by the
 * static constructor on first use of the class, dequeues each message in order and passes it with
 * a timestamp to FileHandler.CreateFile.
 */
using MILELOR.Utility;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 检测偷吃步骤确切流程
    /// </summary>
    public class FlowLog
    {
        static ConcurrentQueue<string> logQueue = new ConcurrentQueue<string>();
        static Thread loggingThread;
        static string logFilePath;

        static FlowLog()
        {
            try
            {
                // The path is fixed once here from the month and day at start and never
                // recomputed; if any step throws, the catch leaves the thread unstarted.
                logFilePath = Path.Combine(CurProc.AppDir, "Log", "Flow", DateTime.Now.ToString("yyyyMM"));
                if (!Directory.Exists(logFilePath))
                    Directory.CreateDirectory(logFilePath);
                logFilePath = Path.Combine(logFilePath, DateTimeEx.GetNowDate + ".Log");
                loggingThread = new Thread(WriteLogsToFile);
                loggingThread.IsBackground = true;
                loggingThread.Start();
            }
            catch { }
        }

        public static void Log(FlowLogEnum logEnum, string message = "")
        {
            logQueue.Enqueue($"步骤({(int)logEnum}) " + message);
        }

        private static void WriteLogsToFile()
        {
            while (true)
            {
                try
                {
                    string message;
                    if (logQueue.TryDequeue(out message))
                    {
                        FileHandler.CreateFile(logFilePath, "【" + DateTimeEx.GetNowFullDate + "】 " + message);
                    }
                    else
                    {
                        // Waits 100 ms when the queue is empty rather than spinning.
                        Thread.Sleep(100);
                    }
                }
                catch { }
            }
        }
    }
}
