/*
 * Reads weights from retail scales and passes each reading to a subscriber as a WeighScale object.
 * The base constructor looks up the configured scale name and takes one of two routes. In the
 * serial route, IntComEB opens a shared static port, and its DataReceived events go to
 * Sp_DataReceived, which hands the text to SetUpdateData to be parsed for that model. In the
 * library route, IntDllEB opens the device through its native wrapper and starts a thread that
 * runs SetUpdateDataDll, polling about every 500 ms. Both routes write weight and state text into
 * the shared scale object and raise GetWeightEventHandle. FinishWorkEvent stops polling, waits
 * while a read is in progress and then closes the device.
 */
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.BLL
{
    #region WeighScale线程弹窗信息
    /// <summary>
    /// Display strings for one weighing session; the serial and polling code update the same
    /// instance in place and pass it to every GetWeightEventHandle call.
    /// </summary>
    public class WeighScale
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string LblName { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>
        public string LblPrice { get; set; }
        /// <summary>
        /// 获取称重数量
        /// </summary>
        public string LblKg { get; set; }
        /// <summary>
        /// 获取电子称状态
        /// </summary>
        public string LblState { get; set; }
        /// <summary>
        /// 异常信息
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 跳出死循环
        /// </summary>
        public bool Stop { get; set; }

        public WeighScale()
        {
            // Blank name, price "0", a formatted zero weight and a "getting weight" state text are
            // what a subscriber sees until the first reading replaces them.
            LblName = "";
            LblPrice = "0";
            LblKg = BizCommon.FormatWeight(0);
            LblState = "正在获取重量...";
            ErrorMsg = "";
            Stop = false;
        }
    }
    #endregion
}
namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 电子秤基类业务
    /// </summary>
    public class BizScale : BizBase
    {
        /// <summary>
        /// 当前电子秤设置
        /// </summary>
        protected Model.SelScaleSet selScaleShow
        {
            get
            {
                // Read again from SetupSet.Instance on every access rather than cached, so each
                // use sees the current scale settings.
                return SetupSet.Instance.SelScaleShow;
            }
        }
        /// <summary>
        /// 静态全局变量开启电子秤
        /// </summary>
        public static System.IO.Ports.SerialPort serialPort;
        /// <summary>
        /// 建宇一体称静态get/set
        /// </summary>
        public static SyncSerialPort sport;//建宇称句柄
        /// <summary>
        /// 线程用于获取数据
        /// </summary>
        protected static System.Threading.Thread threadScale;
   
        /// <summary>
        /// 电子称及创建线程，传值用于等待电子称稳定值
        /// </summary>
        protected WeighScale scale = new WeighScale();
        /// <summary>
        /// 继续while循环
        /// </summary>
        protected bool isContinue = true;
        /// <summary>
        /// 关闭窗口时判断是否已经监听稳定值 弹窗关闭事件时 如果监听稳定值必须关闭
        /// </summary>
        protected bool isClose = false;
        /// <summary>
        /// 判断是否已经监听稳定值 弹窗关闭事件时 如果监听值未稳定 需在调用关闭方法时等待稳定值回传，否则会报错
        /// </summary>
        protected bool listening = false;
        /// <summary>
        /// 当前称重的中称类型
        /// </summary>
        protected string EbName = string.Empty;
        /// <summary>
        /// 电子称error信息
        /// </summary>
        public string ErrorMsg { get; set; }
        /// <summary>
        /// 电子称通讯状态
        /// </summary>
        public bool ScaleFlag { get; set; }

        /// <summary>
        /// 电子秤接收信号值
        /// </summary>
        /// <param name="itemName">商品名称</param>
        /// <param name="itemPrice">商品单价</param>
        public BizScale(string itemName, decimal itemPrice)
        {
            //直接放置到单位，单位前显示产品的数量，要求操作员必须放置完毕按确定键后操作。
            System.Threading.Thread.Sleep(500);
            // The 500 ms sleep blocks the calling thread, and DoEvents then handles pending window
            // messages before the device is opened.
            Application.DoEvents();
            // Replaces the instance from the field initializer; the object initializer runs after
            // the WeighScale constructor, so weight and state keep their defaults and only name
            // and price change.
            scale = new WeighScale
            {
                LblName = itemName,
                LblPrice = itemPrice.ToStringEx()
            };
            // EbName is what the switch below and SetUpdateDataDll branch on; a name matching none
            // of the cases opens nothing and starts no thread.
            EbName = selScaleShow.scalgeName;
            // Both Int methods run from the base constructor, before the derived constructor body,
            // so they may only rely on fields that have initializers.
            // ScaleFlag and ErrorMsg are set before the Int methods run, so any failure they
            // report on a failed open stays readable right after construction.
            ScaleFlag = true;
            ErrorMsg = "";
            try
            {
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
                        // Serial route: the device pushes text through DataReceived.
                        IntComEB();
                        break;//serialport
                    case "寺岗RM-5800":
                    case "寺冈5800II":
                    case "FreshWay-T":
                    case "ACS-S313":
                    case "容大AURORA-S1":
                    case "容大AURORA-Y1":
                    case "容大AURORA-Y2":
                    case "ACS-S系列":
                    case "PS1XD":
                    case "PS1X6":
                    case "PBX-OS2系列":
                    case "PS1X-New":
                    case "LONGFLY ACS-C6":
                    case "中崎MSART-A182":
                    case "睿途士-OS2X":
                        // Library route: a native wrapper is opened and then polled by a
                        // background thread.
                        IntDllEB();
                        break;//dll
                }
            }
            catch (Exception e)
            {
                // Only logged here, so ScaleFlag and ErrorMsg keep whatever the Int method set.
                Log.Error(e);
            }
        }

        // 读取文件创建serialport（虚拟称或者真实串口秤）
        protected virtual void IntComEB()
        {
        }
        // 读取文件加载DLL（真实电子称）
        protected virtual void IntDllEB()
        {

        }
    }
}

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 电子称称重优化
    /// </summary>
    public class BizScaleItem_MoreOptimize : BizScale
    {
        #region 称重相关
        public delegate void GetWeightCallback(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare, int isOver);

        /// <summary>
        /// 电子秤称重事件
        /// </summary>
        public event Action<WeighScale> GetWeightEventHandle;
        /// <summary>
        /// 重量计算临时存储
        /// </summary>
        protected decimal lastDeckg = 0;
        /// <summary>
        /// tubesta.IsStable判断是否稳定 传值给gettodutorprice方法中
        /// </summary>
        protected bool bstate = false;
        protected int NetWeight;
        protected int TareWeight;
        protected int IsStable;
        protected int AtZero;
        protected int AtTare;
        /// <summary>
        /// 电子称称重
        /// </summary>
        public decimal deckg = 0;
        /// <summary>
        /// 赋值全局变量用于继续称重上一次结果需要减去
        /// </summary>
        protected string oldkg = "";
        
        protected string strstate = string.Empty;
        protected decimal tempKg = 0.0M;
        /// <summary>
        /// 判断是否加秤
        /// </summary>
        protected bool isDouble = false;
        public decimal deAmt = 0;
        GetWeightCallback weicallback;
        /// <summary>
        /// 睿途士实时获取称重信息
        /// </summary>
        //睿途士称重第三方实时获取信息
        SensorDllCallOS2X.SensorInfo sendorinfo;
        //睿途士实时获取IS1Info返回的信息
        SensorDllCallOS2X.IS1Info is1Info;

        private string strTemp = string.Empty;

        #endregion
        // 传入商品名称和单价
        public BizScaleItem_MoreOptimize(string itemName, decimal itemPrice) : base(itemName, itemPrice)
        {

        }

        // 读取文件创建serialport（虚拟称或者真实串口秤）
        protected override void IntComEB()
        {
            try
            {
                // The constructor assigns scale before calling here, so this guard only sets the
                // error text on scale; ScaleFlag stays true on this path.
                if (scale == null)
                {
                    scale = new WeighScale
                    {
                        ErrorMsg = "电子称参数异常！"
                    };
                    return;
                }
                scale.LblState = "未连接";
                //建宇一体称例外
                if (EbName == "建宇一体机")
                {
                    // The port is static and only built while the field is null, so a later
                    // instance reuses the open port and attaches no handler of its own;
                    // DataReceived keeps going to the instance that created it until
                    // FinishWorkEvent clears the field.
                    if (BizScale.sport is null)
                    {
                        // Empty settings fall back to 19200 baud on COM2 for this model, and the
                        // defaults are written back into the settings object.
                        if (string.IsNullOrWhiteSpace(selScaleShow.BaudRate)) selScaleShow.BaudRate = "19200";
                        if (string.IsNullOrWhiteSpace(selScaleShow.SerialPort)) selScaleShow.SerialPort = "COM2";
                        BizScale.sport = new SyncSerialPort(selScaleShow.SerialPort, selScaleShow.BaudRate.ToIntEx(), Parity.None, 8, StopBits.One);
                        Log.Debug($"波特率为：{selScaleShow.BaudRate.ToIntEx()} com口为：{selScaleShow.SerialPort}");

                        // The handler is attached before Open, so no data arriving just after the
                        // port opens is missed.
                        BizScale.sport.DataReceived += Sp_DataReceived;
                        if (BizScale.sport.IsOpen)
                        {
                            BizScale.sport.Close();
                        }
                        BizScale.sport.Open();
                    }
                }
                else
                {
                    if (BizScale.serialPort == null)
                    {
                        //串口com口
                        BizScale.serialPort = new SerialPort();
                        // Other serial models fall back to 9600 baud on COM1 when the settings are
                        // blank.
                        if (string.IsNullOrWhiteSpace(selScaleShow.BaudRate)) selScaleShow.BaudRate = "9600";
                        BizScale.serialPort.BaudRate = selScaleShow.BaudRate.ToIntEx();
                        if (string.IsNullOrWhiteSpace(selScaleShow.SerialPort)) selScaleShow.SerialPort = "COM1";
                        BizScale.serialPort.PortName = selScaleShow.SerialPort;
                        Log.Debug($"波特率为：{selScaleShow.BaudRate.ToIntEx()} com口为：{selScaleShow.SerialPort}");
                        BizScale.serialPort.Parity = Parity.None;
                        BizScale.serialPort.StopBits = StopBits.One;
                        BizScale.serialPort.DataBits = 8;
                        BizScale.serialPort.Handshake = Handshake.None;
                        // A threshold of 1 raises DataReceived for as little as one byte, so the
                        // handler can see a frame in pieces; the 麟罗ACS-PC and 力度一体机 cases buffer
                        // for that reason.
                        BizScale.serialPort.ReceivedBytesThreshold = 1;
                        // SerialPort raises DataReceived on a worker thread, so parsing and
                        // GetWeightEventHandle run off the UI thread.
                        BizScale.serialPort.DataReceived += Sp_DataReceived;
                        // A port built a few lines above cannot be open yet; Open throws if
                        // another process holds the port, and that is logged and reported.
                        if (BizScale.serialPort.IsOpen)
                        {
                            BizScale.serialPort.Close();
                        }
                        BizScale.serialPort.Open();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                // Records the failure on this object; because IntComEB runs inside the base
                // constructor, the caller can read it straight after construction.
                ErrorMsg = e.Message;
                ScaleFlag = false;
            }
        }

        // 读取文件加载DLL（真实电子称）
        protected override void IntDllEB()
        {
            try
            {
                // Unlike the serial route, this guard also clears ScaleFlag so the caller sees the
                // failure.
                if (scale == null)
                {
                    scale = new WeighScale
                    {
                        ErrorMsg = "电子称参数异常！"
                    };
                    ErrorMsg = "电子称参数异常！";
                    ScaleFlag = false;
                    return;
                }
                switch (EbName)
                {
                case "容大AURORA-Y1":
                {
                    // Closes any earlier session before opening again; a return value of 0 is
                    // treated as failure and stops setup before the polling thread starts.
                    EBRongDa.pcbox_CloseComm();
                    int flag = EBRongDa.pcbox_InitAndOpenComm(4);
                    if (flag == 0)
                    {
                        // The message names com4 to match the fixed argument passed to
                        // pcbox_InitAndOpenComm.
                        scale.LblState = "请检查串口com4是否被占用";
                        ErrorMsg = "请检查串口com4是否被占用";
                        ScaleFlag = false;
                        return;
                    }
                    break;
                }
                case "容大AURORA-Y2":
                case "容大AURORA-S1":
                {
                    // Only the S1 model registers a push callback, and GetWeightFun then fills the
                    // same fields that the polling loop reads.
                    if (EbName == "容大AURORA-S1")
                    {
                        //创建回调
                        weicallback = new GetWeightCallback(GetWeightFun);
                        //将回调函数转换为IntPtr类型
                        IntPtr ptr = Marshal.GetFunctionPointerForDelegate(weicallback);
                        EBRongDa.pcbox_GetWeightCallback(ptr);
                    }
                    if (string.IsNullOrWhiteSpace(selScaleShow.BaudRate)) selScaleShow.BaudRate = "9600";
                    int baund = selScaleShow.BaudRate.ToIntEx();
                    if (string.IsNullOrWhiteSpace(selScaleShow.SerialPort)) selScaleShow.SerialPort = "COM1";
                    // The port number is taken from the configured name: "COM3" becomes 3.
                    int com_port = selScaleShow.SerialPort.Replace("COM", "").ToIntEx();
                    EBRongDa.pcbox_CloseComm();
                    int flag = EBRongDa.pcbox_OpenComm(com_port, baund);
                    // A failed open returns before the thread is started, so the session never
                    // polls.
                    if (flag == 0)
                    {
                        scale.LblState = $"请检查串口com{com_port}是否被占用";
                        ErrorMsg = $"请检查串口com{com_port}是否被占用";
                        ScaleFlag = false;
                        return;
                    }

                    break;
                }
                case "ACS-S系列":
                {
                    EBYingTaiNew.CloseADCom_stdcall();
                    bool flag = EBYingTaiNew.OpenADCom_stdcall(6, 9600);
                    break;
                }
                case "PS1XD":
                case "PS1X6":
                case "PS1X-New":
                {
                    // These models receive the configured port name and baud rate as they are,
                    // with no defaults applied.
                    string str = selScaleShow.SerialPort;
                    int baund = selScaleShow.BaudRate.ToIntEx();
                    EBDingJianNew.closeport();
                    bool flag = EBDingJianNew.openport(str, baund);
                    break;
                }
                case "PBX-OS2系列":
                {
                    string str = selScaleShow.SerialPort;
                    int baund = selScaleShow.BaudRate.ToIntEx();
                    EBPBXOS2New.__Close();
                    bool flag = EBPBXOS2New.__Open(str, baund);
                    break;
                }
                case "寺岗RM-5800":
                case "寺冈5800II":
                {
                    // Terao models open no port here; when C:\Windows\digi\config.ini is missing,
                    // digi.zip from the application folder is unpacked there first.
                    if (!File.Exists("C:\\Windows\\digi\\config.ini"))
                    {
                        string strLocation = Application.StartupPath;
                        Utility.Zip.UnZip(Path.Combine(strLocation, "digi.zip"), "C:\\Windows\\digi", strLocation, "zip", "");
                    }
                    break;
                }
                case "睿途士-OS2X":
                {
                    // Both callback delegates are held in fields so the native library can keep
                    // calling them.
                    sendorinfo = new SensorDllCallOS2X.SensorInfo(DisplaySensorInfo);
                    SensorDllCallOS2X.__SetCallBackFunc("SENSORINFO", sendorinfo);
                    is1Info = new SensorDllCallOS2X.IS1Info(DisplayIS1Info);
                    SensorDllCallOS2X.__SetCallBackFunc("IS1INFO", is1Info);
                    string com = selScaleShow.SerialPort;
                    int baud = selScaleShow.BaudRate.ToIntEx();
                    bool flag = SensorDllCallOS2X.__Open(com, baud);
                    if (!flag)
                    {
                        // Returning here skips the polling thread, so ScaleFlag false and this
                        // message are the only outcome.
                        scale.LblState = "请检查串口com" + com + "是否被占用,打开失败";
                        ErrorMsg = "请检查串口com" + com + "是否被占用";
                        ScaleFlag = false;
                        Log.Debug("睿途士-OS2X打开串口失败!");
                        return;
                    }
                    break;
                }
                }
                #region 获取重量线程Start
                // FreshWay-T, ACS-S313, LONGFLY ACS-C6 and 中崎MSART-A182 have no case above, so
                // starting this thread is their only setup step. The static field is overwritten
                // for each new instance.
                BizScale.threadScale = new Thread(SetUpdateDataDll);
                BizScale.threadScale.Start();
                BizScale.threadScale.IsBackground = true;
                #endregion
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// 窗体接受电子称数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Sp_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                string input = string.Empty;
                //建宇一体称例外
                if (selScaleShow.scalgeName.Trim().Equals("建宇一体机"))
                {
                    if (BizScale.sport.IsOpen)
                    {
                        byte[] buffer = BizScale.sport.ReadSync(false, 1000);
                        input = Encoding.ASCII.GetString(buffer);
                    }
                }
                else
                {
                    // ReadExisting returns whatever text is buffered, which may be part of a
                    // frame.
                    if (BizScale.serialPort.IsOpen) input = BizScale.serialPort.ReadExisting();
                }
                Log.Debug("操作时间：" + DateTimeEx.GetNowLongDate + "\r\n获取数据:" + input);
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
                        SetUpdateData(input);
                        break;
                    case "麟罗ACS-PC":
                    case "力度一体机":
                        // Text is buffered until a carriage return appears after position 0. For
                        // example, the chunks "ST,GS,+0" and "01.250KG\r\n" join into one frame,
                        // which is parsed and then cleared.
                        strTemp += input;
                        if (strTemp.StartsWith("\r\n"))
                        {
                            // Removes the line break left at the start of the buffer by the
                            // previous frame, so the carriage-return test below finds the end of
                            // the current frame and not that leftover.
                            strTemp = strTemp.TrimStart('\r', '\n');
                        }
                        if (strTemp.ToLower().IndexOf("\r") > 0)
                        {
                            SetUpdateData(strTemp);
                            strTemp = "";
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
        }
        private void SetUpdateData(string txt)
        {
            try
            {
                // Once FinishWorkEvent sets isClose, frames are dropped without touching
                // listening, so the close can go ahead.
                if (isClose) return;
                // FinishWorkEvent waits while this is true; finally clears it on every exit,
                // including the early returns.
                listening = true;
                // Empty text and a bare "0" are skipped without raising the event.
                if (string.IsNullOrEmpty(txt) || txt == "0")
                {
                    return;
                }
                Log.Debug("实时通讯秤，接收信息为：" + txt);
                switch (selScaleShow.scalgeName.Trim())
                {
                    case "TCS-15系列收银一体机":
                        {
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string tempText1 = string.Empty;
                            // The text is read in reverse order: "052.1=" becomes "=1.250", and
                            // with the "=" removed that gives 1.250.
                            for (int i = 1; i <= txt.Length; i++)
                            {
                                tempText1 += txt[txt.Length - i];
                            }
                            deckg = UtilityHandler.ToDecimal(tempText1.Replace("=", ""));
                            // A zero reading returns before the event, so the display keeps the
                            // previous weight.
                            if (deckg == 0) return;
                            // Stability means the same value as the previous frame, so the first
                            // frame after a change always shows as unstable.
                            if (deckg == lastDeckg)
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }
                            lastDeckg = deckg;
                            Log.Debug(string.Format("deckg:{0}", deckg));
                            break;
                        }
                    case "TCS-150Ab":
                        {
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            deckg = UtilityHandler.ToDecimal(txt.Replace("=", ""));
                            if (deckg == 0) return;
                            // The value is read in hundredths: "=00125" gives 125, which becomes
                            // 1.25.
                            deckg = deckg / 100;
                            if (deckg == lastDeckg)
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }
                            lastDeckg = deckg;
                            Log.Debug(string.Format("deckg:{0}", deckg));
                        }
                        break;
                    case "麟罗ACS-PC":
                        {
                            string[] arrtxt = txt.Split(',');
                            if (arrtxt.Length < 3)
                            {
                                return;
                            }
                            // The leading field decides stability first; a nonzero weight is then
                            // also compared with lastDeckg, which can override it.
                            if (arrtxt[0] == "ST")
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }
                            // Reads the third field, e.g. "ST,GS,+001.250KG" gives 1.250 with
                            // state 稳定; a frame with fewer fields is skipped above.
                            string strdec = arrtxt[2].Replace("+", "");
                            deckg = UtilityHandler.ToDecimal(strdec.Replace("KG", ""));
                            if (deckg == 0)
                            {
                                // A zero weight waits 100 ms, is marked unstable and still raises
                                // the event with weight 0.
                                Thread.Sleep(100);
                                strstate = "不稳定";
                                bstate = false;
                            }
                            else
                            {
                                if (deckg == lastDeckg)
                                {
                                    strstate = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    strstate = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                                Log.Debug(string.Format("deckg:{0}", deckg));
                            }
                        }
                        break;
                    case "力度一体机":
                        {
                            string[] arrtxt = txt.Split(',');
                            if (arrtxt.Length < 3)
                            {
                                return;
                            }
                            string stateFlag=selScaleShow.StateFlag;
                            // Stability comes only from the configured StateFlag text appearing in
                            // the first field; there is no comparison with lastDeckg and no zero
                            // check.
                            if (arrtxt[0].IndexOf(stateFlag) >= 0)
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }
                            string strdec = arrtxt[2].Trim().TrimStart();
                            deckg = UtilityHandler.ToDecimal((strdec.Replace("KG", "")));
                        }
                        break;
                    case "PBX-OS2X":
                        deckg = 0;
                        // Splitting on NUL keeps only the text before the first NUL character in
                        // oldarrtxt[0].
                        string[] oldarrtxt = txt.Trim().Split(new char[] { '\0' });
                        if (oldarrtxt.Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        Log.Debug("arrtxt：" + oldarrtxt[0]);
                        // Looks for the stability flag: the first 'S', or the first 'U' if the
                        // text has no 'S'.
                        int index = oldarrtxt[0].IndexOf('S') == -1 ? oldarrtxt[0].IndexOf('U') : oldarrtxt[0].IndexOf('S');
                        // The frame must be at least 15 characters long and reach 9 past the flag;
                        // otherwise the method waits 100 ms and returns without an event.
                        if (oldarrtxt[0].Length >= 15 && index != -1 && oldarrtxt[0].Length >= index + 9)
                        {
                            if (oldarrtxt[0].Substring(index, 1) == "S")
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }
                            if (oldarrtxt[0].Length > index + 9)
                            {
                                // Reads six characters starting two past the flag; with the flag
                                // at index 3 that is indexes 5 to 10. A minus sign anywhere in the
                                // raw text makes the value negative.
                                string strPrice = oldarrtxt[0].Substring(index + 2, 6);
                                if (txt.Contains("-")) strPrice = "-" + strPrice;
                                deckg = UtilityHandler.ToDecimal(strPrice);
                            }
                        }
                        else
                        {
                            Thread.Sleep(100);
                            listening = false;
                            return;
                        }
                        break;
                    case "大华ACS-A30AB":
                    case "锐箭ACS-A30":
                    case "锐箭JKS-1010":
                        {
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            // Spaces and "\n\r" become field breaks, and only the first field is
                            // used; a first field of "000" or an empty one is skipped.
                            string[] arry = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(new char[] { ',' });
                            if (arry.Length < 1 || (arry[0].Length < 4 && arry[0].Equals("000")) || arry[0].Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            // At most the first four characters are read, in thousandths: "1250"
                            // gives 1.250, and "12345" is cut to "1234", which gives 1.234.
                            string weight = arry[0].Length > 4 ? arry[0].Substring(0, 4) : arry[0];
                            deckg = weight.ToIntEx() * 0.001M;
                            if (deckg == 0)
                            {
                                Thread.Sleep(100);
                                strstate = "不稳定";
                                bstate = false;
                            }
                            else
                            {
                                if (deckg == lastDeckg)
                                {
                                    strstate = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    strstate = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                                Log.Debug(string.Format("deckg:{0}", deckg));
                            }
                        }
                        break;
                    case "大华ACS-A":
                        {
                            Log.Debug(selScaleShow.scalgeName + "接收数据：" + txt);
                            string[] arr = txt.Trim().Replace("\n\r", ",").Split(new char[] { ',' });
                            if (arr.Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            string weight = arr[0];
                            // The whole first field is read in thousandths; on zero, deckg is left
                            // unchanged, so the event shows the last weight with the unstable
                            // state.
                            decimal deckg1 = weight.ToIntEx() * 0.001M;
                            if (deckg1 == 0)
                            {
                                Thread.Sleep(100);
                                strstate = "不稳定";
                                bstate = false;
                            }
                            else
                            {
                                deckg = deckg1;
                                if (deckg == lastDeckg)
                                {
                                    strstate = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    strstate = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                                Log.Debug(string.Format("deckg:{0}", deckg));
                            }
                        }
                        break;
                    #region 优化后的dll
                    case "PS1X":
                        {
                            Log.Debug("PS1X实体称接收数据:" + txt);
                            deckg = 0;
                            string[] arrtxt = txt.Trim().Split(new char[] { '\0' });
                            if (arrtxt.Length < 1)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            // Frames shorter than 10 characters wait 100 ms and are dropped.
                            if (arrtxt[0].Length < 10)
                            {
                                Thread.Sleep(100);
                                return;
                            }
                            if (arrtxt[0].Contains("S") && (arrtxt[0].Contains("KG") || arrtxt[0].Contains("kg")))
                            {
                                strstate = "稳定";
                                bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;
                            }

                            // Takes seven characters after the first 'S' and turns commas into
                            // dots: "S0001,25KG" gives "0001.25", which is 1.25. With no 'S',
                            // IndexOf gives -1, so the seven characters start at index 0.
                            if (arrtxt[0].Length > (arrtxt[0].IndexOf('S') + 9))
                            {
                                string strPrice = arrtxt[0].Substring(arrtxt[0].IndexOf('S') + 1, 7).Replace(',', '.');
                                deckg = UtilityHandler.ToDecimal(strPrice);
                            }
                        }
                        break;
                    #endregion
                    case "建宇一体机":
                        {
                            Log.Debug("实体称接收数据:" + txt);
                            // Double spaces act as field breaks and at least three fields are
                            // needed. After any 'N' is removed, "ST" in the first field marks
                            // stable; the second field with trailing 'T's removed is the weight.
                            string[] arr = txt.Trim().Replace("  ", ",").Replace("\n\r", ",").Split(new char[] { ',' });
                            if (arr.Length < 3)
                            {
                                return;
                            }
                            arr[0] = arr[0].Replace("N", "");
                            if (arr[0].IndexOf("ST") >= 0)
                            {
                                strstate = "稳定";
                                bstate = true;
                                // Only this model sets ScaleFlag back to true from a serial frame.
                                ScaleFlag = true;
                            }
                            else
                            {
                                strstate = "不稳定";
                                bstate = false;

                            }
                            string strdec = arr[1].Trim().TrimEnd(new char[] { 'T' });
                            deckg = UtilityHandler.ToDecimal(strdec);
                        }
                        break;
                    default: break;
                }
                if (selScaleShow.IsDouWeight)
                {
                    // Double-weight mode applies to every serial model after parsing: 0.6 becomes
                    // 1.2.
                    deckg = 2 * deckg;
                }
                scale.LblKg = BizCommon.FormatWeight(deckg);
                scale.LblState = strstate;
                // Called on the serial port's worker thread with the same shared scale object each
                // time.
                GetWeightEventHandle?.Invoke(scale);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                // A parse exception records its message on scale and raises no event for that
                // frame.
                scale.ErrorMsg = "获取数据异常" + exception.Message;
                listening = false;
            }
            finally
            {
                listening = false;
            }
        }
        private void SetUpdateDataDll()
        {
            bool descfinish = false;//判断描述
            //获取不稳定描述
            string errordetail = string.Empty;
            try
            {
                // Waits one second before the first poll.
                Thread.Sleep(1000);
                // Runs until FinishWorkEvent clears isContinue; the flag is checked once per cycle
                // of about 500 ms.
                while (isContinue)
                {
                    errordetail = string.Empty;
                    // listening is true only during the device call, which is the span
                    // FinishWorkEvent waits for.
                    listening = true;
                    #region 优化后的dll
                    switch (EbName)
                    {
                        case "FreshWay-T":
                            {
                                // Each wrapper returns whether the read worked and fills
                                // stability, weight and detail text by reference.
                                descfinish = EBFreshWay.GetStandard(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        case "ACS-S313":
                            {
                                descfinish = EBYingTai.GetStandard(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        case "ACS-S系列":
                            {
                                descfinish = EBYingTaiNew.GetStandard(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        case "PS1XD":
                            {
                                descfinish = EBDingJianNew.GetStandard(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        case "PS1X6":
                        case "PS1X-New":
                            descfinish = EBDingJianNew.GetStandardNew(ref bstate, ref deckg, ref errordetail);
                            break;
                        case "PBX-OS2系列":
                            descfinish = EBPBXOS2New.GetWeight(ref bstate, ref deckg, ref errordetail);
                            break;
                        case "LONGFLY ACS-C6":
                            descfinish = EBLongFly.GetWeight(ref bstate, ref deckg, ref errordetail);
                            break;
                        case "中崎MSART-A182":
                            descfinish = EBZhongQi.GetWeight(ref bstate, ref deckg, ref errordetail);
                            break;
                        case "容大AURORA-S1":
                        case "容大AURORA-Y1":
                        case "容大AURORA-Y2":
                            descfinish = (EBRongDa.pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable,
                                                    ref AtZero, ref AtTare) == 1);
                            if (descfinish)
                            {
                                // NetWeight is in thousandths of a kilogram: 1234 gives 1.234,
                                // and a negative value keeps its sign.
                                deckg = NetWeight / 1000M;
                                // A reading counts as stable only if the device reports stability
                                // and the weight is positive.
                                bstate = (IsStable > 0 && deckg > 0);
                            }
                            break;
                        case "寺岗RM-5800":
                            {
                                descfinish = EBShiGang.GetStandard(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        case "寺冈5800II":
                            {
                                descfinish = EBSiGangII.GetStandard(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        case "睿途士-OS2X":
                            {
                                descfinish = SensorDllCallOS2X.GetWeight(ref bstate, ref deckg, ref errordetail);
                                break;
                            }
                        default: break;
                    }
                    #endregion
                    listening = false;
                    if (descfinish)
                    {
                        // Only a stable positive reading is accepted; anything else clears
                        // ScaleFlag and shows the device's detail text.
                        if (bstate && deckg > 0)
                        {
                            // oldkg is subtracted only when the result stays positive. For
                            // example, 2.5 with oldkg 1.0 gives 1.5, but 0.8 with oldkg 1.0 stays
                            // 0.8. Doubling is applied after this.
                            if ((deckg - oldkg.ToDecimal() > 0))
                            {
                                deckg = deckg - oldkg.ToDecimal();
                            }
                            if (selScaleShow.IsDouWeight)
                            {
                                deckg = 2 * deckg;
                            }
                            bstate = true;
                            strstate = "稳定";
                            ErrorMsg = "";
                            ScaleFlag = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                            ErrorMsg = errordetail;
                            ScaleFlag = false;
                        }
                    }
                    else
                    {
                        // A failed call keeps the previous deckg but puts a failure message, with
                        // the detail text added, into the state.
                        bstate = false;
                        strstate = "无法获取电子秤重量！" + errordetail;
                        ErrorMsg = errordetail;
                        ScaleFlag = false;
                    }
                    scale.LblKg = BizCommon.FormatWeight(deckg);
                    scale.LblState = strstate;
                    // Raised on every cycle, including failed reads, so subscribers get about two
                    // updates a second.
                    GetWeightEventHandle?.Invoke(scale);
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop and the thread, and polling does not start again for
                // this instance.
                Log.Error(ex);
                scale.ErrorMsg = "获取数据异常" + errordetail;
            }
            finally
            {
                listening = false;
            }
        }

        public void FinishWorkEvent()
        {
            try
            {
                // Ends the polling loop after its current cycle.
                isContinue = false;
                //serialport关闭
                if (serialPort != null)
                {
                    Log.Debug("触发关闭窗口事件");
                    // isClose makes SetUpdateData drop new frames, and the DoEvents loop keeps the
                    // window responsive while an in-progress parse finishes.
                    isClose = true;
                    while (listening) Application.DoEvents();
                    if (serialPort.IsOpen) serialPort.Close();
                    // Clearing the static field lets the next instance build and open a fresh port
                    // with its own handler.
                    serialPort = null;
                    isClose = false;
                    Log.Debug("关闭com");
                }
                // The else branch runs whenever sport is null, which covers the plain serial
                // models as well as the library models.
                if (sport != null)
                {
                    Log.Debug("触发关闭窗口事件");
                    isClose = true;
                    while (listening) Application.DoEvents();
                    if (sport.IsOpen) sport.Close();
                    sport = null;
                    isClose = false;
                    Log.Debug("关闭com");
                }
                else
                {
                    isClose = true;
                    while (listening) Application.DoEvents();
                    while (threadScale != null && threadScale.IsAlive) Application.DoEvents();
                    if (EbName == "容大AURORA-S1" || EbName == "容大AURORA-Y1" || EbName == "容大AURORA-Y2")
                    {
                        EBRongDa.pcbox_CloseComm();
                    }
                    if (EbName == "中崎MSART-A182")
                    {
                        bool b = EBZhongQi.Disconnect();
                        if (!b) Log.Debug("关闭窗口事件Disconnect失败！");
                    }
                    isClose = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region 容大

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="NetWeight">净重</param>
        /// <param name="TareWeight">皮重</param>
        /// <param name="IsStable">是否平稳</param>
        /// <param name="AtZero">零点</param>
        /// <param name="AtTare">Tare毛重</param>
        private void GetWeightFun(int netWeight, int tareWeight, int isStable, int atZero, int atTare, int isOver)
        {
            // Copies the pushed values into the same fields that pcbox_GetWeight fills by
            // reference, so the polling loop reads whichever source wrote last.
            NetWeight = netWeight;
            TareWeight = tareWeight;
            IsStable = isStable;
            AtZero = atZero;
            AtTare = atTare;
        }

        #endregion
        #region “睿途士-OS2X”称重

        //显示称重第三方实时获取信息
        public void DisplaySensorInfo(double netWeight, double tare, double grossWeight, int mode,
            int decimalDigit, int unitChar, int oldAd, int filterAd, int zeroAd, int weightAd, int flag)
        {

        }

        //显示接收软件发送的命令
        public void DisplayIS1Info(string status, string sign, string weight, string fUnit, int flag)
        {
            string str = status;
            string str1 = weight;
            string strSign = sign;
            strSign += weight;
            strSign += fUnit;
        }

        #endregion
    }
}
