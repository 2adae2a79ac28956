/*
 * Shows live scale readings (weight, stability dot, unit price and amount) and talks to many scale
 * models in two ways, chosen in the load handler from the configured model name. Serial-port
 * models push text that Sp_DataReceived receives and SetUpdateData parses. DLL models are read by
 * a background thread in SetUpdateDataDll, which polls a driver every 80 or 500 ms. Both paths
 * write the shared fields deckg, bstate and strstate, then refresh the labels through
 * ShowWeightStateAmt and raise ChangeWeight, State and CState on the non-UI thread. FinishCom
 * stops the loop, waits on the listening flag and closes the port or driver, under a lock shared
 * by all instances.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 电子秤控件
    /// </summary>
    public partial class ucWegihtNew : UserControl
    {
        #region//变量定义
        /// <summary>
        /// Static, so it is shared by every instance: only the first load of the first control
        /// blanks the labels and sets the unit captions; later loads and ReLoad calls skip that
        /// block.
        /// </summary>
        private static bool isFirstLoad = true;
        /// <summary>
        /// The item whose flag and quantity ShowWeight checks; it is replaced by a new empty
        /// bi_item on the first load.
        /// </summary>
        public bi_item obj = new bi_item();
        /// <summary>
        /// 触发电子秤事件
        /// </summary>
        public event Action<decimal> ChangeWeight;

        /// <summary>
        /// 委托秤状态
        /// </summary>
        public event Action<decimal, bool> State;
        /// <summary>
        /// Signature handed to the driver as a native function pointer; GetWeightFun matches it and
        /// copies the values into the fields below.
        /// </summary>
        public delegate void GetWeightCallback(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare,int isOver);
        /// <summary>
        /// Holds the callback delegate for as long as the control lives, so the garbage collector
        /// does not reclaim it while native code still holds the pointer made from it.
        /// </summary>
        private GetWeightCallback weicallback;
        public event Action<bool> CState;//报告给用户电子秤状态  true：稳定0;false：不稳定0
        /// <summary>
        /// Reset to zero on each load.
        /// </summary>
        private decimal dprice = 0; //单价
        private bool isAutoEnter = false;//默认手动输入
        /// <summary>
        /// Raw net weight in thousandths of a kilogram, filled by pcbox_GetWeight or by
        /// GetWeightFun; the polling loop turns it into deckg.
        /// </summary>
        private int NetWeight = 0; //净重
        private int TareWeight = 0;//皮重
        private int IsStable = 0; //是否稳定
        private int AtZero = 0;  //是否在零点附近
        private int AtTare = 0; //是否已经去皮
        //电子秤信息
        private static object GetLockObjet = new object();
        /// <summary>
        /// Used by every serial model except the one that IntComEB routes to SyncSerialPort; reset
        /// to null on each load and closed in FinishCom.
        /// </summary>
        private SerialPort serialPort = null; 
        /// <summary>
        /// Set only for the model that IntComEB opens with SyncSerialPort; FinishCom checks it to
        /// choose its closing path.
        /// </summary>
        private MILELOR.Cloud.POS.Device.SyncSerialPort sport = null;

        /// <summary>
        /// Text of the scale state, "稳定" or "不稳定" from SetStateStably, or an error message when a
        /// driver fails to open or read; passed to ShowState for the dot colour.
        /// </summary>
        public string strstate = string.Empty;//状态
        /// <summary>
        /// Current reading in kilograms, or doubled when IsDouWeight is set; written by the parsers
        /// and by the driver calls through ref arguments.
        /// </summary>
        public decimal deckg = 0; //重量值
        public decimal deAmt = 0; //金额
        /// <summary>
        /// Stability flag sent with the State event; the driver calls write it by ref before the
        /// loop may override it.
        /// </summary>
        public bool bstate = false;//状态
        /// <summary>
        /// Previous reading, compared with deckg against the tolerance wc/1000 to decide stability.
        /// </summary>
        private decimal lastDeckg = 0;//记录上次称接真的总数 2015-02-02
        /// <summary>
        /// While true, SetUpdateData returns at once, so no new reading is parsed during FinishCom.
        /// </summary>
        private bool isClose = false;
        /// <summary>
        /// True while a reading is being fetched or parsed; FinishCom pumps messages until it drops
        /// to false before it closes the port.
        /// </summary>
        private bool listening = false;
        /// <summary>
        /// The polling thread that IntDllEB starts for DLL models; the load handler sets it to
        /// null.
        /// </summary>
        public Thread threadScale = null;
        /// <summary>
        /// Model name copied from the settings at load; IntComEB, IntDllEB, the polling loop and
        /// FinishCom branch on it.
        /// </summary>
        string EbName = string.Empty;
        /// <summary>
        /// Tare text subtracted from positive stable readings in the polling loop; reset to empty
        /// on every load.
        /// </summary>
        private string oldkg = "";//但数据缓存电子秤皮重再弹起的问题
        private bool isConWeight = false;//是否使用连续称模式
        private bool ScaleFlag = false;
        /// <summary>
        /// Loop condition of the polling thread; FinishCom clears it so the loop ends after its
        /// current pass and sleep.
        /// </summary>
        private bool isContinue = true; //控制是否可以循环
        /// <summary>
        /// Last unit mode shown; when IsDouWeight differs from it, the captions are switched and
        /// this is updated.
        /// </summary>
        private bool isDouble = false;
        /// <summary>
        /// Buffer that gathers partial serial chunks for the two models that send line-ended
        /// records, until a carriage return arrives.
        /// </summary>
        private string strTemp = string.Empty;
        /// <summary>
        /// This is the stability tolerance parsed from ScaleWC, in grams. It is divided by 1000
        /// before comparison with the difference between readings in kilograms.
        /// </summary>
        private int wc = 0;
        /// <summary>
        /// Kilograms derived at load from MinAIWeight, e.g. the default "4g" gives 0.004.
        /// </summary>
        private decimal mind = 0;
        #endregion
        public ucWegihtNew()
        {
            InitializeComponent();
        }

        #region//初始化

        #region//初始化com事件
        /// <summary>
        /// Opens the serial port for push-type models and hooks Sp_DataReceived to it. Missing baud
        /// rate or port name in the settings get default values here, and these are written back
        /// into the shared settings object.
        /// </summary>
        private void IntComEB()
        {
            try
            {
                if (EbName == "建宇一体机")
                {
                    // The defaults are stored in the settings, so later code that reads BaudRate
                    // or SerialPort sees 19200 and COM2 instead of empty text.
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.BaudRate)) SysPara.Instance.SelScaleShow.BaudRate = "19200";
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.SerialPort)) SysPara.Instance.SelScaleShow.SerialPort = "COM2";

                    // Opened with no parity, 8 data bits and one stop bit.
                    sport = new SyncSerialPort(SysPara.Instance.SelScaleShow.SerialPort, SysPara.Instance.SelScaleShow.BaudRate.ToIntEx(), Parity.None, 8, StopBits.One);
                    Log.WriteDebug(string.Format("波特率为：{0} com口为：{1}", SysPara.Instance.SelScaleShow.BaudRate.ToIntEx(), SysPara.Instance.SelScaleShow.SerialPort));
                    // The handler is attached before Open, so data arriving right after opening is
                    // not lost.
                    sport.DataReceived += Sp_DataReceived;
                    if (sport.IsOpen) sport.Close();
                    sport.Open();
                }
                else
                {
                    // DataBits is not set, so the SerialPort default of 8 applies; parity and stop
                    // bits are set below.
                    serialPort = new SerialPort();
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.BaudRate)) SysPara.Instance.SelScaleShow.BaudRate = "9600";
                    serialPort.BaudRate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.SerialPort)) SysPara.Instance.SelScaleShow.SerialPort = "COM1";
                    serialPort.PortName = SysPara.Instance.SelScaleShow.SerialPort;

                    Log.WriteDebug(string.Format("波特率为：{0} com口为：{1}", SysPara.Instance.SelScaleShow.BaudRate.ToIntEx(), SysPara.Instance.SelScaleShow.SerialPort));

                    serialPort.Parity = Parity.None; ;
                    serialPort.StopBits = StopBits.One;

                    serialPort.DataReceived += Sp_DataReceived;
                    // A threshold of 1 raises DataReceived for as little as one byte, so a record
                    // can arrive split across several events; this is why Sp_DataReceived buffers
                    // for some models.
                    serialPort.ReceivedBytesThreshold = 1;
                    if (serialPort.IsOpen) serialPort.Close();
                    serialPort.Open();
                }
            }
            catch (Exception EX)
            {
                // A failure to open is only logged: strstate is not set, so the panel keeps
                // showing its last values and no readings arrive.
                Log.WriteLog(typeof(ucWegihtNew), EX);
            }
        }
        #endregion

        /// <summary>
        /// 初始化Dll 
        /// </summary>
        private void IntDllEB()
        {
            // Opens the vendor driver for the model in EbName and then starts the polling thread.
            // A branch that fails to open sets strstate to a port message and returns before the
            // thread is started, so nothing is polled; branches that do not check a result, and
            // models with no branch here, still get the thread.
            try
            {
                #region//容大

                if (EbName == "容大AURORA-Y1")
                {
                    // The driver's port is closed first, so a reload can reopen it without a
                    // busy-port failure.
                    EBRongDa.pcbox_CloseComm();
                    // A result of 0 means failure, as the message below reports.
                    int result = EBRongDa.pcbox_InitAndOpenComm(4);
                    if (result == 0)
                    {
                        strstate = "请检查串口com4是否被占用";
                        return;
                    }
                }
                 else if (EbName == "容大AURORA-S1_O")
                {
                    EBRongDa.pcbox_CloseComm();
                    int result = EBRongDa.pcbox_InitAndOpenComm(2);
                    if (result == 0)
                    {
                        strstate = "请检查串口com2是否被占用";
                        return;
                    }
                }
                else if (EbName == "容大AURORA-Y2" || EbName == "容大AURORA-S1")
                {
                    if (EbName == "容大AURORA-S1")
                    {
                        // Stored in the field, not in a local, so the delegate outlives this
                        // method while the driver keeps the pointer made on the next line.
                        weicallback = GetWeightFun;//这一句不能删除否则会报错
                        IntPtr ip = Marshal.GetFunctionPointerForDelegate(weicallback);

                        EBRongDa.pcbox_GetWeightCallback(ip);
                    }
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.BaudRate)) SysPara.Instance.SelScaleShow.BaudRate = "9600";
                    int BaudRate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();

                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.SerialPort)) SysPara.Instance.SelScaleShow.SerialPort = "COM1";
                    // The port number is taken from a name such as "COM3", which gives 3.
                    int com = SysPara.Instance.SelScaleShow.SerialPort.Replace("COM", "").ToIntEx();
                    #region//容大的晓宇不
                    EBRongDa.pcbox_CloseComm();
                    // Fails with 0; on success the port number and the baud rate from the settings
                    // are used.
                    int iSet = EBRongDa.pcbox_OpenComm(com, BaudRate);
                    if (iSet == 0)
                    {
                        strstate = "请检查串口com" + com.ToString() + "是否被占用";
                        return;
                    }
                    #endregion

                }
                #endregion

                #region//英泰
                else if (EbName == "ACS-S系列")
                {
                    EBYingTaiNew.CloseADCom_stdcall();
                    // Port and baud rate are fixed here, not read from the settings.
                    bool flgset = EBYingTaiNew.OpenADCom_stdcall(6, 9600);
                }
                #endregion

                #region//顶尖
                else if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
                {
                    string comName = SysPara.Instance.SelScaleShow.SerialPort;
                    int bettlerate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();

                    // Closed before reopening, with the port name and baud rate from the settings;
                    // the open result is not checked, so the thread starts either way.
                    EBDingJianNew.closeport();
                    var qsw = EBDingJianNew.openport(comName, bettlerate);

                }
                #endregion

                #region//PBX(OS2系列)
                else if (EbName == "PBX-OS2系列")
                {
                    string comName = SysPara.Instance.SelScaleShow.SerialPort;
                    int bettlerate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();

                    EBPBXOS2New.__Close();
                    var qsw = EBPBXOS2New.__Open(comName, bettlerate);
                }
                #endregion

                #region//顶尖PBX(OS2)
                else if (EbName == "顶尖PBX(OS2)")
                {
                    string comName = SysPara.Instance.SelScaleShow.SerialPort;
                    int bettlerate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    // Closed first; the protocol change is sent only after a successful open.
                    EBPBXOS2.__Close();
                    if (EBPBXOS2.__Open(comName, bettlerate))
                    {
                        EBPBXOS2.__ChangeProtocol(1);//改变协议为OS2
                    }
                    else
                    {
                        Log.WriteDebug("请检查串口com" + comName + "是否被占用");
                        strstate = "请检查串口com" + comName + "是否被占用";
                        return;
                    }
                }
                #endregion


                #region//寺岗
                else if (EbName == "寺岗RM-5800" || EbName == "寺冈5800II")
                {
                    // If the driver's config file is missing, digi.zip from the startup folder is
                    // unpacked into that folder; no port is opened in this branch.
                    if (!System.IO.File.Exists(@"C:\Windows\digi\config.ini"))
                    {
                        string pathAction = Application.StartupPath;
                        MILELOR.Utility.Zip.UnZip(Path.Combine(pathAction, "digi.zip"), @"C:\Windows\digi", pathAction, "zip", "");
                    }
                }
                #endregion

                #region//映拓
                else if (EbName == "映拓-ENTOAM")
                {
                    StringBuilder errMsg = new StringBuilder(1024);
                    string comName = SysPara.Instance.SelScaleShow.SerialPort;
                    int bettlerate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    // A return of 1 is success; any other value logs the text the driver wrote to
                    // errMsg and stops here.
                    int iFlg = EBYingTuo.pcs_open(errMsg, "002", comName.ToStringEx(), bettlerate);
                    if (iFlg != 1)
                    {
                        Log.WriteDebug("请检查串口com" + comName + "是否被占用" + errMsg.ToStringEx());
                        strstate = "请检查串口com" + comName + "是否被占用";
                        return;
                    }

                }
                #endregion

                #region//碧彩XE800PC秤
                else if (EbName == "碧彩XE800_PC")
                {
                    // The port number is parsed from text such as "COM3"; a return of 1 from
                    // sendPort is success.
                    int iPort = SysPara.Instance.SelScaleShow.SerialPort.Replace("COM", "").ToIntEx();
                    int bte = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    int iRes = EBBiCaiXE800_PC.sendPort(iPort.ToIntEx(), bte);
                    if (iRes != 1)
                    {
                        Log.WriteDebug("请检查串口com" + iPort.ToString() + "是否被占用");
                        strstate = "请检查串口com" + iPort.ToString() + "是否被占用";
                        return;
                    }
                }
                #endregion

                #region//佰伦斯PC秤
                else if (EbName == "佰伦斯PC秤")
                {
                    StringBuilder ebuf = new StringBuilder(512);
                    StringBuilder errordesc = new StringBuilder(512);
                    // Any earlier terminal session is closed first; term_init then returns 0 on
                    // success, and its text buffer is logged.
                    int isc = EBBLS_PC.close_term_init(errordesc);
                    Log.WriteDebug(string.Format("佰伦斯PC秤关闭初始化返回值:{0},errMsg:{1}", isc, errordesc.ToStringEx()));
                    int closeFlag = EBBLS_PC.term_init(ebuf);
                    Log.WriteDebug(string.Format("佰伦斯PC秤初始化返回值:{0},errMsg:{1}", closeFlag, ebuf.ToStringEx()));
                    if (closeFlag != 0)
                    {
                        strstate = "请检查串口是否被占用";
                        return;
                    }
                }
                #endregion

                #region//壹佳一C-P8W
                else if (EbName == "壹佳一C-P8W")
                {
                    int BaudRate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    string com = SysPara.Instance.SelScaleShow.SerialPort.ToUpper();

                    // The open string joins port and baud rate, e.g. "COM3" and 9600 give
                    // "COM3:9600"; 1 is success.
                    int iRes = EBYJYCP8W.OPO_Open(com + ":" + BaudRate.ToString());

                    if (iRes != 1)
                    {
                        strstate = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }
                #endregion

                #region//中崎
                else if (EbName == "中崎MSART-A182")
                {
                    int BaudRate = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    string com = SysPara.Instance.SelScaleShow.SerialPort.ToUpper();


                    // The port name is upper-cased before connecting; false stops here.
                    bool flag = EBZhongQi.OpenConnect(com, BaudRate);
                    if (!flag)
                    {
                        strstate = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }
                #endregion

                #region//托利多Ariva-S

                else if (EbName == "托利多Ariva-S")
                {
                    string com = SysPara.Instance.SelScaleShow.SerialPort;
                    int bte = SysPara.Instance.SelScaleShow.BaudRate.ToIntEx();
                    // Init reports its result through IsInit rather than a return value.
                    EBAriva.Init(com, bte);
                    if (!EBAriva.IsInit)
                    {
                        strstate = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }

                #endregion


                // Reached only when no branch returned early; the thread runs SetUpdateDataDll
                // until isContinue is cleared.
                threadScale = new Thread(SetUpdateDataDll);
                threadScale.Start();
                threadScale.IsBackground = true;
            }
            catch (Exception EX)
            {
                Log.WriteLog(typeof(ucWegihtNew), EX);
            }
        }
        #endregion

        #region//独立电子秤解析

        #region//com
        /// <summary>
        /// Runs on the SerialPort event thread, not the UI thread. It reads what is available, then
        /// hands each chunk, or for two models a complete buffered line, to SetUpdateData, which
        /// updates the labels through BeginInvoke.
        /// </summary>
        public void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string recstr = string.Empty;
                // The model is read from the settings here, not from EbName; both hold the same
                // name after a load.
                if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("建宇一体机"))
                {
                    if (sport != null && sport.IsOpen)
                    {
                        // Reads from SyncSerialPort and decodes the bytes as ASCII; other models
                        // use ReadExisting on the plain port.
                        byte[] temp = sport.ReadSync(false);
                        recstr = Encoding.ASCII.GetString(temp);
                    }
                }
                else
                {
                    if (serialPort != null && serialPort.IsOpen)
                        recstr = serialPort.ReadExisting();
                }

                Log.WriteDebug("操作时间：" + DateTimeEx.GetNowLongDate + "\r\n获取数据:" + recstr + ",线程ID：" + Thread.CurrentThread.ManagedThreadId.ToString());
                // Models not listed here receive data but nothing is parsed.
                switch (SysPara.Instance.SelScaleShow.scalgeName.Trim())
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
                        SetUpdateData(recstr); break;
                    case "麟罗ACS-PC":
                        // Chunks are gathered until a carriage return appears; e.g. "QP,US," then
                        // "0.232KG\r\n" is parsed once, as one record, on the second event, and
                        // the buffer is then cleared.
                        strTemp += recstr;
                        if (strTemp.StartsWith("\r\n"))
                        {
                            // A leading line break left over from the previous record is removed,
                            // so the carriage-return test below finds the end of the new record.
                            strTemp = strTemp.TrimStart(new char[] { '\r', '\n' });

                        }
                        // IndexOf must be above 0, so a carriage return in the first position does
                        // not trigger parsing.
                        if (strTemp.ToLower().IndexOf("\r") > 0)//如果包含换行符则解析数据，则清空
                        {
                            SetUpdateData(strTemp);
                            strTemp = "";
                        }
                        break;
                    case "力度一体机":
                        // Same buffering as the case above: parse once a carriage return follows
                        // at least one character, then empty the buffer.
                        strTemp += recstr;
                        if (strTemp.StartsWith("\r\n"))
                        {
                            strTemp = strTemp.TrimStart(new char[] { '\r', '\n' });

                        }
                        if (strTemp.ToLower().IndexOf("\r") > 0)//如果包含换行符则解析数据，则清空
                        {
                            SetUpdateData(strTemp);
                            strTemp = "";
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegihtNew), ex);
            }
        }

        //设置值
        private void SetUpdateData(string txt)
        {
            // Parses one text record for the configured serial model into deckg and the stability
            // state, then does the shared work: optional doubling, caption switch, label refresh
            // and events. listening is held true for the whole call and cleared in finally.
            try
            {
                // FinishCom sets isClose before closing the port, so records arriving during
                // shutdown are dropped here.
                if (isClose) return;
                listening = true;
                // Empty, blank and "0" records are ignored and the display keeps its last values.
                if (string.IsNullOrEmpty(txt) || txt == "0" || txt.Trim() == "")
                {
                    return;
                }
                bool stateflag = false;
                switch (SysPara.Instance.SelScaleShow.scalgeName.Trim())
                {
                    case "TCS-15系列收银一体机":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // The characters are reversed before parsing, e.g. "3.21=" becomes "=12.3"
                        // and, with "=" removed, 12.3.
                        var cc = txt.Reverse();//现翻转放入到数组里面
                        string ccStr = string.Join("", cc);
                        deckg = ccStr.Replace("=", "").ToDecimal();
                        // A zero reading returns early, so neither the display nor the events are
                        // updated for it.
                        if (deckg == 0) return;//如果还是0号就退出该方法                      
                        SetStateStably();
                        Log.WriteDebug("deckg" + deckg.ToString());
                        break;
                    case "TCS-150Ab":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        deckg = txt.Replace("=", "").ToDecimal();
                        if (deckg == 0) return;//如果还是0号就退出该方法     
                        // The value is read in hundredths, e.g. "=1234" gives 12.34.
                        deckg = deckg / 100;
                        SetStateStably();
                        Log.WriteDebug("deckg" + deckg.ToString());
                        break;
                    case "麟罗ACS-PC":
                        Log.Debug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        string[] arr = txt.Split(',');
                        // Fewer than three comma fields means an incomplete record and it is
                        // skipped.
                        if (arr.Length < 3)
                        {//判断秤返回的数据是否正常 QP,US,0.232KG\r\n
                            return;
                        }

                        // When the third field has "ST" in it, only the text before "ST" is kept
                        // as the weight.
                        if (arr[2].Contains("ST"))
                        {
                            arr[2] = arr[2].Replace("ST", ",");
                            arr[2] = arr[2].Split(new char[] { ',' })[0];
                        }
                        string money = arr[2].Replace("+", "");
                        // "+" and "KG" are removed, e.g. "+0.232KG" gives 0.232.
                        deckg = money.Replace("KG", "").ToDecimal();


                        // A zero reading is shown as unstable after a 100 ms pause, while any
                        // other reading is judged by the change from the last one.
                        if (deckg == 0)
                        {
                            System.Threading.Thread.Sleep(100);
                            listening = false;
                            SetStateStably(false);
                        }
                        else
                        {
                            SetStateStably();
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "力度一体机":

                        arr = txt.Split(',');
                        if (arr.Length < 3)
                        {//判断秤返回的数据是否正常
                            return;
                        }
                        //检查arr[0]，arr[1]是否稳定标志，电子称返回的数据，arr[0]带有ST为稳定
                        string falg = SysPara.Instance.SelScaleShow.StateFlag;
                        // Stability is true when the first field contains the flag text set in
                        // StateFlag; the weight comes from the third field with "KG" removed.
                        stateflag = arr[0].IndexOf(falg) >= 0;
                        SetStateStably(stateflag);
                        money = arr[2].Trim().TrimStart();
                        deckg = money.Replace("KG", "").ToDecimal();
                        break;
                    case "PBX-OS2X":
                        string[] arrtxt = txt.Trim().Split(new char[] { '\0' });
                        if (arrtxt.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        Log.WriteDebug("arrtxt：" + arrtxt[0]);
                        // The marker is the first "S" if there is one, otherwise the first "U";
                        // the character after it starts the weight.
                        int iStratPress = arrtxt[0].IndexOf("S") == -1 ? arrtxt[0].IndexOf("U") : arrtxt[0].IndexOf("S");
                        // Records shorter than 15 characters, without a marker, or too short for 9
                        // characters after the marker, are dropped after a 100 ms pause.
                        if (arrtxt[0].Length < 15 || iStratPress == -1 || arrtxt[0].Length < iStratPress + 9)
                        {
                            //假如不合法则降CPU降下来。
                            System.Threading.Thread.Sleep(100);
                            listening = false;//对应上面的SetUpdateData后的值
                            return;
                        }
                        // "S" at the marker means stable; "U" means unstable.
                        stateflag = arrtxt[0].Substring(iStratPress, 1) == "S";
                        SetStateStably(stateflag);

                        if (arrtxt[0].Length >= iStratPress + 9)
                        {
                            // The seven characters after the marker hold the weight; spaces are
                            // removed before parsing.
                            money = arrtxt[0].Substring(iStratPress + 1, 7);
                            // A minus sign anywhere in the record makes the weight negative.
                            if (txt.Contains("-"))
                                money = "-" + money;
                            deckg = money.Replace(" ", "").ToDecimal();
                        }
                        break;
                    case "大华ACS-A30AB":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        arr = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(new char[] { ',' });
                        // No field, an empty first field, or a first field of "000" skips the
                        // record after a 100 ms pause.
                        if (arr.Length < 1 || (arr[0].Length < 4 && arr[0].Equals("000")) || arr[0].Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        string szWeight = arr[0];
                        // A four-digit field gets a leading zero, and the last five digits are
                        // read in thousandths: "1234" becomes "01234" and gives 1.234, and
                        // "012345" keeps "12345" and gives 12.345.
                        if (szWeight.Length == 4)
                        {
                            szWeight = "0" + szWeight;//大华秤需要多加个0补足5位，才能表达3位小数
                        }
                        szWeight = szWeight.Substring(szWeight.Length - 5, 5);
                        deckg = szWeight.ToIntEx() / 1000.0m;
                        // Zero is shown as unstable; any other weight is judged by the change
                        // against the tolerance.
                        if (deckg == 0)
                        {
                            System.Threading.Thread.Sleep(100);
                            SetStateStably(false);
                        }
                        else
                        {
                            SetStateStably();
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "锐箭ACS-A30":
                    case "锐箭JKS-1010":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // Same field handling and thousandths scaling as the case above, e.g.
                        // "2500" gives 2.5.
                        arr = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(new char[] { ',' });
                        if (arr.Length < 1 || (arr[0].Length < 4 && arr[0].Equals("000")) || arr[0].Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        string weistr = arr[0];
                        if (weistr.Length == 4)
                        {
                            weistr = "0" + weistr;//大华秤需要多加个0补足5位，才能表达3位小数
                        }
                        weistr = weistr.Substring(weistr.Length - 5, 5);
                        deckg = weistr.ToIntEx() / 1000.0m;
                        if (deckg == 0)
                        {
                            System.Threading.Thread.Sleep(100);
                            SetStateStably(false);
                        }
                        else
                        {
                            SetStateStably();
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "大华ACS-15Ab":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        arr = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(new char[] { ',' });
                        // A first field of exactly "000" is skipped, as is an empty one; the rest
                        // follows the five-digit scheme above.
                        if (arr.Length < 1 || arr[0].Equals("000") || arr[0].Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        string wstr = arr[0];
                        if (wstr.Length == 4)
                        {
                            wstr = "0" + wstr;//大华秤需要多加个0补足5位，才能表达3位小数
                        }
                        wstr = wstr.Substring(wstr.Length - 5, 5);
                        deckg = wstr.ToIntEx() / 1000.0m;
                        if (deckg == 0)
                        {
                            System.Threading.Thread.Sleep(100);
                            SetStateStably(false);
                        }
                        else
                        {
                            SetStateStably();
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "大华ACS-A":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        string[] tempArr = txt.Trim().Replace("\n\r", ",").Split(new char[] { ',' });
                        if (tempArr.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        string standardValue = tempArr[0];
                        // The first comma field is read as an integer in thousandths, so "1234"
                        // gives 1.234. On zero, deckg is set to zero while the state is set to
                        // unstable.
                        decimal temp = standardValue.ToIntEx() / 1000.0m;
                        if (temp == 0)
                        {
                            deckg = 0;
                            System.Threading.Thread.Sleep(100);
                            SetStateStably(false);
                        }
                        else
                        {
                            deckg = temp;
                            SetStateStably();
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "七华ACS-15":
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        string[] tempArr1 = txt.Trim().Replace("\n\r", ",").Split(new char[] { ',' });
                        if (tempArr1.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        string standardValue1 = tempArr1[0];
                        // Read in hundredths rather than thousandths, e.g. "1234" gives 12.34;
                        // zero is set as unstable.
                        decimal temp1 = standardValue1.ToIntEx() / 100.0m;
                        if (temp1 == 0)
                        {
                            deckg = 0;
                            System.Threading.Thread.Sleep(100);
                            SetStateStably(false);
                        }
                        else
                        {
                            deckg = temp1;
                            SetStateStably();
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "PS1X":
                        // deckg is cleared first, so a record that passes the length checks but is
                        // too short for the weight slice is shown as 0.
                        deckg = 0;
                        Log.WriteDebug("PS1X实体称接收数据:" + txt);
                        arrtxt = txt.Trim().Split(new char[] { '\0' });
                        if (arrtxt.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        // Records shorter than 10 characters are dropped after a 100 ms pause.
                        if (arrtxt[0].Length < 10)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        // Stable needs both an "S" and a "KG" or "kg" unit in the record.
                        stateflag = arrtxt[0].IndexOf("S") != -1 && (arrtxt[0].IndexOf("KG") != -1 || arrtxt[0].IndexOf("kg") != -1);
                        SetStateStably(stateflag);

                        if (arrtxt[0].Length > arrtxt[0].IndexOf("S") + 9)
                        {
                            // Seven characters after the first "S" are the weight; commas become
                            // dots, so "0,250" is read as 0.250.
                            money = arrtxt[0].Substring(arrtxt[0].IndexOf("S") + 1, 7).Replace(',', '.');
                            deckg = money.ToDecimal();
                        }
                        break;
                    case "建宇一体机":
                        Log.WriteDebug("实体称接收数据:" + txt);
                        // Fields are split on double spaces, and at least three are needed.
                        arr = txt.Trim().Replace("  ", ",").Replace("\n\r", ",").Split(new char[] { ',' });
                        if (arr.Length < 3)
                        {//判断秤返回的数据是否正常
                            return;
                        }
                        // "N" is removed from the state field before the "ST" test.
                        arr[0] = arr[0].Replace("N", "");//N也表稳定 20160503
                        stateflag = arr[0].IndexOf("ST") >= 0;
                        SetStateStably(stateflag);
                        // The weight is in the second field, with any trailing "T" removed.
                        money = arr[1].Trim().TrimEnd(new char[] { 'T' });
                        deckg = money.ToDecimal();
                        break;
                }

                // With IsDouWeight on, the kilogram reading is doubled to show 斤, e.g. 1.5 becomes
                // 3.
                if (SysPara.Instance.SelScaleShow.IsDouWeight)
                {
                    deckg = 2 * deckg;
                }
                // The captions change only when the setting differs from the mode last shown.
                if (isDouble != SysPara.Instance.SelScaleShow.IsDouWeight)
                {
                    //表示切换了斤和kg
                    isDouble = SysPara.Instance.SelScaleShow.IsDouWeight;
                    ChangeLabelText(isDouble);
                }
                ///所有电子秤除了，共用的逻辑
                ShowWeightStateAmt(obj, strstate, deckg);
                Log.WriteDebug("SysPara.AppExit:" + SysPara.AppExit.ToString());
                // The events fire only when IsAIInit is 1 and the app is not exiting; they run on
                // the serial thread, not the UI thread.
                if (ChangeWeight != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)
                {//顶尖秤特有。
                    Log.WriteDebug("AIdeckg" + deckg.ToString());
                    ChangeWeight(deckg);
                }
                if (State != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)
                {//顶尖秤特有。
                    State(deckg, bstate);
                }

            }

            catch (Exception EX)
            {
                Log.WriteLog(typeof(ucWegihtNew), EX);
                // Also cleared in finally; either way FinishCom's wait can end.
                listening = false;
            }
            finally
            {
                listening = false;
            }
        }
        #endregion

        #region //设置稳定
        /// <summary>
        /// 设置稳定的状态
        /// </summary>
        private void SetStateStably(bool bStably)
        {
            // Raises CState on the caller's thread, which is the serial or polling thread when
            // called from the parsers.
            bstate = bStably;
            strstate = bStably ? "稳定" : "不稳定";
            if (CState == null)
            {
                Log.OperLog("委托秤状态为空");

            }
            else
            {
                Log.OperLog("委托秤状态不为空");

            }
            if (CState != null) CState(bStably);
        }
        private void SetStateStably()
        {
            // A change within wc grams counts as stable: with wc 5, readings 1.230 then 1.234
            // differ by 0.004 ≤ 0.005 and are stable. The first reading after a load is compared
            // with 0.
            SetStateStably(Math.Abs(deckg - lastDeckg) <= wc / 1000m);
            lastDeckg = deckg;
        }
        #endregion

        #region 设置显示
        /// <summary>
        /// 设置标签文本
        /// </summary>
        /// <param name="strState">状态值</param>
        /// <param name="decKg">公斤数</param>
        private void ShowState(string strState, decimal decKg)
        {
            // Green only when stable and the weight is above zero, so a stable zero or negative
            // reading shows red.
            lblState.ForeColor = (strState == "稳定" && decKg > 0) ? Color.Green : Color.Red;
        }

        private void ShowWeight(bi_item obj, decimal decKg)
        {
            #region 处理商品数量和重量
            // For items whose flag is "00", "02" or "03", or "01" with unit type "B", the item
            // quantity is shown in place of the scale weight.
            string[] QtyAndWeight = new[] { "00", "02", "03" };
            string strWeight = BizCommon.FormatWeight(decKg);
            if (obj != null)
            {
                string sWeightType = obj.item_flag.ToStringEx();
                if (QtyAndWeight.Contains(sWeightType) || sWeightType == "01" && (obj.unit_type == "B"))
                {
                    strWeight = BizCommon.FormatWeight(obj.item_qty);
                }
            }
            lblWeight.Text = strWeight;
            #endregion
        }

        /// <summary>
        /// Works from the label texts, so it must run after ShowWeight, as ShowWeightStateAmt does.
        /// E.g. price "8.00" and weight "1.234" give 9.872, shown as "9.87"; with setting "2" or
        /// "12" the amount first goes through GetPosdecimal.
        /// </summary>
        private void ShowAmt()
        {
            decimal decAmt = lblPrice.Text.ToDecimal() * lblWeight.Text.ToDecimal();
            string fix = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            if (fix == "2" || fix == "12") decAmt = BizPrice.GetPosdecimal(decAmt.ToDecimal());
            lblAmt.Text = decAmt.ToString("0.00");
        }

        /// <summary>
        /// 显示3个标签文本
        /// </summary>
        private void ShowWeightStateAmt(bi_item obj, string strState, decimal decKg)
        {
            // Calls from the serial or polling thread are queued to the UI thread with
            // BeginInvoke; the weight and state are captured as values at call time.
            if (this.InvokeRequired)
            {     //这就是和主线程不是同一个线程，这个用法也比较常见      
                this.BeginInvoke(new ThreadStart(() =>
                {
                    ShowWeight(obj, decKg);
                    ShowState(strState, decKg);
                    ShowAmt();
                }));
            }
            else
            {
                ShowWeight(obj, decKg);
                ShowState(strState, decKg);
                ShowAmt();
            }
        }
        #endregion

        /// <summary>
        /// 设置容大dll的委托
        /// </summary>
        private void SetUpdateDataDll()
        {
            // Body of the polling thread: each pass asks the model's driver for a reading, decides
            // stability, applies tare and doubling, refreshes the labels and raises the events,
            // then sleeps. A driver call that returns false sets an error state; an exception ends
            // the loop and the thread.
            bool flag = false;
            string errMsg = string.Empty;
            // The first poll waits one second after the thread starts.
            Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    errMsg = string.Empty;
                    listening = true;
                    // A model with no case here keeps flag from the previous pass (false on the
                    // first), so it shows the error state.
                    switch (EbName)
                    {
                        case "FreshWay-T":
                            flag = EBFreshWay.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "ACS-S313":
                            flag = EBYingTai.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "ACS-S系列":
                            flag = EBYingTaiNew.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "PS1XD":
                            flag = EBDingJianNew.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "PS1X6":
                        case "PS1X-New":
                            flag = EBDingJianNew.GetStandardNew(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "PBX-OS2系列":
                            flag = EBPBXOS2New.GetWeight(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "顶尖PBX(OS2)":
                            flag = EBPBXOS2.GetWeight(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "LONGFLY ACS-C6":
                            flag = EBLongFly.GetWeight(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "中崎MSART-A182":
                            flag = EBZhongQi.GetWeight(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "容大AURORA-S1":
                        case "容大AURORA-Y1":
                        case "容大AURORA-Y2":
                        case "容大AURORA-S1_O":
                            int isOver = 0;
                            // For these models the driver object is fetched from DLLFactory by
                            // model name; a result of 1 is success.
                            flag = (DLLFactory
                                  .__Connect(SysPara.Instance.SelScaleShow.scalgeName)
                                  .pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable, ref AtZero, ref AtTare, ref isOver) == 1);
                            if (flag)
                            {
                                // NetWeight is in thousandths of a kilogram and is split into
                                // whole and fractional digits, e.g. 1234 gives "1.234" and 5 gives
                                // "0.005".
                                int j = NetWeight / 1000;
                                int l = NetWeight % 1000;
                                int l1 = l / 100;
                                int l2 = l % 100 / 10;
                                int l3 = l % 10;
                                deckg = (j.ToString() + "." + l1.ToString() + l2.ToString() + l3.ToString()).ToDecimal();
                                // Stable only when the driver reports stable and the weight is
                                // positive.
                                bstate = IsStable > 0 && deckg > 0;
                            }
                            break;
                        case "寺岗RM-5800":
                            flag = EBShiGang.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "寺冈5800II":
                            flag = EBSiGangII.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "映拓-ENTOAM":
                            flag = EBYingTuo.GetStandard(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "碧彩XE800_PC":
                            flag = EBBiCaiXE800_PC.GetWeight(ref bstate, ref deckg, ref errMsg);
                            break;
                        case "佰伦斯PC秤":
                            flag = EBBLS_PC.GetStandard(ref bstate, ref deckg, ref errMsg);
                            Log.WriteDebug(string.Format("佰伦斯PC秤返回：状态：{0}，重量{1}", bstate, deckg));
                            // For this model a reported stable reading is kept stable only within
                            // wc grams of the last kept one; e.g. with wc 5, 1.200 after 1.210
                            // becomes unstable and lastDeckg is not advanced.
                            if ((deckg > 0) && bstate)
                            {
                                if (Math.Abs(lastDeckg - deckg) > wc / 1000m)
                                {
                                    bstate = false;
                                }
                                else
                                {
                                    lastDeckg = deckg;
                                }
                            }
                            break;
                        case "壹佳一C-P8W":
                            flag = EBYJYCP8W.GetWeight(ref bstate, ref deckg, ref errMsg);
                            Log.WriteDebug(string.Format("壹佳一C-P8W返回：状态：{0}，重量{1}", bstate, deckg));
                            break;
                        case "托利多Ariva-S":
                            flag = EBAriva.GetStandard(ref bstate, ref deckg, ref errMsg);
                            Log.WriteDebug(string.Format("托利多Ariva-S返回：状态：{0}，重量{1}", bstate, deckg));
                            break;
                    }
                    // Cleared before the display work, so FinishCom's wait ends as soon as the
                    // driver call has returned.
                    listening = false;
                    if (flag)
                    {
                        // Any positive reading within the tolerance of the previous one is marked
                        // stable, even when the driver said otherwise.
                        if (deckg > 0 && Math.Abs(lastDeckg - deckg) <= wc / 1000m)
                        {//大于0的重量判断重量波动
                            bstate = true;
                        }

                        lastDeckg = deckg;

                        // The tare text is subtracted only from stable positive readings, and only
                        // when the result stays above zero.
                        if (bstate && deckg > 0)
                        {//20160609
                            if (deckg - oldkg.ToDecimal() > 0)
                            {
                                deckg -= oldkg.ToDecimal(); //减去皮重
                            }
                            SetStateStably(true);
                        }
                        else
                        {
                            SetStateStably(false);
                        }
                        // Doubling comes after the stability test, so the tolerance compares
                        // kilogram values.
                        if (SysPara.Instance.SelScaleShow.IsDouWeight)
                        {
                            deckg = 2 * deckg;
                        }
                    }
                    else
                    {
                        bstate = false;
                        // strstate carries the driver's error text; ShowState then turns the dot
                        // red because it is not "稳定".
                        strstate = "无法获取电子秤重量！" + errMsg; 
                    }
                    if (isDouble != SysPara.Instance.SelScaleShow.IsDouWeight)
                    {
                        //表示切换了斤和kg
                        isDouble = SysPara.Instance.SelScaleShow.IsDouWeight;
                        ChangeLabelText(isDouble);
                    }

                    ShowWeightStateAmt(obj, strstate, deckg);
                    Log.WriteDebug("SysPara.AppExit:" + SysPara.AppExit.ToString());
                    if (ChangeWeight != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)
                    {//顶尖秤特有。                       
                        ChangeWeight(deckg);
                    }
                    if (State != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)
                    {//顶尖秤特有。
                        State(deckg, bstate);
                    }

                    // That one model is polled every 80 ms; all others every 500 ms.
                    if (EbName == "顶尖PBX(OS2)") Thread.Sleep(80); else Thread.Sleep(500);
                }
            }
            catch (Exception EX)
            {
                // An exception ends the loop for good; a new thread is started only by reloading.
                Log.WriteLog(typeof(ucWegihtNew), EX);
            }
            finally
            {
                listening = false;
            }
        }

        /// <summary>
        /// 控件加载
        /// </summary>
        private void ucWegiht_Load(object sender, EventArgs e)
        {
            // Resets the reading state, reads tolerance and minimum weight from the settings, and
            // opens the scale by calling IntComEB for serial models or IntDllEB for driver models.
            // An exception is logged and the rest of the load is skipped.
            try
            {
                if (isFirstLoad)
                {//第一次执行控件加载
                    lblWeight.Text = lblAmt.Text = lblPrice.Text = lblName.Text = "";
                    isDouble = SysPara.Instance.SelScaleShow.IsDouWeight;
                    ChangeLabelText(isDouble);
                    isFirstLoad = false;
                    obj = new bi_item();
                }
                // When the scale panel is not shown on the main screen, nothing is reset or
                // opened, and the state from the previous load remains; the weighing dialog's
                // panel (FrmScaleItem, which the sale screens open then) reads the scale.
                if (!SysPara.Instance.SelScaleShow.IsShowMain && !(ParentForm is FrmScaleItem)) return;
                // Read once per load; later changes to the model setting take effect on the next
                // load or ReLoad.
                EbName = SysPara.Instance.SelScaleShow.scalgeName;//获取秤的型号
                // Readings, raw driver values and state are cleared, so the first stability test
                // compares against zero.
                deAmt = deckg = dprice = 0;
                NetWeight = TareWeight = IsStable = AtZero = AtTare = 0;
                strstate = "";
                bstate = false;
                lastDeckg = 0;     //上次称的总数      
                string a_ScaleWcNum = SysPara.Instance.SelScaleShow.ScaleWC;
                // ScaleWC such as "5g" gives wc 5 (0.005 kg in the stability test); empty or
                // missing gives 0, which makes only an unchanged reading stable.
                a_ScaleWcNum = string.IsNullOrEmpty(a_ScaleWcNum) ? "0" : a_ScaleWcNum.Trim();//配置文件中wc的数量
                if (a_ScaleWcNum == "")
                    a_ScaleWcNum = "0";
                wc = a_ScaleWcNum.Replace("g", "").ToIntEx();
                // The zero and tare labels are shown for these models only; the click handlers
                // decide per model what is actually sent.
                if (EbName == "顶尖PBX(OS2)" || EbName == "碧彩XE800_PC" || EbName == "壹佳一C-P8W" || EbName == "佰伦斯PC秤" || EbName == "容大AURORA-S1" || EbName == "容大AURORA-Y1" || EbName == "容大AURORA-Y2" || EbName == "托利多Ariva-S")
                {
                    labsetZore.Visible = labTare.Visible = true;
                }
                else
                {
                    labsetZore.Visible = labTare.Visible = false;
                }

                string MINAIWEIGHT = SysPara.Instance.SelScaleShow.MinAIWeight;
                if (string.IsNullOrEmpty(MINAIWEIGHT)) MINAIWEIGHT = "4g";
                // A MinAIWeight that does not parse after removing "g" throws here, and the load
                // stops before any port is opened.
                decimal kg = decimal.Parse(MINAIWEIGHT.Replace("g", ""));
                mind = kg / 1000;//连续称质量变化量

                // Dropping the port and thread references does not close them; FinishCom does the
                // closing.
                isClose = false;
                isAutoEnter = false;
                isConWeight = false;
                ScaleFlag = false;
                serialPort = null;
                sport = null;
                listening = false;
                threadScale = null;
                oldkg = "";
                isContinue = true; //控制是否可以循环
                #region//com电子秤型号
                // Model names in neither group open nothing, and the panel keeps its cleared
                // values.
                switch (EbName)
                {
                    case "麟罗ACS-PC":
                    case "TCS-15系列收银一体机":
                    case "TCS-150Ab":
                    case "PBX-OS2X":
                    case "大华ACS-A":
                    case "力度一体机":
                    case "PS1X":
                    case "大华ACS-A30AB":
                    case "建宇一体机":
                    case "锐箭JKS-1010":
                    case "锐箭ACS-A30":
                    case "七华ACS-15":
                    case "大华ACS-15Ab":
                        IntComEB(); break;
                    case "寺岗RM-5800":
                    case "寺冈5800II":
                    case "FreshWay-T":
                    case "ACS-S313":
                    case "容大AURORA-S1":
                    case "容大AURORA-Y1":
                    case "容大AURORA-Y2":
                    case "容大AURORA-S1_O":
                    case "ACS-S系列":
                    case "PS1XD":
                    case "PS1X6":
                    case "PBX-OS2系列":
                    case "顶尖PBX(OS2)":
                    case "PS1X-New":
                    case "LONGFLY ACS-C6":
                    case "中崎MSART-A182":
                    case "映拓-ENTOAM":
                    case "PS1X-Old":
                    case "碧彩XE800_PC":
                    case "佰伦斯PC秤":
                    case "壹佳一C-P8W":
                    case "托利多Ariva-S":
                        IntDllEB();
                        break;

                }
                #endregion

            }
            catch (Exception EX)
            {
                Log.WriteLog(typeof(ucWegihtNew), EX);
            }
        }

        #region//修改名称

        /// <summary>
        /// 修改标签文本
        /// </summary>     
        private void ChangeLabelText(bool isDouble)
        {
            // Sets the weight and price captions to 斤 or kg units, through BeginInvoke when called
            // from the serial or polling thread.
            if (this.InvokeRequired)     //这就是和主线程不是同一个线程，这个用法也比较常见      
            {
                this.BeginInvoke(new ThreadStart(() =>
                {
                    if (isDouble)
                    {
                        lbl_weight.Text = "重量(斤)";
                        lbl_price.Text = "单价(元/斤)";
                    }
                    else
                    {
                        lbl_weight.Text = "重量(kg)";
                        lbl_price.Text = "单价(元/kg)";
                    }
                }));
            }
            else
            {
                if (isDouble)
                {
                    lbl_weight.Text = "重量(斤)";
                    lbl_price.Text = "单价(元/斤)";
                }
                else
                {
                    lbl_weight.Text = "重量(kg)";
                    lbl_price.Text = "单价(元/kg)";
                }
            }
        }
        /// <summary>
        /// 重载
        /// </summary>
        public void ReLoad()
        {
            // Runs the load handler again with null arguments; the first-load block is skipped
            // because the static flag is already false.
            try
            {
                ucWegiht_Load(null, null);
            }
            catch (Exception EX)
            {
                Log.WriteLog(typeof(ucWegihtNew), EX);
            }
        }
        /// <summary>
        /// 结束com
        /// </summary>
        public void FinishCom()
        {
            try
            {
                // The lock is static, so closing in one instance waits for any other instance's
                // close to finish.
                System.Threading.Monitor.Enter(GetLockObjet);
                // Stops the polling loop after its current pass; the thread is not joined.
                isContinue = false;//2016-02-27线程不为NULL的时候关闭
                if (serialPort != null)
                {
                    Log.WriteDebug("触发关闭窗口事件");
                    // Parsing is blocked and UI messages are pumped until the current reading
                    // finishes, so BeginInvoke calls from that thread can still run.
                    isClose = true;
                    while (listening) Application.DoEvents();

                    if (serialPort.IsOpen)
                        serialPort.Close();
                    serialPort = null;
                    isClose = false;
                    Log.WriteDebug("关闭com");
                }
                if (sport != null)
                {
                    Log.WriteDebug("触发关闭窗口事件");
                    // Same wait-then-close sequence as for the plain port above.
                    isClose = true;
                    while (listening) Application.DoEvents();
                    if (sport.IsOpen)
                        sport.Close();
                    sport = null;
                    isClose = false;
                    Log.WriteDebug("关闭com");
                }
                else
                {
                    // Runs whenever sport is null, including after the plain-port branch above,
                    // and closes the driver that matches EbName.
                    isClose = true;
                    while (listening) Application.DoEvents();
                    #region//容大的dll

                    if (EbName == "容大AURORA-S1" || EbName == "容大AURORA-Y1" || EbName == "容大AURORA-Y2")
                    {
                        EBRongDa.pcbox_CloseComm();
                    }
                    #endregion
                    #region//中崎
                    else if (EbName == "中崎MSART-A182")
                    {
                        // A failed disconnect is only logged.
                        if (!EBZhongQi.Disconnect())
                        {
                            Log.WriteDebug("关闭窗口事件Disconnect失败！");
                        }
                    }
                    #endregion
                    #region//PBX(OS2系列)
                    else if (EbName == "PBX-OS2系列")
                    {
                        EBPBXOS2New.__Close();
                    }
                    #endregion
                    #region//顶尖PBX(OS2)
                    else if (EbName == "顶尖PBX(OS2)")
                    {
                        EBPBXOS2.__Close();
                    }
                    #endregion
                    #region//顶尖
                    else if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
                    {
                        EBDingJianNew.closeport();
                    }
                    #endregion
                    #region//映拓
                    else if (EbName == "映拓-ENTOAM")
                    {
                        StringBuilder errMsg = new StringBuilder(1024);
                        // The driver's close text is not read or logged.
                        EBYingTuo.pcs_close(errMsg);
                    }
                    #endregion
                    #region//佰伦斯PC秤
                    else if (EbName == "佰伦斯PC秤")
                    {
                        StringBuilder errordesc = new StringBuilder(512);
                        int isc = EBBLS_PC.close_term_init(errordesc);
                        if (isc == 0)
                            Log.WriteDebug("佰伦斯PC秤触发关闭窗口事件close_term_init 成功");
                        else
                            Log.WriteDebug("佰伦斯PC秤触发关闭窗口事件close_term_init 关闭失败");
                    }
                    #endregion
                    #region//壹佳一C-P8W
                    else if (EbName == "壹佳一C-P8W")
                    {
                        EBYJYCP8W.OPO_Close();
                    }
                    #endregion
                    // Cleared so that parsing works again after a later reload.
                    isClose = false;
                }
            }
            catch (Exception EX)
            {
                Log.WriteLog(typeof(ucWegihtNew), EX);
            }
            finally
            {
                // Released in finally, so an exception while closing does not leave the lock held.
                System.Threading.Monitor.Exit(GetLockObjet);
            }
        }

        #region//调用回调函数                
        /// <summary>
        /// Called by native code through the pointer registered in IntDllEB, possibly on a driver
        /// thread; it writes the same fields that pcbox_GetWeight fills in the polling loop, and
        /// isOver is not kept.
        /// </summary>
        private void GetWeightFun(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare,int isOver)
        {
            this.NetWeight = NetWeight;
            this.TareWeight = TareWeight;
            this.IsStable = IsStable;
            this.AtZero = AtZero;
            this.AtTare = AtTare;          
        }
        #endregion
        #endregion

        #region//特殊功能
        /// <summary>
        /// Sends a zero command for the configured model and reports success or failure in a
        /// message box; other models get a not-supported message and no command is sent.
        /// </summary>
        private void labsetZore_Click(object sender, EventArgs e)
        {
            var result = SysPara.Instance.SelScaleShow.scalgeName;
            bool flag = false;
            string msg;
            if (result == "顶尖PBX(OS2)")
            {
                int iRet = EBPBXOS2.__uCleart();
                flag = iRet == 1;
            }
            else if (result == "佰伦斯PC秤")
            {
                flag = EBBLS_PC.zero_set_command();
            }
            else if (result == "壹佳一C-P8W")
            {
                flag = EBYJYCP8W.OPO_Zero() == 1;
            }
            else if (result == "容大AURORA-S1" || result == "容大AURORA-Y1" || result == "容大AURORA-Y2")
            {
                try
                {
                    // This driver call gives no result, so success is assumed unless it throws.
                    EBRongDa.pcbox_zero();
                    flag = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
            else if (result == "托利多Ariva-S")
            {
                // If the driver was never initialised no command is sent and failure is shown.
                if (EBAriva.IsInit)
                {
                    flag = EBAriva.MtProtocol_DoScaleZero() == 1;
                }
            }
            else
            {
                MessageBoxEx.Show(result + " 暂不支持置零", "", false);
                return;
            }
            msg = flag ? "置零成功" : "置零失败";
            MessageBoxEx.Show(msg, "", false);

        }

        /// <summary>
        /// Sends a tare command for the configured model and reports the outcome; the tare itself
        /// is done by the scale, not by the oldkg subtraction.
        /// </summary>
        private void labTare_Click(object sender, EventArgs e)
        {
            var result = SysPara.Instance.SelScaleShow.scalgeName;
            bool flag = false;
            string msg;
            if (result == "顶尖PBX(OS2)")
            {
                int iRet = EBPBXOS2.__udeTare();
                Log.WriteDebug("去皮返回值：" + iRet.ToString());
                flag = iRet == 1;
            }
            else if (result == "碧彩XE800_PC")
            {
                int flagC = EBBiCaiXE800_PC.clearTare();
                flag = flagC == 1;
            }
            else if (result == "佰伦斯PC秤")
            {
                flag = EBBLS_PC.shelling_command();
            }
            else if (result == "壹佳一C-P8W")
            {
                flag = EBYJYCP8W.OPO_Tare() == 1;
            }
            else if (result == "托利多Ariva-S")
            {
                if (EBAriva.IsInit)
                {
                    flag = EBAriva.MtProtocol_DoScalePushbuttonTare() == 1;
                }
            }
            else
            {
                MessageBoxEx.Show(result + " 暂不支持去皮", "", false);
                return;
            }
            msg = flag ? "去皮成功" : "去皮失败";
            MessageBoxEx.Show(msg, "", false);
        }
        #endregion

        #region//Resize调整修改GIF金额位置

        /// <summary>
        /// For one model on screens wider than 1024 pixels, the zero and tare labels are widened to
        /// 80 and placed 90 pixels from the right edge of the weight panel; their vertical
        /// positions stay as they were.
        /// </summary>
        private void ucWegiht_Resize(object sender, EventArgs e)
        {
            var result = SysPara.Instance.SelScaleShow.scalgeName;
            if (result == "顶尖PBX(OS2)")
            {
                Screen currentScreen = Screen.FromControl(this);
                Int32 height = currentScreen.Bounds.Height;
                Int32 width = currentScreen.Bounds.Width;
                if (width > 1024)
                {
                    labsetZore.Width = 80;
                    labTare.Width = 80;
                    labsetZore.Location = new System.Drawing.Point(pnlItemWeight.Width - 90, labsetZore.Location.Y);
                    labTare.Location = new System.Drawing.Point(pnlItemWeight.Width - 90, labTare.Location.Y);
                }
            }
        }
        #endregion
        #endregion

    }
}
