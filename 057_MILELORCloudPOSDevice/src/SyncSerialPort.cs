using System;
using System.Drawing;
using System.IO.Ports;
using System.Threading;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 串口(打印机、钱箱、客显、建宇一体秤)：同步发送与读取
    /// </summary>
    public class SyncSerialPort
    {
        private SerialPort serialPort;

        public event EventHandler<SerialDataReceivedEventArgs> DataReceived;

        public SyncSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
            serialPort.DataReceived += (s, e) => DataReceived?.Invoke(this, e);
        }

        public bool IsOpen
        {
            get { return serialPort.IsOpen; }
        }

        public bool Open(bool throwEx = true)
        {
            try
            {
                if (!serialPort.IsOpen)
                    serialPort.Open();
                return true;
            }
            catch
            {
                if (throwEx) throw;
                return false;
            }
        }

        public bool Close(bool throwEx = true)
        {
            try
            {
                if (serialPort.IsOpen)
                    serialPort.Close();
                return true;
            }
            catch
            {
                if (throwEx) throw;
                return false;
            }
        }

        public void Send(byte[] data)
        {
            serialPort.Write(data, 0, data.Length);
        }

        public void Send(string text)
        {
            Send(System.Text.Encoding.Default.GetBytes(text));
        }

        /// <summary>
        /// 爱宝打印机：发送后等发送缓冲区写完
        /// </summary>
        public void AiBaoSend(string text)
        {
            Send(text);
            while (serialPort.BytesToWrite > 0)
                Thread.Sleep(10);
        }

        /// <summary>
        /// 打印图片(ESC * 33 点图，与 LptCom.PrintImage 相同)
        /// </summary>
        public void Send(Image image)
        {
            Bitmap bm = new Bitmap(image);
            Send("\n");
            Send(new byte[] { 0x1b, 0x33, 0x00 });
            byte[] head = new byte[] { 0x1b, 0x2A, 33, (byte)(bm.Width % 256), (byte)(bm.Width / 256) };
            for (int h = 0; h < (bm.Height + 23) / 24; h++)
            {
                Send(head);
                for (int w = 0; w < bm.Width; w++)
                {
                    byte[] dots = new byte[3];
                    for (int j = 0; j < 24; j++)
                    {
                        if (((h * 24) + j) < bm.Height && bm.GetPixel(w, (h * 24) + j).R == 0)
                            dots[j / 8] += (byte)(128 >> (j % 8));
                    }
                    Send(dots);
                }
                Send(new byte[] { 0x0A });
            }
            Send("\n\n");
        }

        /// <summary>
        /// 读取一帧：等到有数据或超时(毫秒)，再读出缓冲区中的全部字节；readLine 为 true 时读到换行为止
        /// </summary>
        public byte[] ReadSync(bool throwEx = true, int timeout = 1000, bool readLine = false)
        {
            try
            {
                serialPort.ReadTimeout = timeout;
                if (readLine)
                    return serialPort.Encoding.GetBytes(serialPort.ReadLine());
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                while (serialPort.BytesToRead == 0 && DateTime.Now < end)
                    Thread.Sleep(10);
                byte[] buffer = new byte[serialPort.BytesToRead];
                int count = serialPort.Read(buffer, 0, buffer.Length);
                Array.Resize(ref buffer, count);
                return buffer;
            }
            catch
            {
                if (throwEx) throw;
                return new byte[0];
            }
        }
    }
}
