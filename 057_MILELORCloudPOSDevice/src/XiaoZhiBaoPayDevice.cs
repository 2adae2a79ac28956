/*
 * Offers a second, static way to send the same XZB pay and cancel frames as XiaoZhiBaoBLL, using
 * one shared SerialPort, port settings held in static fields, and an enable flag set by
 * SetEnabled. SendCmd opens the port lazily with the current settings before writing, and while
 * disabled Pay and SendCmd return at once. Replies are not pushed to callers; GetPortReturn must
 * be polled and joins text until an 11-character frame is assembled. Open and write failures are
 * logged and not reported to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 校之宝支付设备
    /// </summary>
    public static class XiaoZhiBaoPayDevice
    {
        /// <summary>
        /// 尝试启用、禁用
        /// </summary>
        /// <param name="bEnabled">true : 启用 false：禁用</param>
        public static void SetEnabled(bool bEnabled)
        {
            string str = bEnabled ? "已启用" : "未启用";
            Utility.Log.Debug("校之宝" + str);
            // Nothing is opened or closed here; the flag only gates later calls.
            XiaoZhiBaoPayDevice.isEnabled = bEnabled;

        }
        /// <summary>
        /// Created once and reused; CloseConnect closes it but never disposes it, so SendCmd can
        /// open it again.
        /// </summary>
        public static System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort();
        /// <summary>
        /// 串口名称
        /// </summary>
        public static string PortName = "COM1";
        /// <summary>
        /// 波特率
        /// </summary>
        public static string BaudRate = "115200";
        /// <summary>
        /// 是否启用
        /// </summary>
        private static bool isEnabled = false;
        /// <summary>
        /// 配置串口
        /// </summary>
        /// <param name="portName">串口号</param>
        /// <param name="baudRate">波特率</param>
        public static void SetSetup(string portName, string baudRate)
        {
            // While disabled, new settings are dropped, not stored for later.
            if (!isEnabled) return;

            if (!string.IsNullOrWhiteSpace(portName) && !string.IsNullOrWhiteSpace(baudRate))
            {
                // A change closes the port because SendCmd applies PortName and BaudRate only when
                // it has to open a closed port.
                if (XiaoZhiBaoPayDevice.PortName != portName || XiaoZhiBaoPayDevice.BaudRate != baudRate)
                {
                    XiaoZhiBaoPayDevice.PortName = portName;
                    XiaoZhiBaoPayDevice.BaudRate = baudRate;
                    CloseConnect();
                }
            }
        }

        /// <summary>
        /// 发起收款请求
        /// </summary>
        /// <param name="amt"></param>
        public static void Pay(string amt)
        {
            if (!isEnabled) return;

            // amt is used as a whole number with no scaling, so "1234" gives body 01000004D2 and
            // the frame XZB001201000004D2D7; a decimal string such as "12.34" makes int.Parse
            // throw.
            string amtHex = int.Parse(amt).ToString("X").PadLeft(8, '0');
            string content = "01" + amtHex;
            byte checksum = GetCheckSum(strToToHexByte(content));
            string checkSumText = BitConverter.ToString(new byte[] { checksum }, 0);
            content += checkSumText.Replace("-", string.Empty);
            string lenth = content.Length.ToString().PadLeft(4, '0');
            content = "XZB" + lenth + content;
            SendCmd(content);
        }

        /// <summary>
        /// 取消收款请求
        /// </summary>
        public static void CancelPay()
        {
            // CancelPay has no enable check of its own; SendCmd drops the command while disabled.
            SendCmd("XZB00040202");
        }

        /// <summary>
        /// 向COM端口发送数据
        /// </summary>
        /// <param name="sendContent"></param>
        private static void SendCmd(string sendContent)
        {
            if (!isEnabled) return;

            if (string.IsNullOrEmpty(sendContent)) return;
            if (string.IsNullOrEmpty(PortName)) return;

            if (string.IsNullOrEmpty(BaudRate)) return;
            // Settings are applied only while the port is closed; a BaudRate that is not an
            // integer makes int.Parse throw inside this try, so it is logged like an open failure.
            if (!serialPort.IsOpen)
            {
                try
                {
                    serialPort.PortName = PortName;
                    serialPort.BaudRate = int.Parse(BaudRate);
                    serialPort.Open();
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error("校之宝打开串口失败。" + ex.Message);
                    return;
                }
            }

            try
            {
                // Callers get no sign of a failed write; it appears only in the log.
                serialPort.Write(sendContent);

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error("向校之宝发送指令失败。" + sendContent +"\n" + ex.Message);
                return;
            }
        }
        /// <summary>
        /// 主要用于程序退出时关闭串口
        /// </summary>
        public static void CloseConnect()
        {
            // In effect the port is closed whenever it is open, whether or not the device is
            // enabled.
            if (!isEnabled && (XiaoZhiBaoPayDevice.serialPort == null || !XiaoZhiBaoPayDevice.serialPort.IsOpen)) return;

            if (XiaoZhiBaoPayDevice.serialPort != null && XiaoZhiBaoPayDevice.serialPort.IsOpen)
            {
                XiaoZhiBaoPayDevice.serialPort.Close();
            }
        }
        /// <summary>
        /// 截取方法扩展
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public static string TrimEx2(string tmp)
        {
            // Null or empty input gives an empty string; otherwise leading and trailing white
            // space is removed.
            string s = "";
            if (string.IsNullOrEmpty(tmp)) return s;

            s = tmp.Trim();
            return s;
        }

        /// <summary>
        /// Carries text across GetPortReturn calls so that a reply split over several reads can be
        /// joined.
        /// </summary>
        private static System.Text.StringBuilder recStr = new StringBuilder();
        /// <summary>
        /// 监听端口返回数据
        /// </summary>
        public static string GetPortReturn()
        {
            // Reads whatever bytes are waiting without blocking, and returns empty when the port
            // is closed or nothing has arrived.
            StringBuilder sb = new StringBuilder();
            sb.Clear();
            if (!serialPort.IsOpen) return string.Empty;
            if (serialPort.BytesToRead > 0)
            {
                int len = serialPort.BytesToRead;
                if (len <= 0) return string.Empty;

                byte[] recBuffer = new byte[len];
                serialPort.Read(recBuffer, 0, len);
                foreach (byte totalRead in recBuffer)
                {
                    char a = System.Convert.ToChar(totalRead);
                    byte[] b = new byte[1];
                    b[0] = (byte)System.Convert.ToInt32(a);
                    sb.Append(System.Convert.ToString(System.Text.Encoding.ASCII.GetString(b)));
                }

                string s = TrimEx2(sb.ToString());

                // A trimmed chunk starting with XZB begins a new frame and discards earlier text,
                // while other chunks are appended. For chunks XZB0004 and then 0200, the second
                // call sees XZB00040200, 11 characters, and returns that whole frame.
                if (s.StartsWith("XZB"))
                    recStr.Clear();

                recStr.Append(s);

                #region 收款取消处理
                string s2 = TrimEx2(recStr.ToString());

                if (s2.Length == 11)
                {
                    return s2;
                }
                #endregion
                // When the joined text is not exactly 11 characters, only the current chunk is
                // returned.
                return s;
            }
            else
            {
                return string.Empty;
            }
        }

        #region 异或计算
        /// <summary>
        /// 异或计算
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static byte GetCheckSum(byte[] bytes)
        {
            byte checksum = 0x00;
            foreach (byte chr in bytes)
            {
                checksum ^= chr;
            }
            return checksum;
        }
        #endregion
        /// <summary>
        /// Same conversion as in XiaoZhiBaoBLL: spaces are removed, a 0 is inserted before the last
        /// character of an odd-length string, and each pair is parsed as hex.
        /// </summary>
        private static byte[] strToToHexByte(string hexString)
   {
       hexString = hexString.Replace(" ", "");
       if ((hexString.Length % 2) != 0)
           hexString=hexString.Insert(hexString.Length- 1, 0.ToString());

       byte[] returnBytes = new byte[hexString.Length / 2];
       for (int i = 0; i < returnBytes.Length; i++)
               returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
       return returnBytes;
   }
       
        
    }
}
