/*
 * Drives a serial payment terminal with a text protocol whose frames are "XZB", a four-digit
 * length and a hexadecimal body. Pay builds a payment frame with an XOR checksum and CancelPay
 * sends a fixed cancel frame; SendCmd writes either and records the pending action in xzbAction
 * and Status. Replies arrive through the port's DataReceived handler, which turns the bytes into
 * ASCII text and hands it to ParseResult; that reads a two-digit code, maps it by the pending
 * action to a result and message, clears the action and raises DoDataReceived. Serial errors reset
 * Status and raise DoErrorReceived. Init and Open rebuild the port from system settings, and
 * Dispose releases it.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;

using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 校之宝
    /// </summary>
    public class XiaoZhiBaoBLL : IDisposable
    {
        /// <summary>
        /// 串口
        /// </summary>
        public System.IO.Ports.SerialPort ComPort { get; private set; }

        /// <summary>
        /// Raised from the serial receive handler, which runs on a thread other than the caller's,
        /// after a reply to a pending pay or cancel command is parsed.
        /// </summary>
        public event Action<XiaoZhiBaoEventArgs> DoDataReceived;
        /// <summary>
        /// Raised with a Chinese description for every serial error event, also on a thread other
        /// than the caller's.
        /// </summary>
        public event Action<string> DoErrorReceived;


        /// <summary>
        /// Replaces the port with a new one built from settings; Dispose runs first so an earlier
        /// port is closed and released before the new one exists.
        /// </summary>
        public void Init()
        {
            var portName = SysPara.Instance.setupOpSet.XzbPortName;// 通用设置.串口号;
            // An empty port setting falls back to COM1, and a rate that converts to 0 falls back
            // to 115200.
            if (string.IsNullOrEmpty(portName)) portName = "COM1";

            var rate = Utils.ToIntEx(SysPara.Instance.setupOpSet.XzbRate);// 通用设置.波特率;
            if (rate == 0) { rate = 115200; }

            Dispose();
            ComPort = new SerialPort(portName, rate);
            // These values are set before Open; the 1 MiB read buffer size is also the threshold
            // the receive handler uses to pause its own events.
            ComPort.ReadTimeout = 18000;
            ComPort.WriteTimeout = 3000;
            ComPort.ReadBufferSize = 1024 * 1024 * 1;
            ComPort.WriteBufferSize = 1024 * 1024 * 1;

            // Init always creates a fresh port, so the handlers are attached exactly once to each
            // port.
            ComPort.DataReceived += ComPort_DataReceived;
            ComPort.ErrorReceived += ComPort_ErrorReceived;
            // Status and Result are reset for the new port, while xzbAction keeps its value across
            // a reconnect.
            Status = XzbStatusEnum.Idle;
            Result = XzbResultEnum.None;
        }


        private System.Text.StringBuilder sbRec = new StringBuilder();
        /// <summary>
        /// 打开串口
        /// </summary>
        public bool Open()
        {
            var isOpen = false;
            try
            {
                // An already open port is reused as is; only a closed or missing port triggers
                // Init, which also rereads the port settings.
                if (IsOpen)
                {
                    return true;
                }

                Init();

                ComPort.Open();
                isOpen = ComPort.IsOpen;
            }
            catch (Exception ex)
            {
                // Any failure to open, such as a missing or busy port, is logged and thrown on to
                // the caller.
                MILELOR.Utility.Log.Error("校园宝连接失败。", ex);
                throw ex;
            }
            return isOpen;
        }

        /// <summary>
        /// 串口是否打开
        /// </summary>
        public bool IsOpen
        {
            get
            {
                var isOpen = false;
                if (this.ComPort != null)
                {
                    isOpen = ComPort.IsOpen;
                }
                return isOpen;
            }
        }

        void ComPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Waiting 100 ms before reading lets more of a reply reach the buffer, so a frame is
            // more likely to be read in one pass.
            System.Threading.Thread.Sleep(100);
            var sp = (System.IO.Ports.SerialPort)sender;
            if (sp == null) return;

            // Raising the threshold to the buffer size stops the port from raising further
            // DataReceived events while this loop reads; it is set back to 1 after the loop so the
            // next byte raises an event again.
            sp.ReceivedBytesThreshold = this.ComPort.ReadBufferSize;

            sbRec.Clear();
            if (sp.IsOpen)
            {
                // Keeps reading while bytes remain; bytes that arrive during the loop are appended
                // to sbRec, so ParseResult is called again with all text read in this event, not
                // only the new chunk.
                while (this.IsOpen && sp?.BytesToRead > 0)
                {
                    var len = sp.BytesToRead;
                    if (len <= 0)
                    {
                        break;
                    }

                    byte[] recBuffer = new byte[len];
                    this.ComPort.Read(recBuffer, 0, len);
                    foreach (byte totalRead in recBuffer)
                    {
                        // Each byte becomes one character; ASCII decoding turns any byte above
                        // 0x7F into a question mark, so only 7-bit text survives.
                        char a = System.Convert.ToChar(totalRead);
                        byte[] b = new byte[1];
                        b[0] = (byte)System.Convert.ToInt32(a);
                        sbRec.Append(System.Convert.ToString(System.Text.Encoding.ASCII.GetString(b)));
                    }

                    var strData = sbRec.ToString();
                    ParseResult(strData);
                }
                sp.ReceivedBytesThreshold = 1;
            }
        }
        /// <summary>
        /// 解析串口返回结果
        /// </summary>
        /// <param name="strData"></param>
        private void ParseResult(string strData)
        {
            try
            {
                Utility.Log.Debug("收到：" + strData);
                // Any received text, even text too short to parse, puts Status back to Idle.
                Status = XzbStatusEnum.Idle;

                var strLen = strData.Length;
                // Result frames must be at least 11 characters; the two digits at index 9 hold the
                // result code. For "XZB00040200" the code is 0.
                if (strLen < 11) return;

                // Characters 9 and 10 hold the result code; a non-numeric pair such as "AB" makes
                // TryParse fail, and the frame is ignored without an event.
                var payType = strData.Substring(9, 2);
                int resultValue = 0;
                var res = int.TryParse(payType, out resultValue);
                if (!res) return;
                string msg = string.Empty;
                // The code is read according to the command in flight; with no pending action the
                // frame is logged but no event is raised.
                if (xzbAction == XzbActionEnum.BeginPay)
                {
                    string[] PayRst = { "收款成功", "收款失败", "收款超时", "用户在收银设备上取消收款" };
                    // Codes 0 to 3 index the message table, so 2 gives the timeout message and
                    // PayTimeOut; any other code, including a parsed negative one, gives the
                    // unknown message and Unknown.
                    if (resultValue >= 0 && resultValue <= 3)
                    {
                        msg = PayRst[resultValue];
                    }
                    else
                    {
                        msg = "收款结果未知";
                    }
                    // Each message sets Result and clears xzbAction, so later frames are ignored
                    // until the next command; because the action is cleared before the event, the
                    // event arguments carry None as Action.
                    if (msg == "收款成功")
                    {
                        this.Result = XzbResultEnum.PaySucc;
                        xzbAction = XzbActionEnum.None;
                    }
                    if (msg == "收款失败")
                    {
                        this.Result = XzbResultEnum.PayFail;
                        xzbAction = XzbActionEnum.None;
                    }
                    if (msg == "收款超时")
                    {
                        this.Result = XzbResultEnum.PayTimeOut;
                        xzbAction = XzbActionEnum.None;
                    }
                    if (msg == "用户在收银设备上取消收款")
                    {
                        this.Result = XzbResultEnum.PayCancel;
                        xzbAction = XzbActionEnum.None;
                    }
                    if (msg == "收款结果未知")
                    {
                        this.Result = XzbResultEnum.Unknown;
                        xzbAction = XzbActionEnum.None;
                    }

                    DoDataReceived?.Invoke(new XiaoZhiBaoEventArgs(strData, PayAmt,
                     xzbAction, Status, Result, resultValue, msg));
                }
                else if (xzbAction == XzbActionEnum.CancelPay)
                {
                    string[] PayRst = { "在售货机上取消收款成功", "在售货机上取消收款失败" };
                    // Only 0 and 1 are cancel codes; 0 maps to CancelSucc, 1 to CancelFail, and
                    // anything else to Unknown.
                    if (resultValue == 0 || 1 == resultValue)
                    {
                        msg = PayRst[resultValue];
                    }
                    else
                    {
                        msg = "在售货机上取消收款结果未知";
                    }
                    // Status and the action are cleared before the event, so handlers see Idle and
                    // None.
                    Status = XzbStatusEnum.Idle;
                    xzbAction = XzbActionEnum.None;

                    if (msg == "在售货机上取消收款成功")
                    {
                        this.Result = XzbResultEnum.CancelSucc;
                    }
                    if (msg == "在售货机上取消收款失败")
                    {
                        this.Result = XzbResultEnum.CancelFail;
                    }
                    if (msg == "在售货机上取消收款结果未知")
                    {
                        this.Result = XzbResultEnum.Unknown;
                    }
                    if (DoDataReceived!=null)
                    {
                        DoDataReceived(new XiaoZhiBaoEventArgs(strData, PayAmt, xzbAction, Status, Result, resultValue, msg));
                    }


                   
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or from event handlers are logged here and do not reach
                // the serial port's thread.
                MILELOR.Utility.Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Every serial error case sets Status back to Idle, so a pending pay or cancel no longer
        /// shows as waiting, although xzbAction is left as it was.
        /// </summary>
        void ComPort_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
        {
            var strErrMsg = string.Empty;

            switch (e.EventType)
            {
                case SerialError.RXOver:
                    strErrMsg = "发生输入缓冲区溢出。输入缓冲区空间不足，或在文件尾 (EOF) 字符之后接收到字符。";
                    Status = XzbStatusEnum.Idle;
                    break;
                case SerialError.Overrun:
                    strErrMsg = "发生字符缓冲区溢出。下一个字符将丢失。";
                    Status = XzbStatusEnum.Idle;
                    break;
                case SerialError.RXParity:
                    strErrMsg = "硬件检测到奇偶校验错误。";
                    Status = XzbStatusEnum.Idle;
                    break;
                case SerialError.Frame:
                    strErrMsg = "硬件检测到一个组帧错误。";
                    Status = XzbStatusEnum.Idle;
                    break;
                case SerialError.TXFull:
                    strErrMsg = "应用程序尝试传输一个字符，但是输出缓冲区已满。";
                    Status = XzbStatusEnum.Idle;
                    break;
                default:
                    Status = XzbStatusEnum.Idle;
                    strErrMsg = "未知错误。";
                    break;
            }

            // The message is never empty, so the log line is always written and subscribers always
            // receive text.
            if (!string.IsNullOrEmpty(strErrMsg))
            {
                Log.Debug("接收出错:" + strErrMsg);
            }

            if (DoErrorReceived != null)
            {
                DoErrorReceived(strErrMsg);
            }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="strAmt"></param>
        public void Pay(decimal strAmt)
        {
            try
            {
                // PayAmt is stored before the port opens so the reply event can report the amount
                // that was requested.
                this.PayAmt = strAmt;

                if (!Open())
                {
                    return;
                }
                // The amount is scaled to hundredths and the cast truncates, so 12.345 becomes
                // 1234; an amount beyond the int range throws OverflowException, which is logged
                // and rethrown.
                decimal itemp = strAmt * 100;
                // For 12.34, the value 1234 is hex 4D2, padded to 000004D2, and the body becomes
                // 01000004D2, with 01 as the pay command.
                string amtHex = ((int)itemp).ToString("X").PadLeft(8, '0');
                string content = "01" + amtHex;
                // The checksum is the XOR of the body's bytes: 01^00^00^04^D2 gives D7, which
                // BitConverter prints as the two characters D7.
                byte checksum = GetCheckSum(StrToToHexByte(content));
                string checkSumText = BitConverter.ToString(new byte[] { checksum }, 0);
                content += checkSumText.Replace("-", string.Empty);
                // The length counts the body plus checksum characters, 12 in the example, padded
                // to 0012, giving the frame XZB001201000004D2D7.
                string lenth = content.Length.ToString().PadLeft(4, '0');
                content = "XZB" + lenth + content;

                Utility.Log.Debug("发送：" + content);

                // SendCmd reopens the port only if needed and already sets the pay action and
                // WaitForPay from the command code; the assignments below set the same values.
                var isSucc = SendCmd(content);
                if (isSucc)
                {
                    xzbAction = XzbActionEnum.BeginPay;
                    this.Status = XzbStatusEnum.WaitForPay;
                } 
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), ex);
                throw ex;
            }
        }
        /// <summary>
        /// 取消支付
        /// </summary>
        public void CancelPay()
        {
            try
            {
                if (!Open())
                {
                    return;
                }

                // The cancel frame is fixed: XZB, length 0004 and body 0202, whose leading 02
                // marks it as a cancel for SendCmd.
                var strCmd = "XZB00040202";
                var isSucc = SendCmd(strCmd);
                if (isSucc)
                {
                    xzbAction = XzbActionEnum.CancelPay;
                    this.Status = XzbStatusEnum.WaitForCancel;
                }
            }
            catch (Exception ex)
            {
                // Unlike Pay, a failure here is only logged and not thrown.
                MILELOR.Utility.Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 异或计算
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private byte GetCheckSum(byte[] bytes)
        {
            // XOR of all bytes; an empty array gives 0.
            byte checksum = 0x00;
            foreach (byte chr in bytes)
            {
                checksum ^= chr;
            }
            return checksum;
        }
        /// <summary>
        /// 十六进制串转字节数组
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        private byte[] StrToToHexByte(string hexString)
        {
            // Spaces are removed, and an odd-length string gets a 0 inserted before its last
            // character, so ABC becomes AB0C; a non-hex pair makes Convert.ToByte throw
            // FormatException.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString = hexString.Insert(hexString.Length - 1, 0.ToString());

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }
        /// <summary>
        /// 串口发送指令
        /// </summary>
        /// <param name="cmd"></param>
        private bool SendCmd(string cmd)
        {
            // Returns false without writing when the port is still closed after Open; an exception
            // from Open is not caught here and reaches the caller.
            if (!Open())
            {
                return false;
            }

            try
            {
                // Index 7 is the command byte after "XZB" and the 4-digit length: 01 means pay and
                // 02 means cancel. The state is set only after Write succeeds.
                ComPort.Write(cmd);
                var strAction = cmd.Substring(7, 2);
                if ("01" == strAction)
                {
                    xzbAction = XzbActionEnum.BeginPay;
                    this.Status = XzbStatusEnum.WaitForPay;
                }
                else if ("02" == strAction)
                {
                    xzbAction = XzbActionEnum.CancelPay;
                    this.Status = XzbStatusEnum.WaitForCancel;
                }

                // True means the text was handed to the port, not that the terminal accepted it;
                // the reply comes later through DataReceived.
                return true;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error("发送指令失败。", ex);
                return false;
            }
        }
        /// <summary>
        /// 动作
        /// </summary>
        public XzbActionEnum xzbAction { get; private set; } = XzbActionEnum.None;
        /// <summary>
        /// 状态
        /// </summary>
        public XzbStatusEnum Status { get; private set; } = XzbStatusEnum.Idle;
        /// <summary>
        /// 结果
        /// </summary>

        private XzbResultEnum Result = XzbResultEnum.None;

        /// <summary>
        /// Closing is attempted only for an open port, but the port is always disposed and set to
        /// null, so a second call does nothing and IsOpen becomes false.
        /// </summary>
        public void Dispose()
        {
            if (this.ComPort != null)
            {
                try
                {
                    if (IsOpen) this.ComPort?.Close();
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.Error("校园宝关闭失败", ex);
                }
                finally
                {
                    this.ComPort?.Dispose();
                    this.ComPort = null;
                }

            }
        }
    }

    /// <summary>
    /// 串口通讯事件参数
    /// </summary>
    public class XiaoZhiBaoEventArgs
    {

        /// <summary>
        /// 接收的串口数据
        /// </summary>
        public string Data { get; }
        /// <summary>
        /// 动作
        /// </summary>
        public XzbActionEnum Action { get; }
        /// <summary>
        /// 返回代码
        /// </summary>
        public int Code { get; }
        /// <summary>
        /// 返回消息
        /// </summary>
        public string Msg { get; }
        /// <summary>
        /// 状态
        /// </summary>
        public XzbStatusEnum Status { get; }
        /// <summary>
        /// 结果
        /// </summary>
        public XzbResultEnum Result;

        /// <summary>
        /// 成功状态
        /// </summary>
        public bool IsSuccess { get { return this.Code == 0; } }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmt { get; private set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public XiaoZhiBaoEventArgs(string data, decimal payAmt, XzbActionEnum action, XzbStatusEnum status, XzbResultEnum result, int code, string msg)
        {
            this.Data = data;
            this.PayAmt = payAmt;
            this.Action = action;
            this.Status = status;
            this.Result = result;
            this.Code = code;
            this.Msg = msg;
        }

        public override string ToString()
        {
            // Actions and statuses without a case, such as None and Idle, keep these default
            // texts.
            var actionText = "未操作";
            switch (this.Action)
            {
                case XzbActionEnum.BeginPay:
                    actionText = "等待支付";
                    break;
                case XzbActionEnum.CancelPay:
                    actionText = "取消支付";
                    break;
            }

            var statusText = "空闲中";
            switch (this.Status)
            {
                case XzbStatusEnum.WaitForPay:
                    statusText = "等待支付";
                    break;
                case XzbStatusEnum.WaitForCancel:
                    statusText = "等待取消";
                    break;
            }
            // IsSuccess is true only for code 0, which means payment success for a pay reply and
            // cancel success for a cancel reply.
            var msg = $"{actionText} 收到：{this.Data} 结果：{this.IsSuccess} 状态：{statusText} 返回：{this.Code}，{this.Msg}";
            return msg;
        }
    }
}
