/*
 * Reads weights from retail scales, either over a serial port or through native driver wrappers,
 * and publishes each reading as a weight value plus a stable flag. InitScale resets the shared
 * state and then, by the configured scale name, either opens a SerialPort or opens a native
 * connection. The port's DataReceived handler passes text frames to SetUpdateData, while the
 * native path starts a background thread that polls the driver. Every path writes the same fields
 * (deckg, bstate) and the scaleResult snapshot, and the serial parser and the general polling loop
 * also raise ChangeWeight and State. CloseScaleConn stops the loops through isContinue, blocks
 * parsing through isClose and waits on listening before closing. Tare and Zreo send tare and zero
 * commands chosen by a name the caller passes in.
 */
using MILELOR.Utility;
using System;
using System.IO.Ports;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;

namespace MILELOR.Cloud.POS.Device
{
    public class PricingScaleBase
    {
        /// <summary>
        /// Selects every branch below by exact string match, so a configured name must equal a case
        /// label character for character; SetUpdateData and the non-hex branch of Sp_DataReceived
        /// trim it before switching, but InitScale does not.
        /// </summary>
        private string scaleName = string.Empty;

        /// <summary>
        /// Port name in the COMn form; the native branches that need a number strip the COM prefix,
        /// so "COM3" becomes 3.
        /// </summary>
        private string com = string.Empty;
        /// <summary>
        /// Set from the configuration string through ToIntEx in InitScale, and reused by both the
        /// serial and the native open calls.
        /// </summary>
        private int baudRate = 9600;
        /// <summary>
        /// Set by CloseScaleConn so that SetUpdateData returns at once for frames that still arrive
        /// while the port is being closed; InitData clears it again.
        /// </summary>
        private bool isClose = false;
        /// <summary>
        /// Read only in Sp_DataReceived, where for one scale name it makes the handler read the
        /// port and then drop the text without parsing it.
        /// </summary>
        private bool isConWeight = false;//是否为连续称重
        /// <summary>
        /// When set, the reported weight is twice the parsed single reading: a frame that parses to
        /// 1.25 is published as 2.5.
        /// </summary>
        private bool isDouWeight = false;//是否为双向称重
        /// <summary>
        /// True while a frame is parsed or a driver call is in progress; CloseScaleConn waits for
        /// it to clear so that a port is not closed in the middle of a read.
        /// </summary>
        private bool listening = false;
        /// <summary>
        /// Loop condition of every polling thread; CloseScaleConn clears it and InitData sets it
        /// again for the next session.
        /// </summary>
        private bool isContinue = true;
        /// <summary>
        /// Current weight. The serial parser assigns it, the native calls write it directly through
        /// ref parameters, and the polling threads rewrite it; it is also the value passed to both
        /// events.
        /// </summary>
        public decimal deckg = 0;
        /// <summary>
        /// Stable flag that goes with deckg; the serial parser usually sets it true when two
        /// successive readings are equal.
        /// </summary>
        public bool bstate = false;
        private decimal tempKg = 0;
        /// <summary>
        /// These five fields are filled by the native weight call through ref parameters and, for
        /// the model that registers a callback, by GetWeightFun as well; the polling loop then
        /// reads NetWeight and IsStable from here.
        /// </summary>
        int NetWeight = 0;
        int TareWeight = 0;
        int IsStable = 0;
        int AtZero = 0;
        int AtTare = 0;
        /// <summary>
        /// Snapshot of weight, stable flag and error text that the polling paths and the serial
        /// parser update; InitData replaces the whole object on each init.
        /// </summary>
        public ScaleResult scaleResult = new ScaleResult();
        /// <summary>
        /// Created here and only ever replaced with a new instance, so it is never null, and
        /// CloseScaleConn always enters its first branch.
        /// </summary>
        SerialPort serialPort = new SerialPort();//电子秤
        /// <summary>
        /// Source of the text for the one scale name that reads through ReadSync; while it is null,
        /// CloseScaleConn takes the branch with the native close calls.
        /// </summary>
        SyncSerialPort syncPort = null;
        /// <summary>
        /// Signature handed to the native layer as a function pointer; GetWeightFun matches it.
        /// </summary>
        public delegate void GetWeightCallback(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare, int isOver);
        /// <summary>
        /// Held in a field because GetFunctionPointerForDelegate does not keep the delegate alive;
        /// without this reference the garbage collector could free it while native code still calls
        /// the pointer.
        /// </summary>
        private GetWeightCallback weightCallback;

        /// <summary>
        /// Buffer for frames that arrive split across several DataReceived events; Sp_DataReceived
        /// declares a local with the same name, which is why the buffer is reached through this.
        /// </summary>
        private string strTemp = string.Empty;
        /// <summary>
        /// Previous parsed weight. Several cases call a reading stable only when it equals this
        /// value: 1.250 then 1.250 is stable, while 1.250 then 1.255 is not.
        /// </summary>
        private decimal lastDeckg = 0;
        /// <summary>
        /// Last raw frame seen by the locked cases, used to skip a repeated frame while a positive
        /// stable weight is held.
        /// </summary>
        private string lastDeckgTxt = string.Empty;
        /// <summary>
        /// Static, so a single lock is shared by all instances, and parsing for the locked cases
        /// never runs on two frames at the same moment.
        /// </summary>
        private static readonly object LockObj = new object();

        /// <summary>
        /// Raised with the weight on the SerialPort's event thread or on a polling thread, so
        /// handlers run on that thread and not on the caller's.
        /// </summary>
        public event System.Action<decimal> ChangeWeight;

        /// <summary>
        /// Raised right after ChangeWeight with the same weight and the stable flag.
        /// </summary>
        public event System.Action<decimal, bool> State;

