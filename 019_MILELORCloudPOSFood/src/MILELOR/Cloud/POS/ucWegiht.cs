/*
 * Reads a weighing scale chosen by the configured scale name and shows its weight, a stability
 * colour and a price-times-weight amount in a WinForms user control. The Load handler resets the
 * shared reading fields and then takes one of two paths. Text-protocol models open a SerialPort or
 * SyncSerialPort whose DataReceived handler passes each frame to SetUpdateData for parsing.
 * Vendor-library models are opened in IntDllEB and then polled by SetUpdateDataDll on a background
 * thread. Both paths write the same fields (deckg, bstate, strstate, lastDeckg), post label
 * updates to the UI thread, and raise ChangeWeight and State while SysPara.IsAIInit is 1 and the
 * app is not exiting. FinishCom stops polling, waits while listening is true, then closes
 * whichever port or library session is open.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using MILELOR.Cloud.POS.Device;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 电子秤
    /// </summary>
    public class ucWegiht : UserControl
    {
        /// <summary>
        /// Static, so every instance of the control shares it. FinishCom holds it for the whole
        /// close sequence, so two closes from different instances run one after the other rather
        /// than interleaving.
        /// </summary>
        private static object GetLockObjet = new object();
        /// <summary>
        /// Only builds the designer layout. No port or library is opened until the Load event runs
        /// ucWegiht_Load.
        /// </summary>
        public ucWegiht()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Current item shown next to the weight. Its item_flag and unit_type decide whether
        /// lblWeight shows the scale reading or the item's own item_qty. Flags "00", "02" and "03",
        /// or "01" together with unit_type "B", replace the reading with item_qty.
        /// </summary>
        public bi_item obj = new bi_item();
        /// <summary>
        /// Static, so only the first instance loaded in the process clears the labels and replaces
        /// obj in the Load handler. Later loads and ReLoad calls skip that block.
        /// </summary>
        static bool isFirstLoad = true;

        decimal dprice = 0.00M;

        /// <summary>
        /// 串口初始化
        /// </summary>
        private void IntComEB()
        {
            // Opens the link for models that send text frames; the Load handler calls it for those
            // names. An empty BaudRate or SerialPort setting is filled with a default and written
            // back into SysPara, so later readers of the shared settings see that default. Any
            // exception is logged and swallowed, which leaves the port unopened, so no frame ever
            // arrives.
            try
            {
                // The model checked here uses the SyncSerialPort wrapper with defaults 19200 and
                // COM2. Every other model uses the framework SerialPort with defaults 9600 and
                // COM1.
                if (EbName == "建宇一体机")
                {
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.BaudRate))
                    {
                        SysPara.Instance.SelScaleShow.BaudRate = "19200";
                    }

                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.SerialPort))
                    {
                        SysPara.Instance.SelScaleShow.SerialPort = "COM2";
                    }
                    // Opens with 8 data bits, no parity and one stop bit. Utils.ToIntEx turns the
                    // baud text into the number passed here.
                    sport = new Device.SyncSerialPort(SysPara.Instance.SelScaleShow.SerialPort, Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate), Parity.None, 8, StopBits.One);
                    Log.WriteDebug(string.Format("波特率为：{0} com口为：{1}", Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate), SysPara.Instance.SelScaleShow.SerialPort));

                    // The handler is attached before Open, so the first frame received after
                    // opening already reaches Sp_DataReceived.
                    sport.DataReceived += new EventHandler<SerialDataReceivedEventArgs>(Sp_DataReceived);

                    //判断是否已经打开
                    if (sport.IsOpen == true)
                        sport.Close(false);

                    //打开
                    sport.Open(false);
                }
                else
                {//初始化串口
                    // A new SerialPort is created on every call. FinishCom only closes the
                    // instance that serialPort holds when FinishCom runs.
                    serialPort = new SerialPort();

                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.BaudRate))
                    {
                        SysPara.Instance.SelScaleShow.BaudRate = "9600";
                    }
                    // The port settings are applied before Open below. SerialPort only lets some
                    // of them change while closed.
                    serialPort.BaudRate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);

                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.SerialPort))
                    {
                        SysPara.Instance.SelScaleShow.SerialPort = "COM1";
                    }
                    serialPort.PortName = SysPara.Instance.SelScaleShow.SerialPort;
                    Log.WriteDebug(string.Format("波特率为：{0} com口为：{1}", Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate), SysPara.Instance.SelScaleShow.SerialPort));



                    // DataBits is not set here, so the SerialPort default of 8 applies, giving the
                    // same 8N1 framing as the other branch.
                    serialPort.Parity = Parity.None;
                    serialPort.StopBits = StopBits.One;
                    serialPort.DataReceived += new SerialDataReceivedEventHandler(Sp_DataReceived);
                    // A threshold of 1 raises DataReceived as soon as a single byte is buffered. A
                    // frame can therefore arrive split across several events, which is why two
                    // models accumulate text in strTemp before parsing.
                    serialPort.ReceivedBytesThreshold = 1;

                    if (serialPort.IsOpen)
                        serialPort.Close();
                    //打开串口
                    serialPort.Open();
                }
            }
            catch (Exception ex)
            {
                // Open or setup failures end here. strstate is not changed, so the state text
                // gives no hint that the port failed.
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 动态库初始化
        /// </summary>
        private void IntDllEB()
        {
            // Opens the vendor-library session for the configured model and then starts the
            // polling thread. Most branches close any previous session before opening a new one.
            // When a checked open fails, strstate gets a "check whether the port is in use"
            // message and the method returns before the thread starts, so nothing is polled.
            // Branches that do not check their open result start polling regardless.
            try
            {
                // The first two branches use fixed port numbers 4 and 2 and ignore the configured
                // SerialPort. An iret of 0 means the open failed.
                if (EbName == "容大AURORA-Y1")
                {
                    EBRongDa.pcbox_CloseComm();
                    int iret = EBRongDa.pcbox_InitAndOpenComm(4);
                    if (iret == 0)
                    {
                        strstate = "请检查串口com4是否被占用";
                        return;
                    }
                }
                else if (EbName == "容大AURORA-S1_O")
                {
                    EBRongDa.pcbox_CloseComm();
                    int iret = EBRongDa.pcbox_InitAndOpenComm(2);
                    if (iret == 0)
                    {
                        strstate = "请检查串口com2是否被占用";
                        return;
                    }
                }
                else if (EbName == "容大AURORA-Y2" || EbName == "容大AURORA-S1")
                {
                    if (EbName == "容大AURORA-S1")
                    {
                        // The delegate is kept in the weicallback field, not a local, so the
                        // garbage collector cannot reclaim it while native code still holds the
                        // function pointer built from it. GetWeightFun then receives readings
                        // pushed by the library.
                        weicallback = new GetWeightCallback(GetWeightFun);
                        //从回调委托构建　函数指针
                        IntPtr functionPointer = Marshal.GetFunctionPointerForDelegate(weicallback);
                        EBRongDa.pcbox_GetWeightCallback(functionPointer);
                    }
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.BaudRate))
                    {
                        SysPara.Instance.SelScaleShow.BaudRate = "9600";
                    }
                    int baudRate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.SelScaleShow.SerialPort))
                    {
                        SysPara.Instance.SelScaleShow.SerialPort = "COM1";
                    }
                    // The port number comes from stripping "COM" from the setting, so "COM3"
                    // becomes 3. The empty-setting default "COM1" gives 1.
                    int com = Utils.ToIntEx(SysPara.Instance.SelScaleShow.SerialPort.Replace("COM", ""));
                    EBRongDa.pcbox_CloseComm();
                    // The session is reopened with the configured port number and baud rate. A
                    // return value of 0 is treated as failure.
                    int iret = EBRongDa.pcbox_OpenComm(com, baudRate);
                    if (iret == 0)
                    {
                        strstate = "请检查串口com" + com.ToString() + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "ACS-S系列")
                {
                    // Fixed port 6 at 9600 baud. The open result is not checked before polling
                    // starts.
                    EBYingTaiNew.CloseADCom_stdcall();
                    bool ret = EBYingTaiNew.OpenADCom_stdcall(6, 9600);
                }
                else if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
                {
                    // Port name and baud are passed as configured. No defaults are filled in on
                    // this path, so an empty setting reaches the library unchanged.
                    string portname = SysPara.Instance.SelScaleShow.SerialPort;
                    int baurate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);
                    EBDingJianNew.closeport(); //关串口
                    bool ret = EBDingJianNew.openport(portname, baurate);//打开串口

                }
                else if (EbName == "PBX-OS2系列")
                {
                    string portname = SysPara.Instance.SelScaleShow.SerialPort;
                    int baurate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);
                    EBPBXOS2New.__Close(); //关串口
                    bool ret = EBPBXOS2New.__Open(portname, baurate);//打开串口

                }
                else if (EbName == "顶尖PBX(OS2)")
                {
                    string portname = SysPara.Instance.SelScaleShow.SerialPort;
                    int baurate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);
                    EBPBXOS2.__Close(); //关串口
                    // On success the library is switched to protocol 1 before polling starts. On
                    // failure the message is logged, stored in strstate, and polling is skipped.
                    if (EBPBXOS2.__Open(portname, baurate))//打开串口
                    {
                        EBPBXOS2.__ChangeProtocol(1);
                    }
                    else
                    {
                        Log.WriteDebug("请检查串口com" + portname + "是否被占用");
                        strstate = "请检查串口com" + portname + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "寺岗RM-5800" || EbName == "寺冈5800II")
                {
                    //解压 digi.zip
                    if (!System.IO.File.Exists(@"C:\Windows\digi\config.ini"))
                    {
                        string assemstr = System.Windows.Forms.Application.StartupPath;
                        Zip.UnZip(System.IO.Path.Combine(assemstr, "digi.zip"), @"C:\Windows\digi", assemstr, "zip", "");
                    }


                }
                else if (EbName == "映拓-ENTOAM")
                {
                    // The 1024-character buffer receives text from the library, which is logged
                    // when the open fails. A return value of 1 means success, and the second
                    // argument is passed as the fixed string shown.
                    StringBuilder tempfile = new StringBuilder(1024);
                    string pcsName = SysPara.Instance.SelScaleShow.SerialPort;
                    int _bauterate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);
                    int set = EBYingTuo.pcs_open(tempfile, "002", Utils.ToStringEx(pcsName), _bauterate);
                    if (set != 1)
                    {
                        Log.WriteDebug("请检查串口com" + pcsName + "是否被占用" + Utils.ToStringEx(tempfile));
                        strstate = "请检查串口com" + pcsName + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "碧彩XE800_PC")
                {
                    // Uses the same "COM"-stripping parse as above, so "COM2" gives 2. sendPort
                    // reports success with 1.
                    int com = Utils.ToIntEx(SysPara.Instance.SelScaleShow.SerialPort.Replace("COM", ""));
                    int baudRate = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);

                    int iret = EBBiCaiXE800_PC.sendPort(Utils.ToIntEx(com), baudRate);
                    if (iret != 1)
                    {
                        Log.WriteDebug("请检查串口com" + com.ToString() + "是否被占用");
                        strstate = "请检查串口com" + com.ToString() + "是否被占用";
                        return;
                    }
                }
                else if (EbName == "佰伦斯PC秤")
                {
                    // Two separate 512-character buffers hold the messages from the close call and
                    // the init call, and both are logged. For this library, init returns 0 on
                    // success, which is the reverse of the 1-means-success branches around it.
                    StringBuilder errMsg = new StringBuilder(512);
                    StringBuilder errMsg1 = new StringBuilder(512);
                    int ret = EBBLS_PC.close_term_init(errMsg1);
                    Log.WriteDebug(string.Format("佰伦斯PC秤关闭初始化返回值:{0},errMsg:{1}", ret, Utils.ToStringEx(errMsg1)));
                    int iret = EBBLS_PC.term_init(errMsg);
                    Log.WriteDebug(string.Format("佰伦斯PC秤初始化返回值:{0},errMsg:{1}", iret, Utils.ToStringEx(errMsg)));
                    if (iret != 0)
                    {
                        strstate = "请检查串口是否被占用";
                        return;
                    }
                }
                else if (EbName == "壹佳一C-P8W")
                {
                    // Opens with one string of the form port:value, built from the upper-cased
                    // port name and the BaudRate setting. For example, "com3" with 9600 gives
                    // "COM3:9600". A return value of 1 means success.
                    int com = Utils.ToIntEx(SysPara.Instance.SelScaleShow.BaudRate);
                    string portName = SysPara.Instance.SelScaleShow.SerialPort.ToUpper();
                    var iret = EBYJYCP8W.OPO_Open(portName + ":" + com.ToString());
                    if (iret != 1)
                    {
                        strstate = "请检查串口com" + portName + "是否被占用";
                        return;
                    }
                }
                // Runs the polling loop on its own thread. Marking it background means it does not
                // keep the process alive. The loop itself ends only when isContinue becomes false
                // or an exception escapes it.
                threadScale = new System.Threading.Thread(SetUpdateDataDll);
                threadScale.Start();
                threadScale.IsBackground = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegiht), ex);
            }
        }

        /// <summary>
        /// 获取串口信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the thread that raises the port's DataReceived event, not the UI thread. It
            // reads whatever text is available and logs it, then dispatches on the trimmed
            // configured scale name. Models in the first case list hand each chunk straight to
            // SetUpdateData. The two models in the second list first assemble a line in strTemp.
            // Names in neither list are logged and not parsed.
            try
            {
                var text = string.Empty;
                if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("建宇一体机"))
                {
                    // The SyncSerialPort path reads bytes with ReadSync using the arguments shown
                    // and decodes them as ASCII. The port is checked for null and open first
                    // because FinishCom may have just released it.
                    if (sport != null && sport.IsOpen)
                    {
                        //适配建宇一体机
                        var ts = sport.ReadSync(false, 1000, false);
                        text = System.Text.Encoding.ASCII.GetString(ts);
                    }
                }
                else
                {
                    // ReadExisting returns only what is buffered at this moment, which may be part
                    // of a frame.
                    if (serialPort != null && serialPort.IsOpen)
                        text = serialPort.ReadExisting();
                }

                Log.WriteDebug("操作时间：" + DateTimeEx.GetNowLongDate + "\r\n获取数据:" + text + ",线程ID：" + Thread.CurrentThread.ManagedThreadId);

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

                        SetUpdateData(text);
                        break;
                    // Chunks are appended until a carriage return appears after position 0. For
                    // example, "ST,GS,+00" followed by "1.234KG\r" gives one full line that is
                    // parsed and then cleared. A leftover "\n" that starts the next chunk is
                    // stripped by the TrimStart below.
                    case "麟罗ACS-PC":
                    case "力度一体机":
                        strTemp += text;
                        if (strTemp.StartsWith("\r\n"))
                        {
                            strTemp = strTemp.TrimStart('\r', '\n');
                        }
                        // Because leading CR/LF were just removed, an index greater than 0 means
                        // there is real content before the terminator. Everything up to the end of
                        // the buffer, including the terminator, is passed on.
                        if (strTemp.ToLower().IndexOf("\r") > 0)
                        {
                            SetUpdateData(strTemp);
                            strTemp = "";
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegiht), ex);
            }
        }

        /// <summary>
        /// Minimum weight in kg, set by the Load handler from the MinAIWeight setting. For example,
        /// "4g" becomes 0.004.
        /// </summary>
        decimal mind = 0;
        /// <summary>
        /// Holds a partial line between DataReceived events for the models that assemble lines. The
        /// Load handler does not reset it.
        /// </summary>
        private string strTemp = string.Empty;

        /// <summary>
        /// 称重设置
        /// </summary>
        /// <param name="txt"></param>
        private void SetUpdateData(string txt)
        {
            // Parses one text frame according to the configured model, sets deckg, bstate and
            // strstate, refreshes the labels and raises the weight events. listening stays true
            // for the whole call so that FinishCom waits, and the finally block always clears it,
            // including on early returns. Null, empty, whitespace-only or "0" frames are ignored.
            // While isClose is set, frames are dropped at once.
            try
            {
                if (isClose) return;

                listening = true;
                if ((!string.IsNullOrEmpty(txt) && txt != "0") && txt.Trim() != "")
                {
                    // Strips '=' and divides by 100, so "=00123" becomes 1.23. A zero reading
                    // returns before the display code, which leaves the previous reading on
                    // screen. Stability means the same value arrived twice in a row.
                    if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("TCS-150Ab"))
                    {
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        deckg = Utils.ToDecimal(txt.Replace("=", ""));
                        if (deckg == 0) return;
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
                        Log.WriteDebug("deckg" + deckg.ToString());
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim() == "麟罗ACS-PC")
                    {
                        // Expects at least three comma-separated fields, for example
                        // "ST,GS,+001.234KG". The weight is taken from the third field after
                        // removing "+" and "KG", giving 1.234. Both branches below overwrite the
                        // state set from the first field, so the final stability comes from the
                        // zero check and the repeat comparison.
                        var arrtxtMl = txt.Split(',');
                        if (arrtxtMl.Length < 3)
                        {
                            return;
                        }
                        if (arrtxtMl[0] == "ST")
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        var dad = arrtxtMl[2].Replace("+", "");
                        deckg = Utils.ToDecimal(dad.Replace("KG", ""));

                        if (deckg == 0)
                        {
                            // A zero reading pauses 100 ms, marks the state unstable and leaves
                            // lastDeckg unchanged. The next non-zero reading is therefore compared
                            // with the last non-zero one.
                            Thread.Sleep(100);
                            listening = false;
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
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim() == "力度一体机")
                    {
                        var arrtxtMl = txt.Split(',');
                        if (arrtxtMl.Length < 3)
                        {
                            return;
                        }
                        // The stable marker is read from the StateFlag setting, not fixed in code.
                        // The first field only has to contain it.
                        var flag = SysPara.Instance.SelScaleShow.StateFlag;
                        if (arrtxtMl[0].IndexOf(flag) >= 0)
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        // TrimStart with an empty character array removes leading whitespace, the
                        // same as Trim does at the start. This model gets no repeat comparison, so
                        // its state comes only from the flag.
                        var dad = arrtxtMl[2].Trim().TrimStart(new char[] { });
                        deckg = Utils.ToDecimal(dad.Replace("KG", ""));
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("PBX-OS2X"))
                    {
                        // Uses the part of the frame before the first NUL. The weight marker is
                        // 'S', or 'U' if there is no 'S'. The frame must be at least 15 characters
                        // long and reach 9 characters past the marker. Otherwise it is dropped
                        // after a 100 ms pause.
                        var arrtxt = txt.Trim().Split('\0');
                        if (arrtxt.Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        Log.WriteDebug("arrtxt：" + arrtxt[0]);
                        int index = arrtxt[0].IndexOf("S") == -1 ? arrtxt[0].IndexOf("U") : arrtxt[0].IndexOf("S");
                        if (arrtxt[0].Length < 15 || index == -1 || arrtxt[0].Length < index + 9)
                        {
                            Thread.Sleep(100);
                            listening = false;
                            return;
                        }
                        // The marker letter decides stability: 'S' is stable and 'U' is unstable.
                        if (arrtxt[0].Substring(index, 1) == "S")
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        if (arrtxt[0].Length >= index + 9)
                        {
                            // The weight is the seven characters after the marker. For example,
                            // with the marker at index 3, characters 4 to 10 such as "  1.234"
                            // become 1.234 once spaces are removed. A '-' anywhere in the whole
                            // frame makes the value negative.
                            var dad = arrtxt[0].Substring(index + 1, 7);
                            if (txt.Contains("-")) dad = "-" + dad;
                            deckg = Utils.ToDecimal(dad.Replace(" ", ""));
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("大华ACS-A30AB") ||
                     SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("锐箭ACS-A30") ||
                     SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("锐箭JKS-1010"))
                    {
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // Spaces and "\n\r" pairs both become commas, so only the first field,
                        // which holds the digits, is used.
                        var arrtxt = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                        if (arrtxt == null) return;

                        // A first field that is empty, or exactly "000", is dropped after a 100 ms
                        // pause.
                        if (arrtxt.Length < 1 || (arrtxt[0].Length < 4 && arrtxt[0].Equals("000")) || arrtxt[0].Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }


                        string res = arrtxt[0];
                        // A value shorter than five digits is left-padded to five, and the last five digits are
                        // kept. For example, "1234" becomes "01234", which is 1.234 kg, and
                        // "012345" becomes "12345", which is 12.345 kg.
                        if (res.Length < 5)
                        {
                            res = res.PadLeft(5, '0');
                        }
                        res = res.Substring(res.Length - 5, 5);
                        // Each unit of the five-digit value counts as 0.001 kg.
                        deckg = Utils.ToIntEx(res) * 0.001M;
                        // A zero reading pauses 100 ms and shows as unstable, but lastDeckg is not
                        // updated, so the repeat check resumes against the last non-zero value.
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
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("大华ACS-15Ab"))
                    {
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        var arrtxt = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                        if (arrtxt == null) return;

                        // This model also rejects a first field shorter than four characters. A
                        // four-character value gets one leading zero, so "0500" becomes "00500",
                        // which is 0.5 kg. Longer values keep their last five digits.
                        if (arrtxt.Length < 1 || (arrtxt[0].Length < 4 && arrtxt[0].Equals("000")) || (arrtxt[0].Length < 1 || arrtxt[0].Length < 4))
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        string res = arrtxt[0];
                        if (res.Length == 4)
                        {
                            res = "0" + res;
                        }
                        res = res.Substring(res.Length - 5, 5);
                        deckg = Utils.ToIntEx(res) * 0.001M;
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
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("大华ACS-A"))
                    {
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // Only "\n\r" is turned into a separator here, and no padding or
                        // truncation is done. The whole first field is read as an integer count of
                        // 0.001 kg, so "1500" becomes 1.5.
                        var arrtxt = txt.Trim().Replace("\n\r", ",").Split(',');
                        if (arrtxt == null) return;

                        if (arrtxt.Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        var res = arrtxt[0];
                        var _deckg = Utils.ToIntEx(res) * 0.001M;
                        // A zero reading marks the state unstable and restores deckg to the last
                        // non-zero reading, so the last non-zero weight stays on screen.
                        if (_deckg == 0)
                        {
                            Thread.Sleep(100);
                            deckg = lastDeckg;
                            strstate = "不稳定";
                            bstate = false;
                        }
                        else
                        {
                            deckg = _deckg;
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
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("七华ACS-15"))
                    {

                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        var arrtxt = txt.Trim().Replace("\n\r", ",").Split(',');
                        if (arrtxt == null) return;
                        if (arrtxt.Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        var res = arrtxt[0];

                        // Same handling as the branch above, but each unit is 0.01 kg, so "150"
                        // becomes 1.50. A zero result keeps the last non-zero weight in the same
                        // way.
                        var _deckg = Utils.ToIntEx(res) * 0.01M;

                        if (_deckg == 0)
                        {
                            Thread.Sleep(100);
                            deckg = lastDeckg;
                            strstate = "不稳定";
                            bstate = false;
                        }
                        else
                        {
                            deckg = _deckg;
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
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("PS1X"))
                    {
                        // deckg is cleared first, so a frame rejected below leaves the shared
                        // weight at 0 even though the labels are not refreshed. Frames shorter
                        // than 10 characters are dropped.
                        deckg = 0.000M;
                        Log.WriteDebug("PS1X实体称接收数据:" + txt);
                        var arrtxt = txt.Trim().Split('\0');
                        if (arrtxt.Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        if (arrtxt[0].Length < 10)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        // Stable requires an 'S' and a "KG" or "kg" unit somewhere in the frame.
                        if (arrtxt[0].IndexOf("S") != -1 && (arrtxt[0].IndexOf("KG") != -1 || arrtxt[0].IndexOf("kg") != -1))
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        if (arrtxt[0].Length > arrtxt[0].IndexOf("S") + 9)
                        {
                            // The seven characters after the first 'S' are the weight, with a
                            // comma read as the decimal point. For example, "  1,234" becomes
                            // 1.234. This runs only when the frame extends more than nine
                            // characters past that 'S'.
                            var dad = arrtxt[0].Substring(arrtxt[0].IndexOf("S") + 1, 7).Replace(',', '.');
                            deckg = Utils.ToDecimal(dad);
                        }
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("建宇一体机"))
                    {
                        Log.WriteDebug("实体称接收数据:" + txt);
                        // Double spaces and "\n\r" pairs become field separators, and at least
                        // three fields are required. For example, "ST  1.234T  kg" splits into
                        // "ST", "1.234T" and "kg". Any "N" is removed from the first field before
                        // the "ST" check, and the trailing 'T' is removed from the weight, giving
                        // 1.234.
                        var arrtxt = txt.Trim().Replace("  ", ",").Replace("\n\r", ",").Split(',');

                        if (arrtxt.Length < 3)
                        {
                            return;
                        }
                        arrtxt[0] = arrtxt[0].Replace("N", "");
                        if (arrtxt[0].IndexOf("ST") >= 0)
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        var dad = arrtxt[1].Trim().TrimEnd(new char[] { 'T' });
                        deckg = Utils.ToDecimal(dad);
                    }
                    else if (SysPara.Instance.SelScaleShow.scalgeName.Trim().Equals("TCS-15系列收银一体机"))
                    {
                        Log.WriteDebug(SysPara.Instance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        //数据为倒序，逐字符反转
                        string reversed = string.Empty;
                        // For example, "=43.1" is reversed to "1.34=", and removing '=' gives
                        // 1.34. A zero result returns before the display code.
                        for (int i = 1; i <= txt.Length; i++)
                        {
                            reversed += txt[txt.Length - i].ToString();
                        }
                        deckg = Utils.ToDecimal(reversed.Replace("=", ""));

                        if (deckg == 0) return;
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
                        Log.WriteDebug("deckg" + deckg.ToString());
                    }
                    //倍秤处理
                    if (SysPara.Instance.SelScaleShow.IsDouWeight)
                    {
                        // Doubling applies to every serial model after parsing, and the unit
                        // captions switch to jin. For example, 1.234 kg is shown as 2.468.
                        // lastDeckg keeps the undoubled value.
                        deckg *= 2M;
                    }

                    //显示双重量切换会改单位显示
                    if (isDouble != SysPara.Instance.SelScaleShow.IsDouWeight)
                    {
                        isDouble = SysPara.Instance.SelScaleShow.IsDouWeight;
                        ChangeLabelText(isDouble);
                    }

                    #region panDes.Invok
                    // BeginInvoke queues the update to the UI thread without waiting. The lambda
                    // reads deckg and strstate when it runs, not when it is queued, so a later
                    // frame may already have replaced them.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new ThreadStart(() =>
                        {
                            ShowWeight(BizCommon.FormatWeight(deckg));
                            if (obj != null)
                            {
                                if ((Utils.ToStringEx(obj.item_flag) == "02" ||
                                    (Utils.ToStringEx(obj.item_flag) == "01" && obj.unit_type == "B") ||
                                     Utils.ToStringEx(obj.item_flag) == "00" || Utils.ToStringEx(obj.item_flag) == "03"))
                                    ShowWeight(BizCommon.FormatWeight(obj.item_qty));
                            }
                            ShowState(strstate, deckg);
                            // The amount is the unit price label times the weight label as
                            // displayed. The item_qty override above therefore also drives the
                            // amount: for example, a price of 12.50 and a shown weight of 2.000
                            // give 25.00. The result is formatted with two decimals.
                            var Amt = Utils.ToDecimal(lblPrice.Text) * Utils.ToDecimal(lblWeight.Text);
                            var isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                            if (isMoneyRudPriceAmt == "2")
                            {
                                //商品级舍去小数点2位以后的
                                Amt = BizPrice.GetPosdecimal(Utils.ToDecimal(Amt));
                            }
                            ShowAmt(Amt.ToString("0.00"));
                        }));
                    }
                    else
                    {
                        // Same display steps as above, run directly when the caller is already on
                        // the control's thread.
                        ShowWeight(BizCommon.FormatWeight(deckg));
                        if (obj != null)
                        {
                            if ((Utils.ToStringEx(obj.item_flag) == "02" ||
                                (Utils.ToStringEx(obj.item_flag) == "01" && obj.unit_type == "B") ||
                                 Utils.ToStringEx(obj.item_flag) == "00" || Utils.ToStringEx(obj.item_flag) == "03"))
                                ShowWeight(BizCommon.FormatWeight(obj.item_qty));
                        }
                        ShowState(strstate, deckg);
                        var Amt = Utils.ToDecimal(lblPrice.Text) * Utils.ToDecimal(lblWeight.Text);
                        var isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        if (isMoneyRudPriceAmt == "2")
                        {
                            //商品级舍去小数点2位以后的
                            Amt = BizPrice.GetPosdecimal(Utils.ToDecimal(Amt));
                        }
                        ShowAmt(Amt.ToString("0.00"));
                    }
                    #endregion
                    Log.WriteDebug("SysPara.AppExit:" + SysPara.AppExit);
                    // Both events are raised on the thread that parsed the frame, not the UI
                    // thread, and carry the possibly doubled weight. They fire only when IsAIInit
                    // is 1 and SysPara.AppExit is false.
                    if (ChangeWeight != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)//AI重量回调
                    {
                        Log.WriteDebug("AIdeckg" + deckg.ToString());
                        ChangeWeight(deckg);
                    }
                    if (State != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)//AI秤称状态
                    {
                        State(deckg, bstate);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegiht), ex);
                listening = false;
            }
            finally
            {
                // Clearing listening on every exit path lets FinishCom's wait loop finish even
                // after an early return or an exception.
                listening = false;

            }
        }
        /// <summary>
        /// The indicator is green only when the state text is the stable value and the weight is
        /// above zero. Otherwise it is red. When called from another thread, Invoke blocks until
        /// the UI thread applies the colour.
        /// </summary>
        private void ShowState(string strstate, decimal deckg)
        {
            if (this.lblState.InvokeRequired)
            {
                lblState.Invoke(new ThreadStart(() =>
                {
                    lblState.ForeColor = strstate == "稳定" && deckg > 0 ? Color.Green : Color.Red;
                }));
            }
            else
                lblState.ForeColor = strstate == "稳定" && deckg > 0 ? Color.Green : Color.Red;
        }
        /// <summary>
        /// Sets the weight text on the UI thread, blocking the caller until that is done when
        /// marshalling is needed.
        /// </summary>
        private void ShowWeight(string msg)
        {
            if (this.lblWeight.InvokeRequired)
            {
                lblWeight.Invoke(new ThreadStart(() =>
                {
                    lblWeight.Text = msg;
                }));
            }
            else
                lblWeight.Text = msg;
        }
        /// <summary>
        /// Sets the amount text in the same blocking, UI-thread way as ShowWeight.
        /// </summary>
        private void ShowAmt(string msg)
        {
            if (this.lblAmt.InvokeRequired)
            {
                lblAmt.Invoke(new ThreadStart(() =>
                {
                    lblAmt.Text = msg;
                }));
            }
            else
                lblAmt.Text = msg;
        }

        #region 动态库
        /// <summary>
        /// Polling loop for vendor-library models. It waits 1 s, then repeatedly calls the model's
        /// read function, which fills bstate, deckg and err by reference. It then adjusts the
        /// reading, refreshes the labels, raises the events and sleeps. listening covers only the
        /// library call. ret starts false and is set only by a matching case. An exception ends the
        /// loop for good until the control is reloaded.
        /// </summary>
        private void SetUpdateDataDll()
        {
            bool ret = false;
            string err = string.Empty;
            Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    err = string.Empty;
                    listening = true;
                    switch (EbName)
                    {
                        case "FreshWay-T":
                            ret = EBFreshWay.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "ACS-S313":
                            ret = EBYingTai.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "ACS-S系列":
                            ret = EBYingTaiNew.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "PS1XD":
                            ret = EBDingJianNew.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "PS1X6":
                        case "PS1X-New":
                            ret = EBDingJianNew.GetStandardNew(ref bstate, ref deckg, ref err);
                            break;
                        case "PBX-OS2系列":
                            ret = EBPBXOS2New.GetWeight(ref bstate, ref deckg, ref err);
                            break;
                        case "顶尖PBX(OS2)":
                            ret = EBPBXOS2.GetWeight(ref bstate, ref deckg, ref err);
                            break;
                        case "LONGFLY ACS-C6":
                            ret = EBLongFly.GetWeight(ref bstate, ref deckg, ref err);
                            break;
                        case "中崎MSART-A182":
                            ret = EBZhongQi.GetWeight(ref bstate, ref deckg, ref err);
                            break;
                        case "容大AURORA-S1":
                        case "容大AURORA-Y1":
                        case "容大AURORA-Y2":
                        case "容大AURORA-S1_O":
                            // A return value of 1 means success. The net weight and flags come
                            // back in the int fields. For the model that registered a callback,
                            // GetWeightFun also writes the same fields from the library's side.
                            ret = EBRongDa.pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable, ref AtZero, ref AtTare) == 1;
                            if (ret)
                            {
                                // NetWeight is treated as thousandths of a kg and rebuilt as text
                                // with three decimals. For example, 1234 gives integer part 1 and
                                // remainder 234, which splits into 2, 3 and 4, producing "1.234".
                                // A value of 5 gives "0.005". Stable needs IsStable above 0 and a
                                // positive weight.
                                int _int = NetWeight / 1000;
                                int _n = NetWeight % 1000;
                                int _n1 = _n / 100;
                                int _n2 = _n % 100;
                                _n2 = _n2 / 10;
                                int _n3 = _n % 10;
                                deckg = Utils.ToDecimal(_int.ToString() + "." + _n1.ToString() + _n2.ToString() + _n3.ToString());
                                bstate = IsStable > 0 && deckg > 0;
                            }
                            break;
                        case "寺岗RM-5800":
                            ret = EBShiGang.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "寺冈5800II":
                            ret = EBSiGangII.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "映拓-ENTOAM":

                            ret = EBYingTuo.GetStandard(ref bstate, ref deckg, ref err);
                            break;
                        case "碧彩XE800_PC":
                            ret = EBBiCaiXE800_PC.GetWeight(ref bstate, ref deckg, ref err);
                            break;
                        case "佰伦斯PC秤":
                            ret = EBBLS_PC.GetStandard(ref bstate, ref deckg, ref err);
                            Log.WriteDebug(string.Format("佰伦斯PC秤返回：状态：{0}，重量{1}", bstate, deckg));
                            //去除乱数据
                            if (deckg > 0 && bstate)
                            {
                                if (lastDeckg != deckg)
                                {
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                            }
                            break;
                        case "壹佳一C-P8W":
                            ret = EBYJYCP8W.GetWeight(ref bstate, ref deckg, ref err);
                            Log.WriteDebug(string.Format("壹佳一C-P8W返回：状态：{0}，重量{1}", bstate, deckg));
                            break;
                    }
                    listening = false;
                    if (ret)
                    {
                        //获取到称重
                        if (bstate && deckg > 0)
                        {
                            // oldkg is subtracted only when the result stays positive. For
                            // example, a reading of 1.5 with oldkg "0.2" gives 1.3, while oldkg
                            // "2" leaves 1.5 unchanged.
                            if (deckg - Utils.ToDecimal(oldkg) > 0)
                            {
                                deckg = deckg - Utils.ToDecimal(oldkg);
                            }
                            //适配倍秤
                            if (SysPara.Instance.SelScaleShow.IsDouWeight)
                            {
                                deckg *= 2M;
                            }
                            //ui显示
                            bstate = true;
                            strstate = "稳定";
                        }
                        else
                        {
                            //适配倍秤
                            if (SysPara.Instance.SelScaleShow.IsDouWeight)
                            {
                                deckg *= 2M;
                            }
                            strstate = "不稳定";
                            bstate = false;
                        }
                    }
                    else
                    {
                        // A failed read keeps whatever deckg last held and puts the library's
                        // error text into strstate. That text is not the stable value, so the
                        // indicator turns red.
                        bstate = false;
                        strstate = "无法获取电子秤重量！" + err;
                    }

                    //显示双重量切换会改单位显示
                    if (isDouble != SysPara.Instance.SelScaleShow.IsDouWeight)
                    {
                        isDouble = SysPara.Instance.SelScaleShow.IsDouWeight;
                        ChangeLabelText(isDouble);
                    }

                    #region panDes.Invok
                    // Unlike the serial path, these lines set the labels directly inside the
                    // queued lambda. When InvokeRequired is false they are set on the current
                    // thread.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new ThreadStart(() =>
                        {
                            lblWeight.Text = BizCommon.FormatWeight(deckg);
                            if (obj != null)
                            {
                                if ((Utils.ToStringEx(obj.item_flag) == "02" ||
                                    (Utils.ToStringEx(obj.item_flag) == "01" && obj.unit_type == "B") ||
                                     Utils.ToStringEx(obj.item_flag) == "00" || Utils.ToStringEx(obj.item_flag) == "03"))
                                    lblWeight.Text = BizCommon.FormatWeight(obj.item_qty);
                            }
                            lblState.ForeColor = strstate == "稳定" && deckg > 0 ? Color.Green : Color.Red;
                            var Amt = Utils.ToDecimal(lblPrice.Text) * Utils.ToDecimal(lblWeight.Text);
                            var isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                            if (isMoneyRudPriceAmt == "2")
                            {
                                //商品级舍去小数点2位以后的
                                Amt = BizPrice.GetPosdecimal(Utils.ToDecimal(Amt));
                            }
                            lblAmt.Text = Amt.ToString("0.00");
                        }));
                    }
                    else
                    {
                        lblWeight.Text = BizCommon.FormatWeight(deckg);
                        if (obj != null)
                        {
                            if ((Utils.ToStringEx(obj.item_flag) == "02" ||
                                (Utils.ToStringEx(obj.item_flag) == "01" && obj.unit_type == "B") ||
                                 Utils.ToStringEx(obj.item_flag) == "00" || Utils.ToStringEx(obj.item_flag) == "03"))
                                lblWeight.Text = BizCommon.FormatWeight(obj.item_qty);
                        }
                        lblState.ForeColor = strstate == "稳定" && deckg > 0 ? Color.Green : Color.Red;
                        var Amt = Utils.ToDecimal(lblPrice.Text) * Utils.ToDecimal(lblWeight.Text);
                        var isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        if (isMoneyRudPriceAmt == "2")
                        {
                            //商品级舍去小数点2位以后的
                            Amt = BizPrice.GetPosdecimal(Utils.ToDecimal(Amt));
                        }
                        lblAmt.Text = Amt.ToString("0.00");
                    }
                    #endregion
                    Log.WriteDebug("SysPara.AppExit:" + SysPara.AppExit);
                    // Both events are raised from the polling thread under the same IsAIInit and
                    // AppExit conditions as on the serial path.
                    if (ChangeWeight != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)//AI重量回调
                    {
                        ChangeWeight(deckg);
                    }
                    if (State != null && SysPara.IsAIInit == 1 && !SysPara.AppExit)//AI秤称状态
                    {
                        State(deckg, bstate);
                    }
                    // One model is polled every 80 ms and all others every 500 ms. A weight change
                    // therefore reaches the screen within roughly that delay plus the time of the
                    // library call.
                    if (EbName == "顶尖PBX(OS2)") Thread.Sleep(80); //解决倍秤每2次才会取到NS勿删
                    else
                        Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends polling. A new thread starts only on the next Load or ReLoad.
                Log.WriteLog(typeof(ucWegiht), ex);
            }
            finally
            {
                listening = false;

            }
        }
        #endregion
        private void ucWegiht_Load(object sender, EventArgs e)
        {
            // Resets the shared reading state, works out the minimum weight, and then opens the
            // scale through the serial or library path according to the configured name. If
            // IsShowMain is false it returns before any of that, so EbName and the port fields
            // keep their previous values. ReLoad calls this handler with null arguments.
            try
            {
                if (isFirstLoad)
                {
                    lblWeight.Text = lblAmt.Text = lblPrice.Text = lblName.Text = "";
                    isDouble = SysPara.Instance.SelScaleShow.IsDouWeight;
                    ChangeLabelText(isDouble);
                    //AI商品并行问题
                    isFirstLoad = false;
                    obj = new bi_item();
                }
                if (!SysPara.Instance.SelScaleShow.IsShowMain) return;

                // EbName is a snapshot of the setting taken here. IntDllEB, the polling loop and
                // FinishCom go by this snapshot, while Sp_DataReceived and SetUpdateData read the
                // live setting.
                EbName = SysPara.Instance.SelScaleShow.scalgeName;
                deAmt = dprice = deckg = 0;

                strstate = "";
                bstate = false;
                lastDeckg = 0;
                AtTare = AtZero = IsStable = TareWeight = NetWeight = 0;
                // The tare and zero buttons are shown only for the three models listed here and
                // hidden for all others.
                if (EbName == "顶尖PBX(OS2)" || EbName == "碧彩XE800_PC" || EbName == "壹佳一C-P8W")//去皮功能
                {
                    labTare.Visible = labsetZore.Visible = true;
                }
                else
                {
                    labTare.Visible = labsetZore.Visible = false;
                }
                //最小称
                var amnt = SysPara.Instance.SelScaleShow.MinAIWeight;
                // The setting is a gram value such as "4g", defaulting to "4g" when empty. If the
                // value is not a number once "g" is removed, decimal.Parse throws, the catch logs
                // it, and the scale is never opened.
                if (string.IsNullOrEmpty(amnt)) amnt = "4g";
                var intg = decimal.Parse(amnt.Replace("g", ""));

                // Grams to kilograms, for example 4 becomes 0.004.
                mind = intg / 1000;
                // listening and isClose start false, so FinishCom does not wait and SetUpdateData
                // does not drop frames.
                ScaleFlag = isConWeight = isAutoEnter = listening = isClose = false;
                // Only the references are cleared here. FinishCom closes whatever these fields
                // point to at the time it runs, so it must run before a reload replaces them.
                serialPort = null;
                sport = null;
                threadScale = null;
                oldkg = "";
                #region 初始化
                // Must be true before IntDllEB starts the thread, or the polling loop would exit
                // at once.
                isContinue = true;
                // The first group takes the serial text path and the second group the
                // vendor-library path. Any other name opens nothing, and the labels keep their
                // current text.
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
                    case "锐箭ACS-A30":
                    case "锐箭JKS-1010":
                    case "七华ACS-15":
                    case "大华ACS-15Ab":
                        IntComEB();
                        break;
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
                        IntDllEB();
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegiht), ex);
            }
        }

        /// <summary>
        /// 倍秤切换，换行显示按钮
        /// </summary>
        /// <param name="isDouble"></param>
        private void ChangeLabelText(bool isDouble)
        {
            // Switches the weight and price captions between jin and kg. Off the UI thread the
            // change is queued with BeginInvoke and the caller does not wait.
            if (this.InvokeRequired)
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
        /// 在使用中证秤,秤自动获得称量()
        /// </summary>
        public void ReLoad()
        {
            // Runs the Load handler again to reopen the scale. isFirstLoad is already false by
            // then, so the labels and obj are not reset.
            try
            {
                //处视化数据
                ucWegiht_Load(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegiht), ex);
            }
        }
        public void FinishCom()
        {
            // Stops reading and closes whatever is open, under the shared static lock. isContinue
            // is cleared first so the polling loop exits after its current pass. isClose makes
            // SetUpdateData return at once. The wait on listening then ensures no frame parse or
            // library call is in progress when the port closes. The vendor-close block runs
            // whenever sport is null, including after a SerialPort was closed, but its name checks
            // match only library models.
            try
            {
                #region 串口关闭
                //关闭串口
                Monitor.Enter(GetLockObjet);
                isContinue = false;
                if (serialPort != null)
                {

                    Log.WriteDebug("触发关闭窗口事件");
                    isClose = true;
                    // DoEvents keeps the UI message loop running during the wait, so queued label
                    // updates can still be processed. For the polling thread, listening covers
                    // only the library call, so the wait ends as soon as that call returns.
                    while (listening == true)
                        Application.DoEvents();
                    if (serialPort.IsOpen) serialPort.Close();
                    serialPort = null;
                    isClose = false;
                    Log.WriteDebug("关闭com");

                }
                if (sport != null)
                {
                    Log.WriteDebug("触发关闭窗口事件");
                    isClose = true;
                    while (listening == true)
                        Application.DoEvents();
                    if (sport.IsOpen) sport.Close(false);
                    sport = null;
                    isClose = false;
                    Log.WriteDebug("关闭com");
                }
                else
                {
                    isClose = true;
                    while (listening == true)
                        Application.DoEvents();
                    // Each library model has its own close call. Failures are logged only for the
                    // two models whose close returns a result that is checked here.
                    if (EbName == "中崎MSART-A182")
                    {
                        var flg = EBZhongQi.Disconnect();
                        if (!flg)
                        {
                            Log.WriteDebug("关闭窗口事件Disconnect失败！");
                        }
                    }
                    //PBX(OS2)新协议
                    if (EbName == "PBX-OS2系列")
                    {
                        EBPBXOS2New.__Close();
                    }
                    if (EbName == "顶尖PBX(OS2)")
                    {
                        EBPBXOS2.__Close();
                    }
                    //关闭com口
                    if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
                    {
                        EBDingJianNew.closeport();
                    }
                    //容大电子秤，关闭com口
                    if (EbName == "容大AURORA-Y2" || EbName == "容大AURORA-S1" || EbName == "容大AURORA-Y1" || EbName == "容大AURORA-S1_O")
                    {
                        EBRongDa.pcbox_CloseComm();
                    }
                    if (EbName == "映拓-ENTOAM")
                    {
                        StringBuilder tempfile = new StringBuilder(1024);
                        EBYingTuo.pcs_close(tempfile);
                    }
                    if (EbName == "佰伦斯PC秤")
                    {
                        StringBuilder tempfile = new StringBuilder(512);
                        // For this library, 0 from close_term_init means the session closed
                        // successfully.
                        if (EBBLS_PC.close_term_init(tempfile) == 0) Log.WriteDebug("佰伦斯PC秤触发关闭窗口事件close_term_init 成功");
                        else Log.WriteDebug("佰伦斯PC秤触发关闭窗口事件close_term_init 关闭失败");
                    }
                    if (EbName == "壹佳一C-P8W")
                    {
                        EBYJYCP8W.OPO_Close();

                    }
                    isClose = false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ucWegiht), ex);
            }
            finally
            {
                // Releases the lock taken at the start of the try block, even if closing threw.
                Monitor.Exit(GetLockObjet);
            }
        }

        /// <summary>
        /// Must match the native callback's parameter list of six ints, because the library calls
        /// it through the function pointer built from this delegate.
        /// </summary>
        public delegate void GetWeightCallback(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare, int isOver);
        /// <summary>
        /// Called by the native library with each pushed reading. It copies the values into the
        /// fields that the polling loop reads after pcbox_GetWeight. isOver is not stored.
        /// </summary>
        private void GetWeightFun(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare, int isOver)
        {
            this.NetWeight = NetWeight;
            this.TareWeight = TareWeight;
            this.IsStable = IsStable;
            this.AtZero = AtZero;
            this.AtTare = AtTare;
        }

        /// <summary>
        /// Current state text. It holds the stable or unstable value, a port-in-use message after a
        /// failed open, or a read-error message.
        /// </summary>
        public string strstate = string.Empty;
        /// <summary>
        /// Latest weight in kg, doubled in double-weight mode. It is written by the serial parsers
        /// and through the library ref parameters, and read by the UI updates and both events.
        /// </summary>
        public decimal deckg = 0.000M;
        public decimal deAmt = 0.00M;
        public bool bstate = false;
        /// <summary>
        /// Previous reading used for the repeat-equals-stable rule, in its undoubled form.
        /// </summary>
        private decimal lastDeckg = 0.00M;
        /// <summary>
        /// Set by FinishCom during closing so that SetUpdateData drops incoming frames instead of
        /// touching the port.
        /// </summary>
        private bool isClose = false;
        /// <summary>
        /// True while a frame is being parsed or a library read is in progress. FinishCom spins
        /// until it is false before closing.
        /// </summary>
        private bool listening = false;//监听状态
        public System.Threading.Thread threadScale = null;
        private string EbName = string.Empty;
        /// <summary>
        /// Text offset that the polling loop subtracts from stable positive readings. The Load
        /// handler resets it to empty.
        /// </summary>
        private string oldkg = "";
        private bool isConWeight = false;
        /// <summary>
        /// These five fields are ref targets for pcbox_GetWeight and are also written by
        /// GetWeightFun. NetWeight is read as thousandths of a kg.
        /// </summary>
        int NetWeight = 0;
        int TareWeight = 0;
        int IsStable = 0;
        int AtZero = 0;
        int AtTare = 0;

        private void labsetZore_Click(object sender, EventArgs e)
        {
            // Sends a zero command for three models and reports the result in a message box. Two
            // of the libraries report success with 1 and one with true. Models without a branch
            // here do nothing.
            var name = SysPara.Instance.SelScaleShow.scalgeName;
            if (name == "顶尖PBX(OS2)")
            {//置零
                var ret = EBPBXOS2.__uCleart();
                Log.WriteDebug("置零返回值：" + ret);
                if (ret == 1) MessageBoxEx.Show("置零成功", "", false);
                else MessageBoxEx.Show("置零失败", "", false);
            }
            else if (name == "佰伦斯PC秤")
            {//置零
                var ret = EBBLS_PC.zero_set_command();
                if (ret) MessageBoxEx.Show("置零成功", "", false);
                else MessageBoxEx.Show("置零失败", "", false);
            }
            else if (name == "壹佳一C-P8W")
            {
                var ret = EBYJYCP8W.OPO_Zero();
                if (ret == 1) MessageBoxEx.Show("置零成功", "", false);
                else MessageBoxEx.Show("置零失败", "", false);
            }
        }

        /// <summary>
        /// Sends a tare command for four models and reports success or failure in a message box.
        /// The button is only visible for the models that the Load handler lists.
        /// </summary>
        private void labTare_Click(object sender, EventArgs e)
        {
            var name = SysPara.Instance.SelScaleShow.scalgeName;
            if (name == "顶尖PBX(OS2)")
            {//去皮
                var ret = EBPBXOS2.__udeTare();
                Log.WriteDebug("去皮返回值：" + ret);
                if (ret == 1) MessageBoxEx.Show("去皮成功", "", false);
                else MessageBoxEx.Show("去皮失败", "", false);
            }
            else if (name == "碧彩XE800_PC")
            {//去皮
                var ret = EBBiCaiXE800_PC.clearTare();
                if (ret == 1) MessageBoxEx.Show("去皮成功", "", false);
                else MessageBoxEx.Show("去皮失败", "", false);
            }
            else if (name == "佰伦斯PC秤")
            {//去皮
                var ret = EBBLS_PC.shelling_command();
                if (ret) MessageBoxEx.Show("去皮成功", "", false);
                else MessageBoxEx.Show("去皮失败", "", false);
            }
            else if (name == "壹佳一C-P8W")
            {//去皮
                var ret = EBYJYCP8W.OPO_Tare();
                if (ret == 1) MessageBoxEx.Show("去皮成功", "", false);
                else MessageBoxEx.Show("去皮失败", "", false);
            }
        }

        /// <summary>
        /// Only for the model checked here, and only on a screen wider than 1024 px, widens both
        /// buttons to 80 px and places them 90 px from the right edge of the weight panel. Their
        /// vertical positions are kept.
        /// </summary>
        private void ucWegiht_Resize(object sender, EventArgs e)
        {
            var name = SysPara.Instance.SelScaleShow.scalgeName;
            if (name == "顶尖PBX(OS2)")
            {
                var screen = Screen.FromControl(this);
                int height = screen.Bounds.Height;
                int width = screen.Bounds.Width;
                if (width > 1024)
                {
                    labsetZore.Width = 80;
                    labTare.Width = 80;
                    labsetZore.Location = new Point(pnlItemWeight.Width - 90, labsetZore.Location.Y);
                    labTare.Location = new Point(pnlItemWeight.Width - 90, labTare.Location.Y);

                }
            }
        }

        /// <summary>
        /// isContinue keeps the polling loop running and is cleared only by FinishCom. isDouble
        /// records which unit captions are currently showing.
        /// </summary>
        private bool ScaleFlag = false;
        private bool isContinue = true;
        private bool isDouble = false;//是否开启了双重量
        /// <summary>
        /// Designer layout: one top-docked panel holds a left status area with the colour dot and a
        /// hidden, disabled confirm button, a filling weight panel with hidden tare and zero
        /// buttons, and right-docked price, amount and name panels. The label texts set here are
        /// placeholders until the Load handler clears them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlWeight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlItemWeight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labTare = new System.Windows.Forms.Label();
            this.labsetZore = new System.Windows.Forms.Label();
            this.lbl_weight = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblWeight = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlStatus = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnSureWeight = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblState = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lbl_state = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlItemPrice = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbl_price = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblPrice = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlItemAmt = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbl_amt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAmt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlItemName = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lbl_Name = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlWeight.SuspendLayout();
            this.pnlItemWeight.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSureWeight)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.pnlItemPrice.SuspendLayout();
            this.pnlItemAmt.SuspendLayout();
            this.pnlItemName.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWeight
            // 
            this.pnlWeight.BackColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlWeight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlWeight.Controls.Add(this.pnlItemWeight);
            this.pnlWeight.Controls.Add(this.pnlStatus);
            this.pnlWeight.Controls.Add(this.pnlItemPrice);
            this.pnlWeight.Controls.Add(this.pnlItemAmt);
            this.pnlWeight.Controls.Add(this.pnlItemName);
            this.pnlWeight.CornerRadius = 8;
            this.pnlWeight.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWeight.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlWeight.Grp = 1;
            this.pnlWeight.Location = new System.Drawing.Point(0, 0);
            this.pnlWeight.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlWeight.Name = "pnlWeight";
            this.pnlWeight.Size = new System.Drawing.Size(637, 111);
            this.pnlWeight.TabIndex = 17;
            // 
            // pnlItemWeight
            // 
            this.pnlItemWeight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlItemWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemWeight.Controls.Add(this.labTare);
            this.pnlItemWeight.Controls.Add(this.labsetZore);
            this.pnlItemWeight.Controls.Add(this.lbl_weight);
            this.pnlItemWeight.Controls.Add(this.lblWeight);
            this.pnlItemWeight.CornerRadius = 8;
            this.pnlItemWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemWeight.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemWeight.Grp = 1;
            this.pnlItemWeight.Location = new System.Drawing.Point(96, 0);
            this.pnlItemWeight.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemWeight.Name = "pnlItemWeight";
            this.pnlItemWeight.Size = new System.Drawing.Size(136, 111);
            this.pnlItemWeight.TabIndex = 10;
            // 
            // labTare
            // 
            this.labTare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labTare.BackColor = System.Drawing.Color.Gray;
            this.labTare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labTare.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTare.ForeColor = System.Drawing.Color.White;
            this.labTare.Location = new System.Drawing.Point(86, 34);
            this.labTare.Name = "labTare";
            this.labTare.Size = new System.Drawing.Size(46, 30);
            this.labTare.TabIndex = 6;
            this.labTare.Text = "去皮";
            this.labTare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labTare.Visible = false;
            this.labTare.Click += new System.EventHandler(this.labTare_Click);
            // 
            // labsetZore
            // 
            this.labsetZore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labsetZore.BackColor = System.Drawing.Color.Gray;
            this.labsetZore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labsetZore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labsetZore.ForeColor = System.Drawing.Color.White;
            this.labsetZore.Location = new System.Drawing.Point(85, 0);
            this.labsetZore.Name = "labsetZore";
            this.labsetZore.Size = new System.Drawing.Size(46, 30);
            this.labsetZore.TabIndex = 5;
            this.labsetZore.Text = "归零";
            this.labsetZore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labsetZore.Visible = false;
            this.labsetZore.Click += new System.EventHandler(this.labsetZore_Click);
            // 
            // lbl_weight
            // 
            this.lbl_weight.AutoSize = true;
            this.lbl_weight.BackColor = System.Drawing.Color.Transparent;
            this.lbl_weight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_weight.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_weight.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_weight.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_weight.BorderWidth = 1;
            this.lbl_weight.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_weight.ForeColor = System.Drawing.Color.White;
            this.lbl_weight.FunckeyHeight = 15;
            this.lbl_weight.FuncKeyText = "";
            this.lbl_weight.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_weight.Location = new System.Drawing.Point(2, 17);
            this.lbl_weight.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_weight.Name = "lbl_weight";
            this.lbl_weight.Size = new System.Drawing.Size(93, 27);
            this.lbl_weight.TabIndex = 0;
            this.lbl_weight.Text = "重量(kg)";
            // 
            // lblWeight
            // 
            this.lblWeight.BackColor = System.Drawing.Color.Transparent;
            this.lblWeight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblWeight.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblWeight.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblWeight.BorderWidth = 1;
            this.lblWeight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblWeight.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeight.ForeColor = System.Drawing.Color.FromArgb(176, 170, 54);
            this.lblWeight.FunckeyHeight = 15;
            this.lblWeight.FuncKeyText = "";
            this.lblWeight.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWeight.Location = new System.Drawing.Point(0, 57);
            this.lblWeight.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(134, 52);
            this.lblWeight.TabIndex = 4;
            this.lblWeight.Text = "15.0000";
            // 
            // pnlStatus
            // 
            this.pnlStatus.BorderColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlStatus.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStatus.Controls.Add(this.btnSureWeight);
            this.pnlStatus.Controls.Add(this.panelLine1);
            this.pnlStatus.CornerRadius = 8;
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlStatus.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlStatus.Grp = 1;
            this.pnlStatus.Location = new System.Drawing.Point(0, 0);
            this.pnlStatus.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(96, 111);
            this.pnlStatus.TabIndex = 9;
            // 
            // btnSureWeight
            // 
            this.btnSureWeight.BorderColor = System.Drawing.Color.Transparent;
            this.btnSureWeight.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSureWeight.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.AngleB;
            this.btnSureWeight.ButtonGotColor = System.Drawing.Color.FromArgb(230, 140, 43);
            this.btnSureWeight.ButtonLostColor = System.Drawing.Color.FromArgb(247, 107, 63);
            this.btnSureWeight.ButtonText = "确 认";
            this.btnSureWeight.CornerRadius = 8;
            this.btnSureWeight.Enabled = false;
            this.btnSureWeight.EnterColor = System.Drawing.Color.Green;
            this.btnSureWeight.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSureWeight.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSureWeight.Grp = 2;
            this.btnSureWeight.HotKey = "";
            this.btnSureWeight.IsPay = "0";
            this.btnSureWeight.Location = new System.Drawing.Point(3, 61);
            this.btnSureWeight.Name = "btnSureWeight";
            this.btnSureWeight.Size = new System.Drawing.Size(85, 42);
            this.btnSureWeight.TabIndex = 6;
            this.btnSureWeight.TabStop = false;
            this.btnSureWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSureWeight.Visible = false;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.lblState);
            this.panelLine1.Controls.Add(this.lbl_state);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(96, 55);
            this.panelLine1.TabIndex = 5;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblState.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblState.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblState.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblState.BorderWidth = 1;
            this.lblState.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblState.ForeColor = System.Drawing.Color.Green;
            this.lblState.FunckeyHeight = 15;
            this.lblState.FuncKeyText = "";
            this.lblState.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblState.Location = new System.Drawing.Point(3, 0);
            this.lblState.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(43, 46);
            this.lblState.TabIndex = 0;
            this.lblState.Text = "●";

            // 
            // lbl_state
            // 
            this.lbl_state.AutoSize = true;
            this.lbl_state.BackColor = System.Drawing.Color.Transparent;
            this.lbl_state.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_state.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_state.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_state.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_state.BorderWidth = 1;
            this.lbl_state.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_state.ForeColor = System.Drawing.Color.White;
            this.lbl_state.FunckeyHeight = 15;
            this.lbl_state.FuncKeyText = "";
            this.lbl_state.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_state.Location = new System.Drawing.Point(41, 12);
            this.lbl_state.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_state.Name = "lbl_state";
            this.lbl_state.Size = new System.Drawing.Size(50, 25);
            this.lbl_state.TabIndex = 3;
            this.lbl_state.Text = "稳定";
            // 
            // pnlItemPrice
            // 
            this.pnlItemPrice.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlItemPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemPrice.Controls.Add(this.lbl_price);
            this.pnlItemPrice.Controls.Add(this.lblPrice);
            this.pnlItemPrice.CornerRadius = 8;
            this.pnlItemPrice.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlItemPrice.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemPrice.Grp = 1;
            this.pnlItemPrice.Location = new System.Drawing.Point(232, 0);
            this.pnlItemPrice.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemPrice.Name = "pnlItemPrice";
            this.pnlItemPrice.Size = new System.Drawing.Size(135, 111);
            this.pnlItemPrice.TabIndex = 10;
            // 
            // lbl_price
            // 
            this.lbl_price.AutoSize = true;
            this.lbl_price.BackColor = System.Drawing.Color.Transparent;
            this.lbl_price.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_price.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_price.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_price.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_price.BorderWidth = 1;
            this.lbl_price.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_price.ForeColor = System.Drawing.Color.White;
            this.lbl_price.FunckeyHeight = 15;
            this.lbl_price.FuncKeyText = "";
            this.lbl_price.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_price.Location = new System.Drawing.Point(2, 17);
            this.lbl_price.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_price.Name = "lbl_price";
            this.lbl_price.Size = new System.Drawing.Size(122, 27);
            this.lbl_price.TabIndex = 1;
            this.lbl_price.Text = "单价(元/kg)";
            // 
            // lblPrice
            // 
            this.lblPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPrice.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPrice.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblPrice.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrice.BorderWidth = 1;
            this.lblPrice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPrice.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrice.ForeColor = System.Drawing.Color.FromArgb(176, 170, 54);
            this.lblPrice.FunckeyHeight = 15;
            this.lblPrice.FuncKeyText = "";
            this.lblPrice.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrice.Location = new System.Drawing.Point(0, 57);
            this.lblPrice.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(133, 52);
            this.lblPrice.TabIndex = 5;
            this.lblPrice.Text = "20000.00";
            // 
            // pnlItemAmt
            // 
            this.pnlItemAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlItemAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemAmt.Controls.Add(this.lbl_amt);
            this.pnlItemAmt.Controls.Add(this.lblAmt);
            this.pnlItemAmt.CornerRadius = 8;
            this.pnlItemAmt.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlItemAmt.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemAmt.Grp = 1;
            this.pnlItemAmt.Location = new System.Drawing.Point(367, 0);
            this.pnlItemAmt.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemAmt.Name = "pnlItemAmt";
            this.pnlItemAmt.Size = new System.Drawing.Size(135, 111);
            this.pnlItemAmt.TabIndex = 10;
            // 
            // lbl_amt
            // 
            this.lbl_amt.AutoSize = true;
            this.lbl_amt.BackColor = System.Drawing.Color.Transparent;
            this.lbl_amt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_amt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_amt.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_amt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_amt.BorderWidth = 1;
            this.lbl_amt.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_amt.ForeColor = System.Drawing.Color.White;
            this.lbl_amt.FunckeyHeight = 15;
            this.lbl_amt.FuncKeyText = "";
            this.lbl_amt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_amt.Location = new System.Drawing.Point(2, 17);
            this.lbl_amt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_amt.Name = "lbl_amt";
            this.lbl_amt.Size = new System.Drawing.Size(88, 27);
            this.lbl_amt.TabIndex = 2;
            this.lbl_amt.Text = "金额(元)";
            // 
            // lblAmt
            // 
            this.lblAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAmt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAmt.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAmt.BorderWidth = 1;
            this.lblAmt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAmt.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmt.ForeColor = System.Drawing.Color.FromArgb(176, 170, 54);
            this.lblAmt.FunckeyHeight = 15;
            this.lblAmt.FuncKeyText = "";
            this.lblAmt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAmt.Location = new System.Drawing.Point(0, 57);
            this.lblAmt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(133, 52);
            this.lblAmt.TabIndex = 6;
            this.lblAmt.Text = "30000.00";
            // 
            // pnlItemName
            // 
            this.pnlItemName.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlItemName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlItemName.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlItemName.Controls.Add(this.lbl_Name);
            this.pnlItemName.Controls.Add(this.lblName);
            this.pnlItemName.CornerRadius = 8;
            this.pnlItemName.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlItemName.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemName.Grp = 1;
            this.pnlItemName.Location = new System.Drawing.Point(502, 0);
            this.pnlItemName.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
            this.pnlItemName.Name = "pnlItemName";
            this.pnlItemName.Size = new System.Drawing.Size(135, 111);
            this.pnlItemName.TabIndex = 10;
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Name.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_Name.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbl_Name.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbl_Name.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbl_Name.BorderWidth = 1;
            this.lbl_Name.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Name.ForeColor = System.Drawing.Color.White;
            this.lbl_Name.FunckeyHeight = 15;
            this.lbl_Name.FuncKeyText = "";
            this.lbl_Name.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Name.Location = new System.Drawing.Point(2, 17);
            this.lbl_Name.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(92, 27);
            this.lbl_Name.TabIndex = 7;
            this.lbl_Name.Text = "商品名称";
            this.lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblName.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblName.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblName.BorderWidth = 1;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.FunckeyHeight = 15;
            this.lblName.FuncKeyText = "";
            this.lblName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.Location = new System.Drawing.Point(0, 57);
            this.lblName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(133, 52);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "平安果";
            // 
            // ucWegiht
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWeight);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ucWegiht";
            this.Size = new System.Drawing.Size(637, 111);
            this.Load += new System.EventHandler(this.ucWegiht_Load);
            this.Resize += new System.EventHandler(this.ucWegiht_Resize);
            this.pnlWeight.ResumeLayout(false);
            this.pnlItemWeight.ResumeLayout(false);
            this.pnlItemWeight.PerformLayout();
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSureWeight)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.pnlItemPrice.ResumeLayout(false);
            this.pnlItemPrice.PerformLayout();
            this.pnlItemAmt.ResumeLayout(false);
            this.pnlItemAmt.PerformLayout();
            this.pnlItemName.ResumeLayout(false);
            this.pnlItemName.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components only. Serial ports and library sessions are closed by
        /// FinishCom, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlWeight;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlStatus;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        /// <summary>
        /// Its ForeColor is the stability indicator: green for stable with a positive weight, red
        /// otherwise.
        /// </summary>
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblState;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_state;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemWeight;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblWeight;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_weight;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnSureWeight;

        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemPrice;
        /// <summary>
        /// Its text is parsed as the unit price on every reading, so whatever the host shows here
        /// drives the computed amount.
        /// </summary>
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblPrice;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_price;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemAmt;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblAmt;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_amt;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemName;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblName;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbl_Name;
        private System.Windows.Forms.Label labsetZore;
        private System.Windows.Forms.Label labTare;

        /// <summary>
        /// 串口对象
        /// </summary>
        private System.IO.Ports.SerialPort serialPort = null;
        /// <summary>
        /// 同步串口对象
        /// </summary>
        private MILELOR.Cloud.POS.Device.SyncSerialPort sport = null;
        /// <summary>
        /// 秤重 回调方法
        /// </summary>
        private GetWeightCallback weicallback;

        /// <summary>
        /// 是否自动回车
        /// </summary>
        private bool isAutoEnter = false;
        private System.Threading.Thread WeightThread;

        /// <summary>
        /// 推送重量
        /// </summary>
        public event Action<decimal> ChangeWeight;
        /// <summary>
        /// 推送称状态
        /// </summary>
        public event Action<decimal, bool> State;
    }
}
