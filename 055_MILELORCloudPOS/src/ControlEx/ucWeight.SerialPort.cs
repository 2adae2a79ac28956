/*
 * Reads weights from the configured electronic scale and shows weight, price and amount on the
 * control. Serial scales take one path: IntComEB opens a port, Sp_DataReceived collects the text,
 * and SetUpdateData parses each frame by scale name. Driver-based scales take another: IntDllEB
 * opens the vendor driver and starts SetUpdateDataDll, a loop that polls it. Both paths write the
 * shared deckg, bstate and strstate fields, double the weight when that setting is on, refresh the
 * labels through ShowWeightStateAmt and raise ChangeWeight and State. The listening and isClose
 * flags let FinishCom wait for a read in progress before it closes the port.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Drawing;
using MILELOR.Utility;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class ucWeight
    {
        /// <summary>
        /// Raised with the current weight after each handled reading, but only while
        /// SysPara.IsAIInit is 1 and the app is not exiting. It is invoked directly on the reading
        /// thread (the port's event thread or the polling thread), not on the UI thread.
        /// </summary>
        public event Action<Decimal> ChangeWeight;
        /// <summary>
        /// Raised only when a reading equals the one before it. A changed reading just updates
        /// OldDeckg, so a new weight is reported on its second identical reading.
        /// </summary>
        public event Action<Decimal, bool> State;

        //线程委托声明
        public delegate void GetWeightCallback(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare, int isOver);

        /// <summary>
        /// Item passed to every ShowWeightStateAmt call; its flag and unit decide whether the
        /// weight label shows the scale reading or the item's own quantity.
        /// </summary>
        public bi_item obj = new bi_item();
        /// <summary>
        /// Status text kept together with bstate; the stable text turns the indicator green in
        /// ShowState, and on the driver path it can carry a failure message instead.
        /// </summary>
        public string strstate = string.Empty;
        private decimal dprice;
        private bool isAutoEnter;
        /// <summary>
        /// Raw driver values, filled either by the native callback GetWeightFun or by the ref
        /// arguments of pcbox_GetWeight; the polling loop turns NetWeight into deckg.
        /// </summary>
        private int NetWeight;
        private int TareWeight;
        private int IsStable;
        private int AtZero;
        private int AtTare;
        /// <summary>
        /// Scale name copied from settings at load; it picks the opening branch and the polling
        /// case. The serial parsers read selScaleShow.scalgeName (trimmed) directly instead.
        /// </summary>
        private string EbName = string.Empty;
        /// <summary>
        /// Reset to 0 when the driver reports a stable zero reading.
        /// </summary>
        public decimal oldkg = 0;
        /// <summary>
        /// Loop condition of SetUpdateDataDll; Load sets it and FinishCom clears it.
        /// </summary>
        bool isContinue = true;
        /// <summary>
        /// Used by every serial scale except the one name that IntComEB opens through
        /// SyncSerialPort sport.
        /// </summary>
        SerialPort serialPort;
        SyncSerialPort sport;
        /// <summary>
        /// Latest weight, already doubled when IsDouWeight is set; written from the reading thread.
        /// </summary>
        public decimal deckg;
        public decimal deAmt;
        /// <summary>
        /// Holds partial frames for the two buffered scale types until a carriage return arrives.
        /// </summary>
        private String strTemp = string.Empty;
        /// <summary>
        /// Kept in a field so the delegate whose function pointer is given to native code stays
        /// reachable and is not garbage-collected while the driver can still call it.
        /// </summary>
        private GetWeightCallback weicallback;
        /// <summary>
        /// Unit mode last applied to the captions. Comparing it with the setting on each reading
        /// lets a change of IsDouWeight relabel the control without a reload.
        /// </summary>
        private bool isDouble;
        /// <summary>
        /// Previous weight used only to gate the State event.
        /// </summary>
        private decimal OldDeckg;
        /// <summary>
        /// Minimum weight in kg, set at load from MinAIWeight; "4g" gives 0.004.
        /// </summary>
        private decimal mind;

        /// <summary>
        /// Read from the settings singleton on every access, so a changed selection is seen on the
        /// next reading.
        /// </summary>
        private SelScaleSet selScaleShow
        {
            get { return SetupSet.Instance.SelScaleShow; }
        }

        /// <summary>
        /// Stability flag; the driver calls write it by ref.
        /// </summary>
        public bool bstate;
        /// <summary>
        /// Previous reading. Most parsers call a reading stable only when it equals this value, and
        /// then store the new one here.
        /// </summary>
        private decimal lastDeckg = 0;

        System.Diagnostics.PerformanceCounter cpu = new System.Diagnostics.PerformanceCounter("Processor", "% Processor Time", "_Total");

        System.Diagnostics.PerformanceCounter ram = new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes");

        /// <summary>
        /// Set by FinishCom while it closes the port, so SetUpdateData returns at once instead of
        /// parsing.
        /// </summary>
        private bool isClose = false;

        /// <summary>
        /// True while a frame is parsed or a driver is polled; FinishCom pumps messages until it
        /// turns false.
        /// </summary>
        private bool listening = false;

        /// <summary>
        /// Polling thread that IntDllEB starts once the driver is open.
        /// </summary>
        public Thread threadScale = null;
        private bool isConWeight;

        /// <summary>
        /// One scale name uses SyncSerialPort, defaulting to 19200 baud on COM2 with 8 data bits,
        /// no parity and one stop bit. Every other name uses SerialPort, defaulting to 9600 baud on
        /// COM1. Blank baud or port values are written back into the settings object. Exceptions
        /// are only logged, so a failed open leaves no port and no readings arrive.
        /// </summary>
        private void IntComEB()
        {
            try
            {
                if (EbName == "建宇一体机")
                {
                    if (string.IsNullOrWhiteSpace(selScaleShow.BaudRate)) selScaleShow.BaudRate = "19200";
                    if (string.IsNullOrWhiteSpace(selScaleShow.SerialPort)) selScaleShow.SerialPort = "COM2";
                    sport = new SyncSerialPort(selScaleShow.SerialPort, UtilityHandler.ToIntEx(selScaleShow.BaudRate), Parity.None, 8, StopBits.One);
                    Log.Debug(string.Format("波特率为：{0} com口为：{1}", UtilityHandler.ToIntEx(selScaleShow.BaudRate), selScaleShow.SerialPort));
                    // Both port types share Sp_DataReceived, which tells them apart by scale name.
                    sport.DataReceived += Sp_DataReceived;
                    if (sport.IsOpen)
                        sport.Close(false);
                    sport.Open(false);
                }
                else
                {
                    serialPort = new SerialPort();
                    if (string.IsNullOrWhiteSpace(selScaleShow.BaudRate)) selScaleShow.BaudRate = "9600";
                    serialPort.BaudRate = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    if (string.IsNullOrWhiteSpace(selScaleShow.SerialPort)) selScaleShow.SerialPort = "COM1";
                    serialPort.PortName = selScaleShow.SerialPort;
                    Log.Debug(string.Format("波特率为：{0} com口为：{1}", UtilityHandler.ToIntEx(selScaleShow.BaudRate), selScaleShow.SerialPort));
                    serialPort.Parity = Parity.None;
                    serialPort.StopBits = StopBits.One;
                    serialPort.DataReceived += Sp_DataReceived;
                    // A threshold of 1 raises DataReceived for each byte received, so a frame can
                    // arrive split across calls; Sp_DataReceived buffers it for two scale types
                    // and passes each fragment on as it comes for the rest.
                    serialPort.ReceivedBytesThreshold = 1;

                    if (serialPort.IsOpen)
                        serialPort.Close();
                    serialPort.Open();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Opens the vendor driver for EbName, then starts the polling thread. A branch that
        /// detects a failed open sets strstate to a port-busy message and returns before the thread
        /// starts, so no polling happens for that load. Names without a branch still start the
        /// thread, and an exception is logged and also leaves the thread unstarted.
        /// </summary>
        private void IntDllEB()
        {
            try
            {
                if (EbName == "容大AURORA-Y1")
                {
                    // Each open is preceded by a close, which releases a connection left from an
                    // earlier load, since ReLoad comes back here.
                    EBRongDa.pcbox_CloseComm();
                    int iRes = EBRongDa.pcbox_InitAndOpenComm(4);
                    if (iRes == 0)
                    {
                        strstate = "请检查串口com4是否被占用";
                        return;
                    }
                }
                else if (EbName == "容大AURORA-S1_O")
                {
                    EBRongDa.pcbox_CloseComm();
                    int iRes = EBRongDa.pcbox_InitAndOpenComm(2);
                    if (iRes == 0)
                    {
                        strstate = "请检查串口com2是否被占用";
                        return;
                    }
                }
                else if (EbName == "容大AURORA-Y2" || EbName == "容大AURORA-S1")
                {
                    if (EbName == "容大AURORA-S1")
                    {
                        // The callback is registered before the port is opened, so the driver can
                        // push readings into the NetWeight fields through GetWeightFun.
                        weicallback = new GetWeightCallback(GetWeightFun);
                        IntPtr daCallbackPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(weicallback);
                        EBRongDa.pcbox_GetWeightCallback(daCallbackPointer);
                    }
                    if (string.IsNullOrWhiteSpace(selScaleShow.BaudRate)) selScaleShow.BaudRate = "9600";
                    int iBaudRate = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    if (string.IsNullOrWhiteSpace(selScaleShow.SerialPort)) selScaleShow.SerialPort = "COM1";
                    // The port number comes from removing the "COM" prefix, so "COM3" becomes 3.
                    int iComNumber = UtilityHandler.ToIntEx(selScaleShow.SerialPort.Replace("COM", ""));
                    EBRongDa.pcbox_CloseComm();
                    int iRes = EBRongDa.pcbox_OpenComm(iComNumber, iBaudRate);
                    if (iRes == 0)
                    {
                        strstate = "请检查串口com" + iComNumber.ToString() + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "ACS-S系列")
                {
                    EBYingTaiNew.CloseADCom_stdcall();
                    bool iRes = EBYingTaiNew.OpenADCom_stdcall(6, 9600);
                }
                else if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
                {
                    string com = selScaleShow.SerialPort;
                    int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    EBDingJianNew.closeport();
                    bool iRes = EBDingJianNew.openport(com, baud);
                }
                else if (EbName == "PBX-OS2系列")
                {
                    string com = selScaleShow.SerialPort;
                    int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    EBPBXOS2New.__Close();
                    bool iRes = EBPBXOS2New.__Open(com, baud);
                }
                else if (EbName == "顶尖PBX(OS2)")
                {
                    string com = selScaleShow.SerialPort;
                    int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    EBPBXOS2.__Close();
                    if (EBPBXOS2.__Open(com, baud))
                    {
                        EBPBXOS2.__ChangeProtocol(1);//简易指令
                    }
                    else
                    {
                        Log.Debug("请检查串口com" + com + "是否被占用");
                        strstate = "请检查串口com" + com + "是否被占用";
                        return;
                    }

                }
                else if (EbName == "寺岗RM-5800" || EbName == "寺冈5800II")
                {
                    // Unpacks digi.zip from the startup folder only when its config file is
                    // missing, so extraction happens on the first run.
                    if (!File.Exists(@"C:\Windows\digi\config.ini"))
                    {
                        var strPath = Application.StartupPath; Zip.UnZip(Path.Combine(strPath, "digi.zip"), @"C:\Windows\digi", strPath, "zip", "");
                    }
                }
                else if (EbName == "映拓-ENTOAM")
                {
                    // Buffer of 1024 characters for the driver's message, which is logged when the
                    // open fails.
                    StringBuilder result = new StringBuilder(1024); //存放返回结果
                    string com = selScaleShow.SerialPort;
                    int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);

                    int iRes = EBYingTuo.pcs_open(result, "002", UtilityHandler.ToStringEx(com, false), baud);
                    if (iRes != 1)
                    {
                        Log.Debug("请检查串口com" + com + "是否被占用" + UtilityHandler.ToStringEx(result, false));
                        strstate = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "PS1X-Old")
                {
                    // The driver object is created once per process, as IsInit records. An open
                    // port is closed and reopened so new port settings take effect, and IsOpen
                    // keeps the result.
                    if (!EBDingJianPS1Old.IsInit)
                    {
                        EBDingJianPS1Old.CreateComm();
                        EBDingJianPS1Old.IsInit = true;
                    }
                    if (!EBDingJianPS1Old.IsOpen)
                    {
                        string com = selScaleShow.SerialPort;
                        int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);

                        EBDingJianPS1Old.IsOpen = EBDingJianPS1Old.openport(com, baud);
                    }
                    else
                    {
                        EBDingJianPS1Old.closeport();
                        string com = selScaleShow.SerialPort;
                        int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                        EBDingJianPS1Old.IsOpen = EBDingJianPS1Old.openport(com, baud);
                    }
                }
                else if (EbName == "佰伦斯PC秤")
                {
                    var errMsg = new StringBuilder(512);
                    var errMsg1 = new StringBuilder(512);

                    // Clearing any earlier initialisation comes first; only a non-zero result from
                    // term_init is treated as a failure.
                    var iRes = EBBLS_PC.close_term_init(errMsg1);
                    Log.Debug(string.Format("佰伦斯PC秤关闭初始化返回值:{0},errMsg:{1}", iRes, UtilityHandler.ToStringEx(errMsg1, false)));

                    iRes = EBBLS_PC.term_init(errMsg);
                    Log.Debug(string.Format("佰伦斯PC秤初始化返回值:{0},errMsg:{1}", iRes, UtilityHandler.ToStringEx(errMsg, false)));
                    if (iRes != 0)
                    {
                        strstate = "请检查串口是否被占用";
                        return;
                    }
                }
                else if (EbName == "壹佳一C-P8W")
                {
                    int iBaudRate = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    string iComNumber = selScaleShow.SerialPort.ToUpper();
                    // The driver takes port and baud as one "port:baud" string, for example
                    // "COM1:9600".
                    int iRes = EBYJYCP8W.OPO_Open(iComNumber + ":" + iBaudRate.ToString());
                    if (iRes != 1)
                    {
                        strstate = "请检查串口com" + iComNumber + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "托利多Ariva-S")
                {
                    int protocol = selScaleShow.ProtocolType;
                    var com = selScaleShow.SerialPort;
                    int baud = UtilityHandler.ToIntEx(selScaleShow.BaudRate);
                    int dataBits = selScaleShow.DataBits;
                    int stopBits = selScaleShow.StopBits;
                    int parity = selScaleShow.ParityType;

                    // All six serial settings come from configuration, and the failure message
                    // lists them so they can be checked.
                    var retv = EbMtArivaCom.Instance.MtArivaOpen(protocol, com, baud, dataBits, stopBits, parity);
                    if (!retv)
                    {
                        strstate = string.Format("请检查设置。协议:{0} {1},{2} 数据位:{3} 停止位:{4} 校验位:{5}", protocol, com, baud, dataBits, stopBits, parity);
                        return;
                    }
                }
                // The driver is polled on its own thread, so the UI is not blocked by the driver
                // calls.
                threadScale = new Thread(SetUpdateDataDll);
                threadScale.Start();
                threadScale.IsBackground = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// For the SyncSerialPort scale it does a synchronous read with a 1000 ms timeout and
        /// decodes the bytes as ASCII; for every other scale it takes whatever is buffered. Scale
        /// names in the first group are parsed chunk by chunk, two names are buffered, and any
        /// other name is ignored.
        /// </summary>
        public void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string txt = string.Empty;
                if (selScaleShow.scalgeName.Trim().Equals("建宇一体机"))
                {
                    if (sport != null && sport.IsOpen)
                    {
                        byte[] data = sport.ReadSync(false, 1000);
                        txt = Encoding.ASCII.GetString(data);
                    }
                }
                else
                {
                    if (serialPort != null && serialPort.IsOpen)
                        txt = serialPort.ReadExisting(); //接收数据
                }

                Log.Debug("操作时间：" + DateTimeEx.GetNowLongDate + "\r\n" + "获取数据:" + txt + ",线程ID：" + Thread.CurrentThread.ManagedThreadId);

                switch (selScaleShow.scalgeName.Trim())
                {
                    case "TCS-15系列收银一体机":
                    case "TCS-150Ab":
                    case "PBX-OS2X":
                    case "大华ACS-A":
                    case "PS1X":
                    case "大华ACS-A30AB":
                    case "建宇一体机":
                    case "锐箭ACS-A30":
                    case "锐箭JKS-1010":
                    case "七华ACS-15":
                    case "大华ACS-15Ab":
                    case "大华TCS-300Ab":
                        SetUpdateData(txt);
                        break;
                    case "麟罗ACS-PC":
                    case "力度一体机":
                        // Leading CR and LF are removed so the end of the last frame is not taken
                        // as the end of this one. Once a "\r" appears after position 0, the whole
                        // buffer is parsed and cleared. For example, "ST,GS," and then
                        // "+0.500KG\r" are parsed together on the second call.
                        strTemp += txt;
                        if (strTemp.StartsWith("\r\n"))
                        {
                            strTemp = strTemp.TrimStart('\r', '\n');
                        }
                        if (strTemp.ToLower().IndexOf("\r") > 0)
                        {
                            SetUpdateData(strTemp);
                            strTemp = "";
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Parses one text frame into deckg and stability according to the scale name, then applies
        /// doubling, refreshes the display and raises the events. Empty, whitespace-only or "0"
        /// frames are skipped. listening stays true for the whole call, and finally clears it on
        /// every exit.
        /// </summary>
        private void SetUpdateData(string txt)
        {
            try
            {
                // isClose is set while FinishCom closes the port, so the frame is dropped without
                // touching the port or the UI.
                if (isClose)
                    return;
                listening = true;
                if (!string.IsNullOrEmpty(txt) && txt != "0" && txt.Trim() != "")
                {
                    switch (selScaleShow.scalgeName.Trim())
                    {
                        case "TCS-15系列收银一体机":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string kcfb = string.Empty;
                            // The frame is read backwards, so "321.0=" becomes "=0.123", and
                            // without "=" that is 0.123.
                            for (int i = 1; i <= txt.Length; i++)
                            {
                                kcfb += txt[txt.Length - i].ToString();
                            }
                            deckg = UtilityHandler.ToDecimal(kcfb.Replace("=", ""));
                            // A zero reading returns before the display update and the events, so
                            // the previous weight stays on screen.
                            if (deckg == 0)
                                return;
                            SetStateStably(deckg == lastDeckg);
                            lastDeckg = deckg;
                            Log.Debug("deckg" + deckg.ToString());
                            break;


                        case "TCS-150Ab":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            deckg = UtilityHandler.ToDecimal(txt.Replace("=", ""));
                            if (deckg == 0)
                                return;
                            // The value is in hundredths: "1234" gives 12.34.
                            deckg = deckg / 100;
                            SetStateStably(deckg == lastDeckg);
                            lastDeckg = deckg;
                            Log.Debug("deckg" + deckg.ToString());
                            break;

                        case "麟罗ACS-PC":
                            string[] arr2 = txt.Split(',');
                            if (arr2.Length < 3)
                            {
                                return;
                            }

                            // This first-field test is replaced by the equality test below
                            // whenever the weight is non-zero.
                            SetStateStably(arr2[0] == "ST");
                            string keyMl = "ST";
                            // When a second frame follows in the same field, the text is cut at
                            // its "ST": "+0.500KGST" gives "+0.500KG", which then parses to 0.5.
                            if (arr2[2].Contains(keyMl))
                            {
                                arr2[2] = arr2[2].Replace(keyMl, ",");
                                arr2[2] = arr2[2].Split(',')[0];
                            }
                            string arrkg = arr2[2].Replace("+", "");
                            deckg = UtilityHandler.ToDecimal(arrkg.Replace("KG", ""));
                            if (deckg == 0)
                            {
                                // Unlike the cases that return early, a zero reading here is still
                                // displayed, marked unstable, after a 100 ms pause.
                                Thread.Sleep(100);
                                listening = false;
                                SetStateStably(false);
                            }
                            else
                            {
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;
                        case "力度一体机":
                            string[] arr3 = txt.Split(',');
                            if (arr3.Length < 3)
                            {
                                return;
                            }

                            // Stability comes only from the configured StateFlag being found in
                            // the first field; there is no comparison with the previous reading.
                            string StateFlag = selScaleShow.StateFlag;
                            SetStateStably(arr3[0].IndexOf(StateFlag) >= 0);
                            string NetWeight = arr3[2].Trim().TrimStart();
                            deckg = UtilityHandler.ToDecimal(NetWeight.Replace("KG", ""));
                            break;
                        case "PBX-OS2X":
                            string[] arrtxt = txt.Trim().Split('\0');
                            if (arrtxt.Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string arrtxt0 = arrtxt[0];
                            Log.Debug("arrtxt：" + arrtxt0);
                            // The stability marker is the first 'S', or else the first 'U'. The
                            // frame needs at least 15 characters and nine characters from the
                            // marker, or it is dropped after a 100 ms pause.
                            int iS = arrtxt0.IndexOf("S") == -1 ? arrtxt0.IndexOf("U") : arrtxt0.IndexOf("S");
                            int iLen = arrtxt0.Length;
                            if (iLen < 15 || iS == -1 || iLen < iS + 9)
                            {
                                Thread.Sleep(100);
                                listening = false;
                                return;
                            }
                            SetStateStably(arrtxt0.Substring(iS, 1) == "S");

                            if (iLen >= iS + 9)
                            {
                                // Seven characters follow the marker, spaces are removed, and a
                                // minus sign anywhere in the frame makes the value negative: "
                                // 0.500" gives 0.5.
                                string strDeKg = arrtxt0.Substring(iS + 1, 7);
                                if (txt.Contains("-")) strDeKg = "-" + strDeKg;
                                deckg = UtilityHandler.ToDecimal(strDeKg.Replace(" ", ""));
                            }
                            break;

                        case "大华ACS-A30AB":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            // Frames are split on spaces and line breaks. The check below drops
                            // any frame whose first field is shorter than four characters.
                            string[] arrsA30C = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                            //000 + 00600 + g + N
                            if (arrsA30C.Length < 1 || !(arrsA30C[0].Length >= 4 || !arrsA30C[0].Equals("000")) || arrsA30C[0].Length < 1 || arrsA30C[0].Length < 4)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string arrdsA30C0 = arrsA30C[0];
                            // A four-digit field gets a leading zero, the last five digits are
                            // kept and the number is scaled by 0.001: "0600" becomes "00600", so
                            // 0.6, and "1230600" keeps "30600", so 30.6.
                            if (arrdsA30C0.Length == 4)
                            {
                                arrdsA30C0 = "0" + arrdsA30C0;
                            }
                            arrdsA30C0 = arrdsA30C0.Substring(arrdsA30C0.Length - 5, 5);
                            deckg = UtilityHandler.ToIntEx(arrdsA30C0) * 0.001m;

                            if (deckg == 0)
                            {
                                Thread.Sleep(100);
                                SetStateStably(false);
                            }
                            else
                            {
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;

                        case "锐箭ACS-A30":
                        case "锐箭JKS-1010":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string[] arrdjks = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                            if (arrdjks.Length < 1 || !(arrdjks[0].Length >= 4 || !arrdjks[0].Equals("000")) || arrdjks[0].Length < 1 || arrdjks[0].Length < 4)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            // Only the first four characters count, scaled by 0.001: "0600" gives
                            // 0.6, and any further digits are ignored.
                            string arrdsJks0 = arrdjks[0].Substring(0, 4);
                            deckg = UtilityHandler.ToIntEx(arrdsJks0) * 0.001m;
                            if (deckg == 0)
                            {
                                Thread.Sleep(100);
                                SetStateStably(false);
                            }
                            else
                            {
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;

                        case "大华ACS-15Ab":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string[] arrsAb = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                            //000 + 00600 + g + N
                            if (arrsAb.Length < 1 || !(arrsAb[0].Length >= 4 || !arrsAb[0].Equals("000")) || arrsAb[0].Length < 1 || arrsAb[0].Length < 4)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string arrdsAb0 = arrsAb[0];
                            if (arrdsAb0.Length == 4)
                            {
                                arrdsAb0 = "0" + arrdsAb0;
                            }
                            arrdsAb0 = arrdsAb0.Substring(arrdsAb0.Length - 5, 5);
                            deckg = UtilityHandler.ToIntEx(arrdsAb0) * 0.001m;
                            if (deckg == 0)
                            {
                                Thread.Sleep(100);
                                SetStateStably(false);
                            }
                            else
                            {
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;
                        case "大华TCS-300Ab":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            // Here three characters are enough. The field is padded on the left to
                            // five digits and scaled by 0.01: "1234" becomes "01234", so 12.34.
                            string[] arrsAbNew = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                            //000 + 00600 + g + N
                            if (arrsAbNew.Length < 1 || arrsAbNew[0].Length < 3)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string arrdsAbNew0 = arrsAbNew[0];
                            if (arrdsAbNew0.Length < 5)
                            {
                                arrdsAbNew0 = arrdsAbNew0.PadLeft(5, '0');
                            }
                            arrdsAbNew0 = arrdsAbNew0.Substring(arrdsAbNew0.Length - 5, 5);
                            deckg = UtilityHandler.ToIntEx(arrdsAbNew0) * 0.01m;
                            if (deckg == 0)
                            {
                                Thread.Sleep(100);
                                SetStateStably(false);
                            }
                            else
                            {
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;
                        case "大华ACS-A":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string[] arrdhacsa = txt.Trim().Replace("\n\r", ",").Split(',');
                            if (arrdhacsa.Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string arrdsAcsA = arrdhacsa[0];
                            // The whole first field is scaled by 0.001, so "1500" gives 1.5. A
                            // zero frame keeps showing the last non-zero weight but marks it
                            // unstable.
                            decimal decAcsA = UtilityHandler.ToIntEx(arrdsAcsA) * 0.001m;
                            if (decAcsA == 0)
                            {
                                deckg = lastDeckg;
                                Thread.Sleep(100);
                                SetStateStably(false);
                            }
                            else
                            {
                                deckg = decAcsA;
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;
                        case "七华ACS-15":
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string[] arrdhacsv15 = txt.Trim().Replace("\n\r", ",").Split(',');
                            if (arrdhacsv15.Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string arrdsAVC150 = arrdhacsv15[0];
                            // Same pattern as the case above with a 0.01 scale: "150" gives 1.5.
                            decimal decAVC15 = UtilityHandler.ToIntEx(arrdsAVC150) * 0.01m;
                            if (decAVC15 == 0)
                            {
                                deckg = lastDeckg;
                                Thread.Sleep(100);
                                SetStateStably(false);
                            }
                            else
                            {
                                deckg = decAVC15;
                                SetStateStably(deckg == lastDeckg);
                                lastDeckg = deckg;
                                Log.Debug("deckg" + deckg.ToString());
                            }
                            break;
                        case "PS1X":
                            // deckg is reset first, so a frame long enough to pass the checks but
                            // too short for the weight field shows 0.
                            deckg = 0;
                            Log.Debug("PS1X实体称接收数据:" + txt);
                            string[] arr4 = txt.Trim().Split('\0');
                            if (arr4.Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            if (arr4[0].Length < 10)
                            {
                                Thread.Sleep(100);
                                return;
                            }

                            // Stability is set directly from an 'S' together with a kg unit
                            // anywhere in the frame, without comparing to the last reading.
                            if (arr4[0].Contains("S") && (arr4[0].Contains("KG") || arr4[0].Contains("kg")))
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }

                            if (arr4[0].Length > arr4[0].IndexOf("S") + 9)
                            {
                                // Seven characters after the first 'S', with commas read as
                                // decimal points.
                                string strDeKg = arr4[0].Substring(arr4[0].IndexOf("S") + 1, 7).Replace(',', '.');
                                deckg = UtilityHandler.ToDecimal(strDeKg);
                            }
                            Log.Debug("PS1X获取重量:" + deckg.ToString() + " 稳定状态：" + strstate);
                            break;
                        case "建宇一体机":
                            Log.Debug("实体称接收数据:" + txt);
                            // Fields are split on double spaces and at least three are needed. The
                            // first field, without 'N', is stable when it contains "ST", and the
                            // second field with trailing 'T' removed is the weight.
                            string[] arrjyeb = txt.Trim().Replace("  ", ",").Replace("\n\r", ",").Split(',');
                            if (arrjyeb.Length < 3)
                            {
                                return;
                            }

                            arrjyeb[0] = arrjyeb[0].Replace("N", "");
                            SetStateStably(arrjyeb[0].IndexOf("ST") >= 0);

                            string arrdjyebNetWeight = arrjyeb[1].Trim().TrimEnd(new char[] { 'T' });
                            deckg = UtilityHandler.ToDecimal(arrdjyebNetWeight);
                            break;
                        default:
                            break;
                    }
                    if (selScaleShow.IsDouWeight)
                    {
                        // Doubling turns kilograms into jin for every parsed reading, zero
                        // included.
                        deckg = 2 * deckg;
                    }

                    if (isDouble != selScaleShow.IsDouWeight)
                    {
                        isDouble = selScaleShow.IsDouWeight;
                        ChangeLabelText(isDouble);
                    }

                    // This runs on the port's thread, so the display update is marshalled to the
                    // UI thread.
                    ShowWeightStateAmt(obj, strstate, deckg);
                    if (ChangeWeight != null)
                    {
                        if (SysPara.IsAIInit == 1 && !SysPara.AppExit)
                        {
                            Log.Debug("AIdeckg" + deckg.ToString());
                            ChangeWeight(deckg);
                        }
                    }
                    if (State != null)
                    {
                        if (SysPara.IsAIInit == 1 && !SysPara.AppExit)
                        {
                            // Compared after doubling, so State fires only when two consecutive
                            // displayed weights match.
                            if (OldDeckg == this.deckg)
                            {
                                State(deckg, bstate);
                            }
                            else
                            {
                                OldDeckg = this.deckg;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                listening = false;
            }
            finally
            {
                listening = false;
            }
        }

        /// <summary>
        /// The indicator is green only for the stable text with a positive weight; a stable zero
        /// shows red.
        /// </summary>
        private void ShowState(string strState, decimal decKg)
        {
            lblState.ForeColor = (strState == "稳定" && decKg > 0) ? Color.Green : Color.Red;
        }

        /// <summary>
        /// The formatted scale weight is shown unless the item's flag is "00", "02" or "03", or is
        /// "01" with unit_type "B"; then the item's own quantity is shown. With a null item the
        /// scale weight is always shown.
        /// </summary>
        private void ShowWeight(bi_item objItem, decimal decKg)
        {
            string[] arr = new string[] { "00", "02", "03" };
            string strText = BizCommon.FormatWeight(decKg);
            if (objItem != null)
            {
                string strType = UtilityHandler.ToStringEx(objItem.item_flag, false);
                if (arr.Contains(strType) || (strType == "01" && objItem.unit_type == "B"))
                {
                    strText = BizCommon.FormatWeight(objItem.item_qty);
                }
            }
            lblWeight.Text = strText;
        }

        /// <summary>
        /// Price and weight are read back from the labels, so the amount follows whatever
        /// ShowWeight displayed. When setting IsMoneyRudPriceAmt is "2" the product goes through
        /// BizPrice.GetPosdecimal, and the result is shown with two decimals; the local deAmt hides
        /// the field of the same name, which stays unchanged.
        /// </summary>
        private void ShowAmt()
        {
            decimal deAmt = UtilityHandler.ToDecimal(lblPrice.Text) * UtilityHandler.ToDecimal(lblWeight.Text);
            string strDxkl = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            if (strDxkl == "2")
                deAmt = BizPrice.GetPosdecimal(UtilityHandler.ToDecimal(deAmt));
            lblAmt.Text = deAmt.ToString("0.00");
        }

        /// <summary>
        /// From a reading thread, BeginInvoke queues the work without waiting. The three steps keep
        /// their order because ShowAmt reads the weight label that ShowWeight has just set.
        /// </summary>
        private void ShowWeightStateAmt(bi_item objItem, string strState, decimal decKg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(() =>
                {
                    ShowWeight(objItem, decKg);
                    ShowState(strState, decKg);
                    ShowAmt();
                }));
            }
            else
            {
                ShowWeight(objItem, decKg);
                ShowState(strState, decKg);
                ShowAmt();
            }

        }

        /// <summary>
        /// Tolerance for the overload without parameters; at 0 only an exact repeat of the last
        /// reading counts as stable.
        /// </summary>
        private int wc = 0;
        /// <summary>
        /// Sets the flag and the matching status text together, so the two never disagree.
        /// </summary>
        private void SetStateStably(bool bStably)
        {
            bstate = bStably;
            strstate = bStably ? "稳定" : "不稳定";
        }
        /// <summary>
        /// Stable when the reading lies within wc of the previous one; the reading is then stored
        /// for the next comparison.
        /// </summary>
        private void SetStateStably()
        {
            if (Math.Abs(deckg - lastDeckg) <= wc)
            {
                SetStateStably(true);
            }
            else
            {
                SetStateStably(false);
            }
            lastDeckg = deckg;
        }

        /// <summary>
        /// Waits 1 s after the driver is opened, then polls until isContinue is cleared. Each pass
        /// calls the driver for EbName with ref bstate, deckg and retstr, sets the status, doubles
        /// the weight, refreshes the display, raises the events and sleeps. An exception is logged
        /// and ends the loop, so readings stop until the next load.
        /// </summary>
        private void SetUpdateDataDll()
        {
            Boolean iRes = false;
            Thread.Sleep(1000);

            try
            {
                while (isContinue)
                {
                    string retstr = string.Empty;
                    listening = true;
                    switch (EbName)
                    {
                        case "FreshWay-T":
                            iRes = EBFreshWay.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "托利多Ariva-S":
                            iRes = EbMtArivaCom.Instance.GetStandard(ref bstate, ref deckg, ref retstr);
                            if (iRes)
                            {
                                // Only a successful Ariva-S reading is divided by 1000.
                                deckg /= 1000;
                            }
                            break;
                        case "ACS-S313":
                            iRes = EBYingTai.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "ACS-S系列":
                            iRes = EBYingTaiNew.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "PS1XD":
                            iRes = EBDingJianNew.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "PS1X6":
                        case "PS1X-New":
                            iRes = EBDingJianNew.GetStandardNew(ref bstate, ref deckg, ref retstr);
                            break;

                        case "PS1X-Old":
                            iRes = EBDingJianPS1Old.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "PBX-OS2系列":
                            iRes = EBPBXOS2New.GetWeight(ref bstate, ref deckg, ref retstr);
                            break;
                        case "顶尖PBX(OS2)":
                            iRes = EBPBXOS2.GetWeight(ref bstate, ref deckg, ref retstr);
                            break;
                        case "LONGFLY ACS-C6":
                            iRes = EBLongFly.GetWeight(ref bstate, ref deckg, ref retstr);
                            break;
                        case "中崎MSART-A182":
                            iRes = EBZhongQi.GetWeight(ref bstate, ref deckg, ref retstr);
                            break;
                        case "容大AURORA-S1":
                        case "容大AURORA-Y1":
                        case "容大AURORA-Y2":
                        case "容大AURORA-S1_O":
                            iRes = (EBRongDa.pcbox_GetWeight(ref NetWeight, ref TareWeight,
                                          ref IsStable, ref AtZero, ref AtTare) == 1);
                            if (iRes)
                            {
                                // NetWeight is split into whole and fractional digits: 12345 gives
                                // 12, 3, 4 and 5, so "12.345", and 1005 gives "1.005". A reading
                                // counts as stable only when IsStable is positive and the weight
                                // is above zero.
                                int iKg = NetWeight / 1000, iRemain = NetWeight % 1000, iRemain1 = iRemain / 100, iRemain2 = iRemain % 100, iRemain3 = iRemain2 / 10, iRemain4 = iRemain % 10;
                                deckg = UtilityHandler.ToDecimal(string.Format("{0}.{1}{2}{3}", iKg, iRemain1, iRemain3, iRemain4));
                                bstate = IsStable > 0 && deckg > 0;
                            }
                            break;
                        case "寺岗RM-5800":
                            iRes = EBShiGang.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "寺冈5800II":
                            iRes = EBSiGangII.GetStandard(ref bstate, ref deckg, ref retstr);
                            break;
                        case "海石-HT528E":
                            iRes = EBHSHT528E.GetWeight(ref bstate, ref deckg, ref retstr);
                            break;
                        case "映拓-ENTOAM":
                            iRes = EBYingTuo.GetStandard(ref bstate, ref deckg, ref retstr);

                            break;
                        case "壹佳一C-P8W":
                            iRes = EBYJYCP8W.GetWeight(ref bstate, ref deckg, ref retstr);
                            Log.Debug(string.Format("壹佳一C-P8W返回：状态：{0}，重量{1}", bstate, deckg));
                            break;
                        case "佰伦斯PC秤":
                            iRes = EBBLS_PC.GetStandard(ref bstate, ref deckg, ref retstr);
                            Log.Debug($"佰伦斯PC秤返回：状态：{bstate}，重量{deckg}");

                            // A stable positive reading that differs from the last one is
                            // downgraded, so stability needs two equal readings in a row.
                            if (deckg > 0 && bstate)
                            {
                                if (lastDeckg != deckg)
                                {
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                            }

                            break;
                    }
                    // Cleared right after the driver call, so FinishCom waits only for that call
                    // and not for the UI update.
                    listening = false;
                    if (iRes)
                    {
                        if (bstate)
                        {
                            if (deckg == 0)
                            {
                                oldkg = 0;
                            }
                            strstate = "稳定";
                        }
                        else
                        {
                            strstate = "不稳定";
                        }
                        // Every reading is doubled to jin, stable or not, as the serial path does.
                        if (selScaleShow.IsDouWeight)
                        {
                            deckg = 2 * deckg;
                        }
                    }
                    else
                    {
                        // On failure the state is unstable and the message includes the driver's
                        // text, while deckg is displayed as the call left it.
                        bstate = false;
                        strstate = "无法获取电子秤重量！" + retstr;
                    }


                    if (isDouble != selScaleShow.IsDouWeight)
                    {
                        isDouble = selScaleShow.IsDouWeight;
                        ChangeLabelText(isDouble);
                    }
                    ShowWeightStateAmt(obj, strstate, deckg);
                    if (ChangeWeight != null)
                    {
                        if (SysPara.IsAIInit == 1 && !SysPara.AppExit)
                        {
                            ChangeWeight(deckg);
                        }
                    }
                    if (State != null)
                    {
                        if (SysPara.IsAIInit == 1 && !SysPara.AppExit)
                        {
                            if (OldDeckg == this.deckg)
                            {
                                State(deckg, bstate);
                            }
                            else
                            {
                                OldDeckg = this.deckg;
                            }
                        }
                    }
                    // That scale name is polled every 80 ms; every other driver every 500 ms.
                    if (EbName == "顶尖PBX(OS2)")
                        Thread.Sleep(80);
                    else
                        Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                listening = false;
            }
        }
    }
}