        #region 初始化
        /// <summary>
        /// 初始化电子秤
        /// </summary>
        /// <param name="_scaleName"></param>
        /// <param name="_com"></param>
        /// <param name="_baudRate"></param>
        public void InitScale(string _scaleName, string _com, string _baudRate,bool _isDouWeight=false)
        {
            scaleName = _scaleName;
            com = _com;
            // A baud string that ToIntEx cannot convert yields whatever that helper returns for
            // bad input, and that value is passed on to the port.
            baudRate = _baudRate.ToIntEx();
            isDouWeight = _isDouWeight;
            // Resets the flags before opening; without this, an isClose left true by an earlier
            // CloseScaleConn would make SetUpdateData drop every frame.
            InitData();
            try
            {
                // Routes each name either to the serial path or to the native path; a name in
                // neither list gets only the reset above and produces no readings.
                switch (scaleName)
                {
                    // These names are read with SerialPort and parsed in SetUpdateData.
                    case "麟罗-ACS-PC":
                    case "TCS-15系列收银一体机":
                    case "顶尖-PBX-OS2X":
                    case "大华-ACS-A":
                    case "力度-力度一体机":
                    case "顶尖-PS1X":
                    case "大华-ACS-A30AB":
                    case "ACS-SY(VIVA)":
                    case "锐箭-ACS-A30":
                    case "锐箭-JKS-1010":
                    case "七华-ACS-15":
                    case "寺冈DS-782":
                        InitComScale();
                        break;
                    // These names are opened and polled through native wrappers by IntDllScale.
                    case "托利多-FreshWay-T":
                    case "中科英泰-ACS-S313":
                    case "容大-AURORA-S1":
                    case "容大-AURORA-Y1":
                    case "容大-AURORA-Y2":
                    case "中科英泰-ACS-S系列":
                    case "顶尖-PS1XD":
                    case "顶尖-PS1X6":
                    case "顶尖-PBX-OS2系列":
                    case "顶尖-PS1X-New":
                    case "龙飞-ACS-C6":
                    case "ACS-SY":                 
                    case "中崎-MSART-A182":
                    case "映拓-ENTOAM":
                    case "托利多-VIVA":
                    case "碧彩_E_TS":
                    case "碧彩-E_TS":
                    case "碧彩-XE800_PC":
                    case "佰伦斯PC秤":
                        IntDllScale();
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error("InitScale 异常：" + ex.Message, ex);
                // Both helpers catch their own exceptions and record them in scaleResult, so a
                // caller must check scaleResult as well as catching this rethrow.
                throw;
            }
        }

        private void InitData()
        {
            try
            {
                // CloseScaleConn leaves isClose true in most branches, so it must be cleared here
                // or the new session would ignore all input.
                isClose = false;
                isContinue = true;
                listening = false;
                deckg = 0;
                bstate = false;
                tempKg = 0;
                // Replaces the snapshot object, so a caller that still holds the previous
                // ScaleResult sees no further updates.
                scaleResult = new ScaleResult();
            }
            catch (Exception ex)
            {
                Log.Error("InitData 异常："+ex.Message, ex);
            }
        }

        /// <summary>
        /// 初始化Com口称
        /// </summary>
        private void InitComScale()
        {
            try
            {
                Log.Debug("通讯称开始初始化...");
                // A fresh port on each init; the handler is attached to this instance only.
                this.serialPort = new SerialPort();
                this.serialPort.BaudRate = Convert.ToInt32(baudRate);
                // A blank configured port falls back to COM1.
                if (string.IsNullOrWhiteSpace(com)) com = "COM1";
                this.serialPort.PortName = com;
                // For this name the port uses 7 data bits and even parity; every other name keeps
                // SerialPort's default 8 data bits with no parity.
                if (scaleName == "ACS-SY(VIVA)")
                {
                    this.serialPort.Parity = Parity.Even;//校验方式
                    this.serialPort.DataBits = 7;
                }
                else if (scaleName == "寺冈DS-782")
                {
                    this.serialPort.Parity = Parity.None;//校验方式
                }
                else
                {    
                    this.serialPort.Parity = Parity.None;//校验方式
                }

                this.serialPort.StopBits = StopBits.One;
                // A threshold of 1 raises DataReceived as soon as any byte arrives, so a handler
                // often sees only part of a frame; this is why some names buffer text until an end
                // marker appears.
                this.serialPort.ReceivedBytesThreshold = 1;
                // Subscribed before Open so that no data arriving right after the open is missed.
                serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(Sp_DataReceived);
                Log.Debug("通讯称初始化成功...");
                try
                {
                    Log.Debug("电子秤 准备打开。。。。"+serialPort?.ToString());
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                    // If Open throws, the error is written to scaleResult and the handler stays
                    // attached to a port that never raises events.
                    serialPort.Open();
                    Log.Debug("电子秤 打开完成。。。。" + serialPort?.ToString());
                }
                catch (Exception ex)
                {
                    Log.Error("com通讯秤：打开端口失败："+ex.Message);
                    scaleResult.bResult = false;
                    scaleResult.errMsg = ex.Message;
                }
            }
            catch (Exception ex)
            {
                Log.Error("com通讯秤：InitComScale 异常：" + ex.Message);
                scaleResult.bResult = false;
                scaleResult.errMsg = ex.Message;
            }
        }

        //接受串口数据
        public void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the port's event thread for each arrival, reads whatever is buffered and
            // routes it by scale name; any exception is caught and stored in scaleResult so it
            // does not escape into the port's thread.
            try
            {

                // Local holding just this event's chunk; the field with the same name keeps the
                // text carried over from earlier events.
                string strTemp = string.Empty;
                // For this name the text comes from syncPort as ASCII and not from serialPort.
                if (scaleName.Equals("建宇一体机"))
                {
                    if (syncPort != null && syncPort.IsOpen)
                    {
                        byte[] heading = syncPort.ReadSync(false, 1000, false);
                        strTemp = System.Text.ASCIIEncoding.ASCII.GetString(heading);
                    }
                }
                else
                {
                    // ReadExisting returns only what has arrived so far, which may be part of a
                    // frame or more than one frame.
                    if (serialPort != null && serialPort.IsOpen)
                        strTemp = serialPort.ReadExisting();
                }
                // In continuous mode for this name the chunk is read and dropped without parsing.
                if (isConWeight == true && scaleName == "大华-ACS-A")
                {
                    //连续称重读数
                }
                else
                {
                    // For this name the received text carries the frame as hex digits written out
                    // as characters, so frames are split on the literal text "0D0A". The first
                    // piece of 40 or more characters is cut to exactly 40 and parsed; with pieces
                    // of 38 and 44 characters, the first 40 characters of the second are used. A
                    // chunk with no such piece is dropped.
                    if (scaleName == "寺冈DS-782")
                    {
                        Utils.DeviceLog("结束接收串口数据：" + strTemp + "  ," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + "\r\n");
                        var strTemp1 = strTemp.Replace(" ","");
                        var txt = string.Empty;
                        var txtList = strTemp.Split(new string[] { "0D0A" }, StringSplitOptions.RemoveEmptyEntries);
                        if (txtList.Length == 0)
                        {
                            return;
                        }
                        foreach (var item in txtList)
                        {
                            if (item.Length >= 40)
                            {
                                txt = item.Substring(0, 40);
                                break;
                            }
                        }
                        if (string.IsNullOrWhiteSpace(txt))
                        {
                            return;
                        }
                        SetUpdateData(txt);
                    }
                    else
                    {
                        // These names pass each raw chunk straight to the parser, so a frame split
                        // across two events is parsed as two fragments, and the parser's length
                        // checks usually reject them.
                        switch (scaleName.Trim())
                        {
                            case "TCS-15系列收银一体机":
                            case "顶尖-PBX-OS2X":
                            case "大华-ACS-A":
                            case "顶尖-PS1X":
                            case "大华-ACS-A30AB":
                            case "建宇一体机":
                            case "ACS-SY(VIVA)":
                            case "中崎-MSART-A182":
                            case "锐箭-ACS-A30":
                            case "锐箭-JKS-1010":
                            case "七华-ACS-15":
                                {
                                    SetUpdateData(strTemp);
                                }
                                break;
                            // These names add the chunk to the buffer and parse only once a
                            // carriage return appears after its first character. For example,
                            // "ST,GS," followed by " +0.000KG\r\n" is parsed as one frame on the
                            // second event, and the buffer is then emptied.
                            case "麟罗-ACS-PC":
                            case "力度-力度一体机":
                                {
                                    this.strTemp += strTemp;
                                    //正常数据
                                    if (this.strTemp.ToLower().IndexOf("\r") > 0)
                                    {
                                        SetUpdateData(this.strTemp);
                                        this.strTemp = "";
                                    }
                                }
                                break;
                        }
                    }
                }
             

            }
            catch (Exception ex)
            {
                scaleResult.bResult = false;
                scaleResult.errMsg = ex.Message;
            }
        }

