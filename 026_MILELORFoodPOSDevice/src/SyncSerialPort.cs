using System;
using System.IO.Ports;
using System.Threading;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 串口(打印机、客显、电子秤)：同步发送与读取
    /// </summary>
    public class SyncSerialPort
    {
        private SerialPort serialPort;

        public SyncSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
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

        public void Send(string text)
        {
            byte[] data = System.Text.Encoding.Default.GetBytes(text);
            serialPort.Write(data, 0, data.Length);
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
