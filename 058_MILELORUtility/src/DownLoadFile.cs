using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace MILELOR.Utility
{
    /// <summary>
    /// 文件下载: fetches one file over HTTP into a folder, split over a number of threads (each
    /// takes its own byte range; one thread reads the whole file). StartDown returns when the file
    /// is complete and throws when a part fails; FinishDown reports the share downloaded (0 to 1).
    /// Written for the updaters (042 and 009 FrmUpdateApp), which call it this way.
    /// </summary>
    public class DownLoadFile
    {
        private readonly int threadNum;
        private readonly string url;
        private readonly string savePath;
        private readonly string fileName;
        private readonly List<Thread> threads = new List<Thread>();
        private long totalSize;
        private long downSize;
        private Exception error;

        /// <summary>
        /// 下载进度 (share of the file downloaded so far, 0 to 1)
        /// </summary>
        public event Action<decimal> FinishDown;

        public DownLoadFile(int threadNum, string url, string savePath, string fileName)
        {
            this.threadNum = threadNum < 1 ? 1 : threadNum;
            this.url = url;
            this.savePath = savePath;
            this.fileName = fileName;
        }

        /// <summary>
        /// 开始下载: blocks until every part is written and joined into savePath\fileName.
        /// </summary>
        public void StartDown()
        {
            if (!Directory.Exists(savePath)) Directory.CreateDirectory(savePath);
            string target = Path.Combine(savePath, fileName);

            totalSize = GetLength();
            int parts = totalSize > 0 ? (int)Math.Min(threadNum, totalSize) : 1;
            long block = parts > 1 ? totalSize / parts : 0;
            string[] partFiles = new string[parts];
            threads.Clear();
            for (int i = 0; i < parts; i++)
            {
                long from = i * block;
                long to = (parts == 1) ? -1 : (i == parts - 1 ? totalSize - 1 : from + block - 1);
                partFiles[i] = parts == 1 ? target : target + ".part" + i;
                string partFile = partFiles[i];
                Thread t = new Thread(() => DownPart(parts == 1 ? -1 : from, to, partFile));
                t.IsBackground = true;
                threads.Add(t);
                t.Start();
            }
            foreach (Thread t in threads) t.Join();
            if (error != null) throw error;

            if (parts > 1)
            {
                using (FileStream fs = new FileStream(target, FileMode.Create))
                {
                    foreach (string partFile in partFiles)
                    {
                        using (FileStream ps = File.OpenRead(partFile)) ps.CopyTo(fs);
                        File.Delete(partFile);
                    }
                }
            }
        }

        /// <summary>
        /// 结束下载线程
        /// </summary>
        public void KillThread()
        {
            foreach (Thread t in threads)
            {
                try
                {
                    if (t.IsAlive) t.Abort();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(DownLoadFile), ex);
                }
            }
        }

        private long GetLength()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "HEAD";
                using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
                {
                    return rsp.ContentLength;
                }
            }
            catch (WebException)
            {
                return -1;
            }
        }

        private void DownPart(long from, long to, string partFile)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                if (from >= 0) req.AddRange(from, to);
                using (WebResponse rsp = req.GetResponse())
                using (Stream rs = rsp.GetResponseStream())
                using (FileStream fs = new FileStream(partFile, FileMode.Create))
                {
                    long size = totalSize > 0 ? totalSize : rsp.ContentLength;
                    byte[] buf = new byte[8192];
                    int n;
                    while ((n = rs.Read(buf, 0, buf.Length)) > 0)
                    {
                        fs.Write(buf, 0, n);
                        long done = Interlocked.Add(ref downSize, n);
                        if (size > 0 && FinishDown != null) FinishDown((decimal)done / size);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                error = ex;
            }
        }
    }
}