        /// <summary>
        /// 解析称重数据
        /// </summary>
        /// <param name="txt"></param>
        private void SetUpdateData(string txt)
        {
            // Records that deckg currently holds half of the published weight, so finally can
            // double it back if the method leaves early by return or by exception.
            bool halved = false;
            try
            {
                var errMsg=string.Empty;
                // Frames that arrive after CloseScaleConn set isClose are dropped before listening
                // is set, which lets the close loop finish.
                if (isClose) return;
                listening = true;
                // An empty frame, a whitespace-only frame or the single text "0" changes nothing
                // and raises no event.
                if (!string.IsNullOrEmpty(txt) && txt != "0" && txt.Trim() != "")
                {
                    if (isDouWeight)
                    {
                        // Parsing works on the single weight. It is doubled again below.
                        deckg = deckg / 2;
                        // When a case leaves deckg untouched, the halving and the doubling cancel
                        // out: a held 2.4 becomes 1.2 and then 2.4 again, so the previous reading
                        // is published once more.
                        halved = true;
                    }
                    // Each case sets deckg and bstate. A break goes on to publish the result,
                    // while a return leaves without updating scaleResult or raising events.
                    switch (scaleName.Trim())
                    {
                        // The frame arrives with its characters in reverse order. The loop
                        // rebuilds it from the last character backwards and drops "=", so "052.1="
                        // becomes "=1.250" and then 1.25.
                        case "TCS-15系列收银一体机":
                            {
                                string decsd = string.Empty;
                                int j = 1;
                                for (int i = txt.Length; i >= 1; i--)//循环翻转接收到的值
                                {
                                    decsd = decsd + txt[txt.Length - j];
                                    j++;
                                }
                                deckg = (decsd.Replace("=", "")).ToDecimalEx();
                                // A zero reading returns without publishing; finally still
                                // restores the halved deckg.
                                if (deckg == 0) return;
                                if (deckg == lastDeckg)
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                            }
                            break;

                        // The frame is comma separated, and it needs at least three fields. "ST"
                        // in the first field means stable. The third field loses "+" and "KG", so
                        // " +0.000KG" parses as 0.000.
                        case "麟罗-ACS-PC":
                            {
                                //示例：ST,GS, +0.000KG 
                                Log.Error("麟罗-ACS-PC："+txt);
                                string[] heaine = txt.Split(',');
                                if (heaine.Length < 3)
                                {
                                    return;
                                }

                                if (heaine[0] == "ST")
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                string wei = heaine[2].Replace("+", "");
                                deckg = (wei.Replace("KG", "")).ToDecimalEx();
                            }
                            break;

                        //力度-力度一体机
                        case "力度-力度一体机":
                            // For this name no text is parsed; deckg and bstate keep their held
                            // values and are published again below.
                            break;

                        //PBX-OS2X//整行数据为18位SXXXXXXX  此秤暂时未测试
                        case "顶尖-PBX-OS2X":
                            {
                                // Only the text before the first NUL character is examined.
                                string[] heaine = txt.Trim().Split('\0');

                                if (heaine.Length < 1)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return; //SZ020  请检查负载
                                }

                                // The status marker is the first "S"; if there is none, the first
                                // "U" is used. The seven characters after the marker hold the
                                // weight.
                                var dex = heaine[0].IndexOf("S") == -1 ? heaine[0].IndexOf("U") : heaine[0].IndexOf("S");
                                // Segments shorter than 15 characters, or with no marker, are
                                // rejected; the else branch sleeps and returns without publishing.
                                if(heaine[0].Length >= 15 && dex != -1)
                                {
                               // At least nine characters must follow the start of the marker,
                               // enough for the marker, seven weight characters and one more.
                               if (heaine[0].Length < dex + 9)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                        return;
                                    }
                                    if (heaine[0].Substring(dex, 1) == "S")
                                    {
                                        errMsg = "稳定";
                                        bstate = true;
                                    }
                                    else
                                    {
                                        errMsg = "不稳定";
                                        bstate = false;
                                    }
                                    if (heaine[0].Length >= dex + 9)
                                    {
                                        // For a segment such as "S  1.250kg...", Substring(1, 7)
                                        // gives "  1.250", which parses as 1.250 once spaces are
                                        // removed; a "-" anywhere in the whole frame makes the
                                        // value negative.
                                        string wei = heaine[0].Substring(dex + 1, 7);
                                        if (txt.Contains("-"))
                                            wei = "-" + wei;
                                        deckg = (wei.Replace(" ", "")).ToDecimalEx();
                                    }
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(100);
                                    listening = false;
                                    return;
                                }
                                break;
                            }
                        //增加排队锁  大华 锐箭
                        case "大华-ACS-A30AB":
                        case "锐箭-ACS-A30":
                        case "锐箭-JKS-1010":
                            // Lock shared with the other locked case and with every instance, so
                            // the duplicate check and lastDeckg are updated by one frame at a
                            // time.
                            lock(LockObj)
                            {
                                // While a positive stable weight is held, an identical frame
                                // leaves the switch without parsing, and the held values are still
                                // published below.
                                if (bstate && deckg > 0 && lastDeckgTxt == txt)
                                {
                                    break;
                                }
                                lastDeckgTxt = txt;
                                // Spaces and "\n\r" pairs become commas, so the weight is the
                                // first token of the frame.
                                string[] strArry = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                                //string[0]:重量
                                if (strArry == null) return;
                                // An empty first token or the token "000" is treated as no
                                // reading, and the method returns without publishing.
                                if (strArry.Length < 1 || (strArry[0].Length < 4 && strArry[0].Equals("000")) || strArry[0].Length<1)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return;
                                };
                                string wei = "0";
                                // Only tokens of exactly five or four characters are used. Any
                                // other length leaves wei as "0", which gives a zero weight and
                                // the unstable branch below.
                                if (strArry[0].Trim().Length == 5)
                                {
                                    wei = strArry[0].Trim().Substring(0, 5);
                                }
                                else if (strArry[0].Trim().Length == 4)
                                {
                                    wei = strArry[0].Trim().Substring(0, 4);
                                }
                                // The token is read as grams with its sign dropped, so "01250"
                                // becomes 1250 and then 1.250.
                                deckg = Math.Abs(wei.ToIntEx()) * 0.001m;
                                // Here deckg has already been set to 0, so a zero is published as
                                // unstable.
                                if (deckg == 0)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    errMsg = "不稳定";
                                    bstate = false;
                                    break;
                                }
                                if (deckg == lastDeckg)
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                            }

