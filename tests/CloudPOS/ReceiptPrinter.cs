using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The receipt printer at a local port: the Cloud programs print receipts through the printer driver (PrintType
    /// DrivePost), which under Mono is the machine's CUPS; .ci/run makes its default queue "receipt" send each job
    /// to socket://127.0.0.1:9101, where this listens. Each connection is one printed job.
    /// </summary>
    internal sealed class ReceiptPrinter : IDisposable
    {
        public const string Queue = "receipt";

        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 9101);
        private readonly List<string> jobs = new List<string>();

        public ReceiptPrinter()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The jobs received so far (PostScript, as the driver renders them).</summary>
        public string[] Jobs
        {
            get { lock (jobs) return jobs.ToArray(); }
        }

        /// <summary>Waits up to a minute for the given number of jobs; the jobs then received.</summary>
        public string[] WaitFor(int count)
        {
            DateTime end = DateTime.Now.AddMinutes(1);
            while (Jobs.Length < count && DateTime.Now < end) Thread.Sleep(200);
            return Jobs;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (MemoryStream job = new MemoryStream())
                    {
                        client.GetStream().CopyTo(job);
                        lock (jobs) jobs.Add(Encoding.ASCII.GetString(job.ToArray()));
                    }
                }
            }
            catch (SocketException)
            {
                // Stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