                            break;
                        // Same token parsing as the locked case above, but with no lock, no
                        // trimming of the token, no sign removal and no stability check, so bstate
                        // keeps its previous value.
                        case "浩顺T-75-80":
                            {
                                string[] strArry = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                                //string[0]:重量
                                if (strArry == null) return;
                                if (strArry.Length < 1 || (strArry[0].Length < 4 && strArry[0].Equals("000")) || strArry[0].Length < 1)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return;
                                };
                                string wei = "0";
                                if (strArry[0].Length == 5)
                                {
                                    wei = strArry[0].Substring(0, 5);
                                }
                                else if (strArry[0].Length == 4)
                                {
                                    wei = strArry[0].Substring(0, 4);
                                }
                                deckg = wei.ToIntEx() * 0.001m;
                            }
                            break;
                        //大华-ACS-A
                        case "大华-ACS-A":
                            lock (LockObj)
                            {
                                // While a positive stable weight is held, an identical frame is
                                // ignored here. A changed frame is parsed, and a zero reading
                                // clears bstate.
                                if (bstate && deckg > 0 && lastDeckgTxt == txt)
                                {
                                    break;
                                }
                                lastDeckgTxt = txt;

                                // Only "\n\r" pairs become commas here, so spaces stay inside the
                                // first token and are passed to ToIntEx as they are.
                                string[] strArry = txt.Trim().Replace("\n\r", ",").Split(',');
                                //string[0]:重量
                                if (strArry == null) return;
                                if (strArry.Length < 1)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return;
                                };

                                string wei = strArry[0];

                                // The token is read as grams: "1250" becomes 1.250.
                                decimal tempDec = wei.ToIntEx() * 0.001m;
                                // Unlike the case above, a zero reading leaves deckg at its held
                                // value and only clears bstate.
                                if (tempDec == 0)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    errMsg = "不稳定";
                                    bstate = false;
                                    break;
                                }
                                else
                                {
                                    deckg = tempDec;
                                }

                                if (deckg == lastDeckg)
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                    // A stable reading clears listening at once; the finally block
                                    // clears it again in any case.
                                    listening = false;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                            }
                            break;

                        case "七华-ACS-15":
                            {
                                // The first comma-separated token is read in hundredths, so "125"
                                // becomes 1.25; a zero reading leaves deckg as it was and clears
                                // bstate.
                                string[] strArry = txt.Trim().Replace("\n\r", ",").Split(',');
                                //string[0]:重量
                                if (strArry == null) return;
                                if (strArry.Length < 1)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return;
                                }
                                string wei = strArry[0];
                                decimal tempDec = wei.ToIntEx() * 0.01m;
                                if (tempDec == 0)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    errMsg = "不稳定";
                                    bstate = false;
                                    break;
                                }
                                else
                                {
                                    deckg = tempDec;
                                }
                        
                                if (deckg == lastDeckg)
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                lastDeckg = deckg;
                            }
                            break;
                        // Only the text before the first NUL is used, and it must have at least 10
                        // characters.
                        case "顶尖-PS1X":
                            {
                                string[] heaine = txt.Trim().Split('\0');

                                if (heaine.Length < 1)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return;
                                }
                                if (heaine[0].Length < 10) //S     UV121.3KG
                                {
                                    System.Threading.Thread.Sleep(100);
                                    return;
                                }

                                // Stable needs both an "S" and a "KG" or "kg" somewhere in the
                                // segment.
                                if (heaine[0].IndexOf("S") != -1 && (heaine[0].IndexOf("KG") != -1 || heaine[0].IndexOf("kg") != -1))
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                // Takes the seven characters after the first "S" and turns a comma
                                // decimal separator into a dot; with no "S", IndexOf gives -1 and
                                // the slice starts at position 0.
                                string wei = heaine[0].Substring(heaine[0].IndexOf("S") + 1, 7).Replace(',', '.');
                                deckg = wei.ToDecimalEx();
                            }
                            break;
                        case "建宇一体机":
                            {
                                // Double spaces and "\n\r" pairs become commas, and at least three
                                // fields are needed. The first field, with "N" removed, holds the
                                // status, and "ST" means stable. The second field, with a trailing
                                // "T" removed, is the weight.
                                var deckgList = txt.Trim().Replace("  ", ",").Replace("\n\r", ",").Split(',');
                                if (deckgList.Length < 3)
                                {
                                    return;
                                }
                                deckgList[0] = deckgList[0].Replace("N", "");
                                if (deckgList[0].IndexOf("ST") >= 0)
                                {
                                    errMsg = "稳定";
                                    bstate = true;
                                }
                                else
                                {
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                var wei = deckgList[1].Trim().TrimEnd(new char[] { 'T' });
                                deckg = wei.ToDecimalEx();
                            };
                            break;
                        case "ACS-SY(VIVA)":
                            {

                                decimal wei = 0;
                                if (txt.Trim().Length <= 0)
                                {
                                    return;
                                }
                                // The position of "02" decides stability; a frame that has no
                                // "02", or has it only at the very start, gives unstable with a
                                // weight of 0, and that zero is published.
                                int j = txt.IndexOf("02");
                                // Trimmed frames shorter than 11 characters return without
                                // publishing.
                                if (txt.Trim().Length < 11)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    errMsg = "不稳定";
                                    bstate = false;
                                    return;
                                }
                                if (j <= 0)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    errMsg = "不稳定";
                                    bstate = false;
                                }
                                else
                                {
                                    errMsg = "稳定";
                                    // Five characters at fixed offset 6 of the untrimmed frame are
                                    // read in thousandths, so "01250" becomes 1.250.
                                    wei = (txt.Substring(6, 5)).ToDecimalEx() / 1000;
                                    bstate = true;
                                }
                                deckg = wei.ToDecimalEx();
                            }
                            break;
                        case "寺冈DS-782":
                            {
                                decimal wei =0;
                                // Characters 0 to 1 hold the status, and characters 7 to 18 hold
                                // the weight as 12 hex digits.
                                var flog = txt.Substring(0, 2);//状态
                                var middle = txt.Substring(7, 12);//重量

                                // With a string argument the format specifier has no effect, so
                                // che equals the two status characters and p is the first of them;
                                // a "0" there means unstable.
                                var che = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:B}", flog);
                                var p = che[che.Length - 2];
                                var fog = p.ToString();
                                // Each pair of hex digits becomes one byte, so the 12 characters
                                // give 6 bytes, which are read as ASCII text and then parsed as a
                                // decimal.
                                var dd2 = new byte[middle.Length / 2];   //4个字符需要2个字节来存储
                                for (int ii = 0; ii < dd2.Length; ++ii)
                                {
                                    dd2[ii] = System.Convert.ToByte(middle.Substring(ii * 2, 2), 16);
                                }
                                wei = ((System.Text.Encoding.ASCII.GetString(dd2))).ToDecimalEx();
                                Utils.DeviceLog("结束接收串口数据：状态：" + fog + ",重量：" + wei.ToString() + "  ," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + "\r\n");
                                // On an unstable status the parsed weight is discarded and deckg
                                // keeps its held value.
                                if (fog == "0")
                                {
                                    System.Threading.Thread.Sleep(100);
                                    errMsg = "不稳定";
                                    bstate = false;
                                    break;
                                }
                                errMsg = "稳定";
                                deckg = wei;
                                bstate = true;
                                break;
                            }
                        // Other names publish the held values without parsing.
                        default:
                            break;
                    }              
                  //新增 扣重功能 只针对双向称重的设备进行处理
                    if (isDouWeight)
                    {
                        deckg = 2 * deckg;
                        halved = false;
                    }
                  
                    scaleResult.deckg = deckg;
                    scaleResult.bstate= bstate;
              
                    // A positive stable reading clears listening at once.
                    if (bstate && deckg > 0)
                    {
                        listening = false;
                    }

                    // Both events fire for every frame that reaches this point, including repeated
                    // frames that were skipped and zero readings that left deckg unchanged.
                    if(ChangeWeight!=null)
                    {
                        ChangeWeight(deckg);
                    }
                    if(State!=null)
                    {
                        State(deckg, bstate);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and never reach the port's event thread.
                Log.Error("SetUpdateData 异常："+ex.Message,ex);
            }
            finally
            {
                // Always clears listening so that CloseScaleConn cannot wait forever, and doubles
                // deckg back when a case returned before the doubling step.
                listening = false;
                if (halved) deckg = 2 * deckg;
            }
        }
        #endregion

        #region 初始化Dll称
        /// <summary>
        /// On .NET Framework this attribute lets the catch below receive corrupted-state
        /// exceptions, such as access violations raised inside native calls, which would otherwise
        /// skip managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void IntDllScale()
        {

            try
            {              
                Thread thread = null;
                //容大-AURORA-Y1
                if (scaleName == "容大-AURORA-Y1")
                {
                    // Any earlier connection is closed first. This model then opens on fixed port
                    // 4, whatever port is configured, and a handle of 0 counts as failure.
                    EBRongDa.pcbox_CloseComm();
                    int nHandle = EBRongDa.pcbox_InitAndOpenComm(4);
                    if (nHandle == 0)                 
                    {
                        scaleResult.bResult = false;
                        scaleResult.errMsg = "请检查串口com4是否被占用";
                        return;
                    }
                }               
                else if (scaleName == "容大-AURORA-Y2" || scaleName == "容大-AURORA-S1")
                {
                    // The callback is registered before the port opens; it writes into the same
                    // fields that the polling loop reads.
                    if (scaleName == "容大-AURORA-S1")
                    {
                        //注册回调
                        weightCallback = new GetWeightCallback(GetWeightFun);
                        IntPtr p = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(weightCallback);
                        EBRongDa.pcbox_GetWeightCallback(p);
                    }                
                    int nBaud = (baudRate).ToIntEx();
                    if (string.IsNullOrWhiteSpace(com)) com = "COM1";
                    // "COM3" becomes 3. Close is called before open, and a handle of 0 ends init
                    // with an error and starts no loop.
                    int nPort = (com.Replace("COM","")).ToIntEx();
                    EBRongDa.pcbox_CloseComm();
                    int nHandle = EBRongDa.pcbox_OpenComm(nPort, nBaud);
                    if (nHandle == 0)
                    {
                        scaleResult.bResult = false;
                        scaleResult.errMsg = "请检查串口com"+com+"是否被占用";
                        return;
                    }
                }
                else if (scaleName == "中科英泰-ACS-S系列")
                {
                    // This name opens fixed port 6 at 9600, whatever port and baud are configured.
                    EBYingTaiNew.CloseADCom_stdcall();
                    bool bSucceed = EBYingTaiNew.OpenADCom_stdcall(6,9600);
                }
                else if (scaleName == "顶尖-PS1XD" || scaleName == "顶尖-PS1X6"|| scaleName== "顶尖-PS1X-New")
                {
                    // Any earlier connection is closed, then the configured port and baud are
                    // opened.
                    EBDingJianNew.closeport();
                    bool bSucceed = EBDingJianNew.openport(com,baudRate.ToIntEx());
                }
                else if (scaleName == "顶尖-PBX-OS2系列")
                {
                    EBPBXOS2New.__Close();
                    bool bSucceed = EBPBXOS2New.__Open(com, baudRate.ToIntEx());
                }
                else if (scaleName == "映拓-ENTOAM")
                {
                    StringBuilder build = new StringBuilder(1024);
                    // The second argument is a model code passed to the same wrapper that the next
                    // branch uses with a different code; only a return of 1 counts as success.
                    int nRet = EBYingTuo.pcs_open(build, "002", com.ToStringEx(), baudRate);
                    if (nRet != 1)
                    {
                        scaleResult.bResult = false;
                        scaleResult.errMsg = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }
                else if (scaleName == "托利多-VIVA")
                {
                    StringBuilder build = new StringBuilder(1024);
                    int nRet = EBYingTuo.pcs_open(build, "015", com.ToStringEx(), baudRate);
                    if (nRet != 1)
                    {
                        scaleResult.bResult = false;
                        scaleResult.errMsg = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }
                else if (scaleName == "碧彩-E_TS")
                {
                    // A false return ends init with an error and starts no loop.
                    bool bSucceed = EBBiCai_PC.OpenByDll(com, baudRate);
                    if (!bSucceed)
                    {
                        scaleResult.bResult = false;
                        scaleResult.errMsg = "请检查串口com" + com + "是否被占用";
                        return;
                    }
                }
                else if (scaleName == "碧彩-XE800_PC")
                {
                    int port = com.Replace("COM", "").ToIntEx();
                    // The numeric port is taken from the name, and only a return of 1 counts as
                    // success.
                    int retStatus = EBBiCaiXE800_PC.sendPort(port, baudRate);
                    if (retStatus != 1)
                    {
                        scaleResult.bResult = false;
                        scaleResult.errMsg = "请检查串口com" + com + "是否被占用";
                        return;
                    }                 
                }
             
                // Picks the polling routine. Setting IsBackground after Start is allowed, and it
                // stops the thread from keeping the process alive.
                if (scaleName == "容大-AURORA-S1" || scaleName == "容大-AURORA-Y1" || scaleName == "容大-AURORA-Y2")
                {
                    thread = new Thread(new ThreadStart(SetUpdateDataRongDa));
                    thread.Start();
                    thread.IsBackground = true;
                }
                else if (scaleName == "龙飞-ACS-C6")
                {
                    thread = new Thread(new ThreadStart(SetUpdateDataLongFly));
                    thread.Start();
                    thread.IsBackground = true;
                }
                else if (scaleName == "中崎-MSART-A182")
                {
               
                    // The loop starts only when the connection opens; a failed open starts no loop
                    // and writes nothing to scaleResult.
                    if (EBZhongQi.OpenConnect(com,baudRate))
                    {
                        thread = new Thread(new ThreadStart(SetUpdateDataLongFly));
                        thread.Start();
                        thread.IsBackground = true;
                    }                  
                }
                else if (scaleName == "佰伦斯PC秤")
                {
                    StringBuilder resultStr = new StringBuilder(512);
                    StringBuilder closeResultStr = new StringBuilder(512);
                    // The terminal is closed first and then initialised; the loop starts only when
                    // init returns 0, and both results are logged with the text the call returned.
                    int close = EBBLS_PC.close_term_init(closeResultStr);
                    Log.Debug($"佰伦斯PC秤关闭初始化返回值:{close},errMsg:{closeResultStr.ToStringEx()}");
                    int result = EBBLS_PC.term_init(resultStr);
                    Log.Debug($"佰伦斯PC秤初始化返回值:{result},errMsg:{resultStr.ToStringEx()}");
                    if (result == 0)
                    {
                        thread = new Thread(new ThreadStart(SetUpdateDataDll));
                        thread.Start();
                        thread.IsBackground = true;
                    }
                }
                else
                {
                    // Every remaining name uses the general polling loop.
                    thread = new Thread(new ThreadStart(SetUpdateDataDll));
                    thread.Start();
                    thread.IsBackground = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including corrupted-state ones, are recorded in scaleResult and not
                // rethrown.
                scaleResult.bResult = false;
                scaleResult.errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Polls the driver chosen by scale name about every 200 ms, plus the time the call takes,
        /// until isContinue is cleared. The driver writes bstate, deckg and errMsg directly through
        /// ref; the loop then copies them into scaleResult and raises both events on each pass,
        /// even when the weight has not changed.
        /// </summary>
        private void SetUpdateDataDll()
        {
            // Declared outside the loop, so for a name with no driver call the flag keeps its
            // value from the previous pass, which is false on the first.
            bool bSucceed = false;
            string errMsg = string.Empty;
            Thread.Sleep(100);
            try
            {
                while (isContinue)
                {            
                    errMsg = string.Empty;
                    // Set around the driver call so that CloseScaleConn waits until the call
                    // returns.
                    listening = true;
                    switch (scaleName)
                    {
                        case "托利多-FreshWay-T":
                            {
                                // Because the call writes the fields through ref, deckg and bstate
                                // change in the middle of a pass, before scaleResult is updated.
                                bSucceed = EBFreshWay.GetStandard(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "中科英泰-ACS-S313":
                            {
                                bSucceed = EBYingTai.GetStandard(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "容大-AURORA-S1":
                            {
                                EBRongDa rd = new EBRongDa();
                                bSucceed = rd.GetStandard(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "中科英泰-ACS-S系列":
                            {
                                bSucceed = EBYingTaiNew.GetStandard(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "顶尖-PS1XD":
                            {
                                bSucceed = EBDingJianNew.GetStandard(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "顶尖-PS1X6":
                        case "顶尖-PS1X-New":
                            {
                                bSucceed = EBDingJianNew.GetStandardNew(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "顶尖-PBX-OS2系列":
                            {
                                bSucceed = EBPBXOS2New.GetWeight(ref bstate, ref deckg, ref errMsg);
                                break;
                            }             
                        case "ACS-SY":
                            {
                                break;
                            }
                        case "映拓-ENTOAM":
                        case "托利多-VIVA":
                            {
                                bSucceed = EBYingTuo.GetStandard(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "碧彩-E_TS":
                            {
                                bSucceed = EBBiCai_PC.GetWeightByDll(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "碧彩-XE800_PC":
                            {
                                bSucceed = EBBiCaiXE800_PC.GetWeight(ref bstate, ref deckg, ref errMsg);
                                break;
                            }
                        case "佰伦斯PC秤":
                            {
                             
                                bSucceed = EBBLS_PC.GetStandard(ref bstate, ref deckg, ref errMsg);
                                Log.Debug($"佰伦斯PC秤返回：状态：{bstate}，重量{deckg}");
                                break;
                            }
                        default:
                            break;
                    }                                                              
                    listening = false;
                    // On failure the stable flag is cleared and the driver's message gets a fixed
                    // prefix; deckg keeps whatever the call left in it.
                    if (!bSucceed)
                    {
                        bstate = false;
                        errMsg = "无法获取电子秤重量！"+errMsg;
                    }
                    scaleResult.bstate = bstate;
                    scaleResult.deckg = deckg;
                    scaleResult.errMsg = errMsg;
            
                    if (ChangeWeight != null)
                    {
                        ChangeWeight(deckg);
                    }
                    if (State != null)
                    {
                        State(deckg,bstate);
                    }
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop for good; only scaleResult records it.
                scaleResult.bResult = false;
                scaleResult.errMsg = "获取称重数据异常：" + ex.Message;
            }
        }

        /// <summary>
        /// Polls the driver every 500 ms after a one-second start delay, turns the integer net
        /// weight into a decimal and updates scaleResult. Unlike the general loop, it raises
        /// neither event.
        /// </summary>
        private void SetUpdateDataRongDa()
        {
            Thread.Sleep(1000);
            string msgErr = string.Empty;
            try
            {
                while (isContinue)
                {
                    // A return of 1 means the ref fields hold a fresh reading; the registered
                    // callback may also write these same fields between polls.
                    if (EBRongDa.pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable, ref AtZero, ref AtTare) == 1)
                    {
                        // The weight is split into a whole part and three decimal digits: 12345
                        // gives 12 and then 3, 4, 5, so "12.345"; 1005 gives "1.005".
                        int i1 = NetWeight / 1000;
                        int i2 = NetWeight % 1000;
                        int i3 = i2 / 100;
                        int i4 = i2 % 100;
                        i4 = i4 / 10;
                        int i5 = i2 % 10;
                        deckg = (i1.ToString() + "." + i3.ToString() + i4.ToString() + i5.ToString()).ToDecimalEx();
                        // Doubling is applied only to a positive stable reading, so an unstable
                        // reading is published at its single value.
                        if (deckg > 0 && IsStable > 0)
                        {
                            if (isDouWeight)
                            {
                                deckg =  2*deckg;
                            }
                            bstate = true;
                            msgErr = "稳定";
                        }
                        else
                        {
                            bstate = false;
                            msgErr = "不稳定";
                        }
                    }
                    else
                    {
                        // A failed call keeps the previous deckg and marks the reading unstable.
                        bstate = false;
                        msgErr = "无法获取电子秤重量！";
                    }
                    scaleResult.bstate = bstate;
                    scaleResult.deckg = deckg;
                    scaleResult.errMsg = msgErr;

                   
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                Log.Error("SetUpdateDataRongDa 异常："+ex.Message,ex);
            }
        }

        /// <summary>
        /// Polls one of two drivers every 500 ms after a one-second start delay, with the driver
        /// writing bstate and deckg through ref; its return values are ignored. It only updates
        /// scaleResult and raises no event.
        /// </summary>
        private void SetUpdateDataLongFly()
        {
            string msgErr = string.Empty;
            Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    msgErr = string.Empty;
                
                    switch (scaleName)
                    {
                        case "龙飞-ACS-C6":
                            EBLongFly.GetWeight(ref bstate, ref deckg, ref msgErr);
                            break;
                        case "中崎-MSART-A182":
                            EBZhongQi.GetWeight(ref bstate, ref deckg, ref msgErr);
                            break;
                    }

                    // A stable flag with a zero or negative weight is turned into unstable.
                    if (bstate)
                    {
                        if (deckg > 0)
                        {
                            scaleResult.bstate = true;
                        }
                        else
                        {
                            msgErr = "不稳定";
                            bstate = false;
                        }

                    }
                    else
                    {
                        // An unstable positive weight gets the unstable message; a zero or
                        // negative one gets the failure prefix in front of the driver's message.
                        if (deckg > 0)
                        {
                            msgErr = "不稳定";
                        }
                        else
                        {
                            msgErr = "无法获取电子秤重量！"+ msgErr;

                        }

                    }
                    //双向称重，重量×2
                    if (isDouWeight)
                    {
                        deckg = 2 * deckg;
                    }

                    scaleResult.bstate = bstate;
                    scaleResult.deckg = deckg;
                    scaleResult.errMsg = msgErr;

                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop for good and is recorded only in the error text.
                scaleResult.errMsg = "获取重量异常:" + ex.Message;
            }
        }
        #endregion

        #region 关闭CloseScaleCom
        /// <summary>
        /// 关闭com口称
        /// </summary>
        public void CloseScaleConn()
        {
            try
            {

                // Stops the polling loops; each one exits after its current sleep.
                isContinue = false;
                if (serialPort != null)
                {
                    // isClose makes SetUpdateData ignore new frames; the loop then waits until any
                    // parse in progress clears listening before the port is closed.
                    this.isClose = true;
                    while (listening)
                    { }
                    this.serialPort.Close();
                }
                if (syncPort != null)
                {
                    // After this port closes, isClose is reset here, unlike in the other branches.
                    this.isClose = true;
                    while (listening)
                    { }
                    bool isSuccess = syncPort.Close(false);
                    isClose = false;
                }
                else
                {
                    // Only these three names get a native close call here.
                    this.isClose = true;
                    while (listening)
                    { }
                    if (scaleName == "映拓-ENTOAM")
                    {
                        StringBuilder build = new StringBuilder(1024);
                        EBYingTuo.pcs_close(build);
                    }
                    if (scaleName == "托利多-VIVA")
                    {
                        StringBuilder build = new StringBuilder(1024);
                        EBYingTuo.pcs_close(build);
                    }
                    if (scaleName == "佰伦斯PC秤")
                    {
                        StringBuilder closeResultStr = new StringBuilder(512);
                        EBBLS_PC.close_term_init(closeResultStr);
                    }
                }
            }
            catch (Exception ex)
            {
                // Close errors are logged and not rethrown.
                Log.Error("CloseScaleConn异常："+ex.Message);
            }
        }

        /// <summary>
        /// 容大回调函数
        /// </summary>
        /// <param name="NetWeight"></param>
        /// <param name="TareWeight"></param>
        /// <param name="IsStable"></param>
        /// <param name="AtZero"></param>
        /// <param name="AtTare"></param>
        /// <param name="isOver"></param>
        private void GetWeightFun(int NetWeight, int TareWeight, int IsStable, int AtZero, int AtTare, int isOver)
        {
            // Called from native code with the latest reading; it stores the values in the shared
            // fields that the polling loop reads, and isOver is not kept.
            this.NetWeight = NetWeight;
            this.TareWeight = TareWeight;
            this.IsStable = IsStable;
            this.AtZero = AtZero;
            this.AtTare = AtTare;
        }
        #endregion

        #region 置零、去皮
        /// <summary>
        /// 去皮操作
        /// </summary>
        /// <param name="_scaleName"></param>
        /// <param name="msg"></param>
        public void Tare(string _scaleName, ref string msg)
        {
            // Starts from the failure text and switches on the name the caller passes, not on
            // scaleName; several labels list two spellings of the same device name.
            msg = "去皮失败";
            switch (_scaleName)
            {
                case "PBX-OS2系列":
                case "顶尖-PBX-OS2系列":
                    int retcode = EBPBXOS2New.__udeTare();
                    // For the native wrappers a return of 1, or true, counts as success.
                    if (retcode == 1)
                        msg = "去皮成功";
                    break;
                case "映拓-ENTOAM":
                    if (EBYingTuo.Pcs_send_tareclose())
                        msg = "去皮成功";
                    break;
                case "托利多-VIVA":
                    if (EBYingTuo.Pcs_send_tareclose())
                        msg = "去皮成功";
                    break;
                case "麟罗ACS-PC":
                case "麟罗-ACS-PC":
                    // If the port is not open, msg keeps the failure text.
                    if (serialPort != null && serialPort.IsOpen)
                    {                     
                        try
                        {
                            byte[] sendbytes = {
                                    0x01, 0x2, 0x54, 0x03, 0x04
                                };
                            // Drops any bytes still queued in either direction so that old data
                            // does not mix with the command.
                            serialPort.DiscardInBuffer();
                            serialPort.DiscardOutBuffer();
                            serialPort.Write(sendbytes, 0, sendbytes.Length);//发送去皮指令
                            // Success is reported as soon as Write returns; no reply from the
                            // scale is read.
                            msg = "去皮成功";

                        }
                        catch (Exception ex)
                        {
                            Log.Error($"Tare 异常：{ex.Message}", ex);
                            msg = "去皮失败";
                        }
                    }
                    break;
                case "碧彩XE800_PC":
                    int isSuccess = EBBiCaiXE800_PC.clearTare();
                    if (isSuccess == 1)
                        msg = "去皮成功";
                    break;
                case "佰伦斯PC秤":
                    if (EBBLS_PC.shelling_command())
                        msg = "去皮成功";
                    break;

                case "顶尖-PBX-OS2X":
                    int retcode_OS2X = EBPBXOS2X.__udeTare();
                    if (retcode_OS2X == 1)
                        msg = "去皮成功";
                    break;
                // Names with no tare command get a fixed "not supported" message.
                default: msg = "当前秤暂未对接去皮"; break;
            }

        }
        /// <summary>
        /// 置零操作
        /// </summary>
        /// <param name="_scaleName"></param>
        /// <param name="msg"></param>
        public void Zreo(string _scaleName, ref string msg)
        {
            // Same pattern as Tare: the failure text first, a switch on the caller's name, and
            // success on a return of 1 or true.
            msg = "置零失败";
            switch (_scaleName)
            {
                case "PBX-OS2系列":
                case "顶尖-PBX-OS2系列":
                    int retcode = EBPBXOS2New.__uCleart();
                    if (retcode == 1)
                        msg = "置零成功";
                    break;
                case "映拓-ENTOAM":
                    if (EBYingTuo.ClearZero())
                        msg = "置零成功";
                    break;
                case "托利多-VIVA":
                    if (EBYingTuo.ClearZero())
                        msg = "置零成功";
                    break;
                case "麟罗ACS-PC":
                case "麟罗-ACS-PC":
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        try
                        {
                            byte[] sendBbytes = {
                                    0x01, 0x2, 0x5A, 0x03, 0x04
                                };
                            serialPort.DiscardInBuffer();
                            serialPort.DiscardOutBuffer();
                            serialPort.Write(sendBbytes, 0, sendBbytes.Length);//发送置零指令
                            // As in Tare, success means only that the command bytes were written.
                            msg = "置零成功";
                        }
                        catch
                        {
                            // Write errors are swallowed without logging, unlike in Tare.
                            msg = "置零失败";
                        }
                    }
                    break;
                case "碧彩XE800_PC":
                    int isSuccess = EBBiCaiXE800_PC.SendZero();
                    if (isSuccess == 1)
                        msg = "置零成功";
                    break;
                case "佰伦斯PC秤":
                    if (EBBLS_PC.zero_set_command())
                        msg = "置零成功";
                    break;

                case "顶尖-PBX-OS2X":
                    int retcode_OS2X = EBPBXOS2X.__uCleart();
                    if (retcode_OS2X == 1)
                        msg = "置零成功";
                    break;
                // Names with no zero command get a fixed "not supported" message.
                default: msg = "当前秤暂未对接置零"; break;
            }

        }

     

        #endregion
    }
}
