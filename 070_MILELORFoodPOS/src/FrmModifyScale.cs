/*
 * Shows a weight, read from an electronic scale or typed on the on-screen keypad, and hands it
 * back to the caller as Result once it is confirmed. On Load the scale settings in PosConfig
 * choose the data path. Either a SerialPort is opened and its DataReceived handler parses each
 * text reply, or a vendor SDK port is opened and a background thread polls the weight in a loop.
 * Both paths write the shared fields deckg, bstate and strstate, then update txtResult and
 * lblState on the UI thread. When auto-confirm is on and the reading is stable and positive, they
 * call btnEnter_Click. That method, like Cancel, runs closeSerialPort, which clears isContinue to
 * end the polling loops and waits while listening is set before it closes the port.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using System.IO.Ports;
// The scale SDK wrappers of the Cloud device part (057) serve the Food scale screen too.
using EBDingJianNew = MILELOR.Cloud.POS.Device.EBDingJianNew;
using EBLongFly = MILELOR.Cloud.POS.Device.EBLongFly;
using EBPBXOS2New = MILELOR.Cloud.POS.Device.EBPBXOS2New;
using EBRongDa = MILELOR.Cloud.POS.Device.EBRongDa;
namespace MILELOR.Food.POS
{
    public partial class FrmModifyScale : Base.FormBase
    {
        /// <summary>
        /// Only checked in IntDllEB: when it is non-null, the state label shows a fetching-weight
        /// message before the SDK port is opened.
        /// </summary>
        bi_item obj;
        DateTime openTime;
        /// <summary>
        /// These five are out values that EBRongDa.pcbox_GetWeight fills by ref on each poll in
        /// SetUpdateDataRongDa; only NetWeight and IsStable are read afterwards.
        /// </summary>
        int NetWeight = 0;
        int TareWeight = 0;
        int IsStable = 0;
        int AtZero = 0;
        int AtTare = 0;
        /// <summary>
        /// Unit price; every reading multiplies deckg by it to give deAmt.
        /// </summary>
        Decimal dprice = 0.00m;
        /// <summary>
        /// Loaded from config in Load. While it is true, a stable reading above zero confirms the
        /// form through btnEnter_Click without a tap.
        /// </summary>
        bool isAutoEnter = false;
        /// <summary>
        ///设置类
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// 电子秤对象
        /// </summary>
        SerialPort serialPort = new SerialPort();
        SyncSerialPort sport=null;

        /// <summary>
        /// Text for lblState. It is written by the parsing or polling thread and read on the UI
        /// thread when the queued update runs.
        /// </summary>
        string strstate = string.Empty;
        /// <summary>
        /// Current weight. The SDK calls and the text parsers overwrite it, and it is doubled in
        /// place when IsDouWeight is set.
        /// </summary>
        public decimal deckg = 0.00m;
        public decimal deAmt = 0.00m;
        /// <summary>
        /// Stability flag. Together with deckg &gt; 0 it gates auto-confirm.
        /// </summary>
        bool bstate = false;
        /// <summary>
        /// Raw reading in SetIsConUpdateData, kept before oldkg is subtracted from deckg.
        /// </summary>
        decimal tempKg = 0.00m;
        /// <summary>
        ///是否关闭事件
        /// </summary>
        bool isClose = false;
        /// <summary>
        /// 是否通讯中
        /// </summary>
        bool listening = false;
        /// <summary>
        /// 实时通讯线程
        /// </summary>
        Thread threadScale = null;
        /// <summary>
        /// 称的类型
        /// </summary>
        string EbName = string.Empty;
        /// <summary>
        /// When true, Load switches the unit label. The weight doubling itself reads IsDouWeight
        /// from config directly.
        /// </summary>
        bool isDouble = false;
        /// <summary>
        /// Its decimal value is subtracted from stable readings in SetIsConUpdateData and
        /// SetIsConUpdateDataDll.
        /// </summary>
        string oldkg = "";//读酒店称的中间变量。
        /// <summary>
        /// Read from config in Load. With a positive oldkg it turns on the subtraction in
        /// SetIsConUpdateDataDll for one SDK scale.
        /// </summary>
        bool isConWeight = false;//当前酒店称是否为连称模式
        public OperType operType = OperType.Qnty;
        /// <summary>
        /// Weight or quantity parsed from txtResult in btnEnter_Click; the caller reads it after
        /// DialogResult.OK.
        /// </summary>
        public Decimal Result = 0.00m;
        bi_itemParam item = null;
        string untype = string.Empty;
        /// <summary>
        /// Starting quantity. When it is non-zero, Load pre-fills txtResult with it.
        /// </summary>
        decimal qty = 0.00m;
        /// <summary>
        /// 分包接收的数据缓存
        /// </summary>
        string strTemp = string.Empty;
        /// <summary>
        /// Previous reading. Scales that send no stability flag count a reading as stable when it
        /// equals this value, so the weight must repeat across two replies.
        /// </summary>
        decimal lastDeckg = 0.00m;
        /// <summary>
        /// Loop condition of the polling threads. closeSerialPort clears it, and so does each
        /// auto-confirm path before it calls btnEnter_Click, so the loop ends after the form
        /// closes.
        /// </summary>
        bool isContinue = true;
        /// <summary>
        /// 数量修改
        /// </summary>
        /// <param name="_item"></param>
        /// <param name="qty"></param>
        public FrmModifyScale(bi_itemParam _item,decimal qty)
        {
            // Both values are stored before InitializeComponent, because FrmNumKeys_Load reads
            // item and qty.
            item = _item;
            this.qty=qty;
            InitializeComponent();
            txtResult.Focus();
        }
        /// <summary>
        /// 主窗口内事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNumKeys_Load(object sender, EventArgs e)
        {
            // Read here, before the try block, so the unit label below can use it; it is read
            // again inside the try.
            isDouble = PosConfig.PosInstance.SelScaleShow.IsDouWeight;
            RegNumKey();
            pnlNumb.Focus();
            this.txtResult.Focus();
            // A non-zero starting quantity is shown and selected. The first digit typed through
            // SendKeys then replaces the whole text instead of being appended to it.
            if (qty != 0)
            {
                txtResult.Text = qty.ToStringEx();
                if (!string.IsNullOrWhiteSpace(item.unit_no))
                {
                    lblUnitNo.Text = "/" + item.unit_no;
                }
                if (isDouble)
                {
                    // Overrides the "/unit" label set just above when double weight is on.
                    lblUnitNo.Text = "斤(G)";
                }
                txtResult.SelectAll();
                txtResult.Focus();
            }
            // Any exception during scale setup is only logged, and the form stays open for manual
            // entry.
            try
            {
                isAutoEnter = PosConfig.PosInstance.SelScaleShow.IsAutoEnter;
                this.chkIsAutoEnter.Checked = isAutoEnter;
                string scalgeName = PosConfig.PosInstance.SelScaleShow.scalgeName;
                this.EbName = scalgeName;
                isDouble = PosConfig.PosInstance.SelScaleShow.IsDouWeight;
                isConWeight = PosConfig.PosInstance.SelScaleShow.IsConWeight;
                if (scalgeName == "大华ACS-A" || scalgeName == "PBX-OS2系列")
                {
                    this.txtResult.Visible = true;
                }
                // The scale name picks the data path: IntComEB for serial text replies or IntDllEB
                // for SDK polling. Some names start nothing and leave manual entry only, and
                // unknown names disable the auto-confirm toggle.
                switch (scalgeName)
                {
                    case "麟罗ACS-PC":
                    case "TCS-15系列收银一体机":
                    case "PBX-OS2X":
                    case "大华ACS-A": this.chkIsAutoEnter.Enabled = true; IntComEB(); break;
                    case "寺岗RM-5800":
                    case "寺冈5800II": break;
                    case "FreshWay-T":
                    case "ACS-S313":
                    case "容大AURORA-S1":
                    case "ACS-S系列":
                    case "容大AURORA-Y1":
                    case "LONGFLY ACS-C6":
                    case "PS1XD":
                    case "PS1X6":
                    case "PBX-OS2系列":
                    case "PS1X-New": IntDllEB(); break;
                    case "力度一体机": this.chkIsAutoEnter.Enabled = true; IntComEB(); break;
                    case "PS1X":
                    case "大华ACS-A30AB":
                        this.chkIsAutoEnter.Enabled = true; IntComEB(); break;
                    case "建宇一体机": break;
                    default: this.chkIsAutoEnter.Enabled = false; break;
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmModifyScale), ex); }
        }

        /// <summary>
        /// 注册键盘事件
        /// </summary>
        private void RegNumKey()
        {
            // Every ButtonEx on the keypad panel gets NumKey_Click except btnEnter. btnEnter
            // already has its own Click handler from the designer, and a second handler would run
            // btnEnter_Click twice on one tap.
            foreach (Control ctrl in pnlNumKey.Controls)
            {
                if (ctrl is ButtonEx)
                {
                    if (ctrl != btnEnter)
                        ctrl.Click += new EventHandler(NumKey_Click);
                }
            }
        }
        /// <summary>
        /// 界面单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumKey_Click(object sender, EventArgs e)
        {
            // The action comes from the button's Tag, not its Text. Digit tags, "00" and "." are
            // typed into the focused control with SendKeys, so "00" enters two zeros in txtResult.
            string tag = (((ButtonEx)sender).Tag).ToStringEx();
            switch (tag)
            {
                // The port is shut before the form closes so the reading thread and the
                // DataReceived handler stop writing to the controls.
                case "cancel":
                    this.closeSerialPort(sender, e);
                    this.Close();
                    this.DialogResult = DialogResult.No;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "enter":
                    btnEnter_Click(sender, e);
                    break;
                default:
                    SendKeys.Send(tag);
                    break;
            }
        }
        /// <summary>
        /// Empty or whitespace text gives 0, and any Result of 0 or less shows a message and keeps
        /// the form open. The polling thread also calls this method with null arguments, so sender
        /// and e must not be used here.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtResult.Text)) Result = txtResult.Text.TryDecimal(); else Result = 0.00m;
            if (Result <= 0.00m)
            {
                MessageBoxEx.Show("数量必须大于0！");
                return;
            }
            // Saving the toggle to Config.xml on each confirm is what makes the next Load start
            // with the same auto-confirm setting.
            PosConfig.PosInstance.SelScaleShow.IsAutoEnter = chkIsAutoEnter.Checked;
            Xml.SaveConfig(PosConfig.PosInstance, "", @"Config.xml");

            // DialogResult is set before the port is closed and the form shut, so the caller sees
            // OK.
            DialogResult = DialogResult.OK;
            this.closeSerialPort(sender, e);
            this.Close();
        }
        private void txtResult_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the text box confirms the same way as the confirm button.
            if (e.KeyCode == Keys.Enter)
            {
                btnEnter_Click(sender, e);
            }
        }

        #region 

        /// <summary>
        /// 初始化通讯方式的电子秤
        /// </summary>
        private void IntComEB()
        {
            try
            {
                #region 通讯方式的电子秤
                // Defaults are written back into the config object, not only into the port. An
                // empty BaudRate becomes "9600" there and is saved by the next SaveConfig in
                // btnEnter_Click.
                if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.SelScaleShow.BaudRate))
                    PosConfig.PosInstance.SelScaleShow.BaudRate = "9600";
                this.serialPort.BaudRate = PosConfig.PosInstance.SelScaleShow.BaudRate.ToIntEx();

                if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.SelScaleShow.SerialPort))
                    PosConfig.PosInstance.SelScaleShow.SerialPort = "COM1";

                this.serialPort.PortName = PosConfig.PosInstance.SelScaleShow.SerialPort;
                Log.WriteDebug(string.Format("波特率为：{0} com口为：{1}", PosConfig.PosInstance.SelScaleShow.BaudRate.ToIntEx(), PosConfig.PosInstance.SelScaleShow.SerialPort));
                // No parity and one stop bit; data bits stay at the SerialPort default of 8.
                this.serialPort.Parity = Parity.None;
                this.serialPort.StopBits = StopBits.One;
                // SerialPort raises DataReceived on a secondary thread, which is why the parsers
                // marshal their control updates with BeginInvoke.
                this.serialPort.DataReceived += new SerialDataReceivedEventHandler(Sp_DataReceived);
                // A threshold of 1 raises the event as soon as any byte arrives, so one scale
                // reply can come in several pieces. Sp_DataReceived buffers the pieces in strTemp
                // for the scales that need it.
                this.serialPort.ReceivedBytesThreshold = 1;
                try
                {
                    Log.WriteDebug("电子秤 准备打开。。。。" + PosConfig.PosInstance.SelScaleShow.SerialPort);
                    this.serialPort.Open();
                    Log.WriteDebug("电子秤 打开完成。。。。" + PosConfig.PosInstance.SelScaleShow.SerialPort);
                }
                catch (Exception ex) { 
                   
                    // An open failure shows a message and returns without a data source, so the
                    // form then works by manual entry only.
                    MessageBoxEx.Show(this,"打开端口失败");
                    Log.WriteLog(typeof(FrmModifyScale), ex); return;
                }
                #endregion
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmModifyScale), ex); }
        }

        /// <summary>
        /// 动态链接的电子秤
        /// </summary>
        private void IntDllEB()
        {
            // Each SDK branch closes its port and then opens it again before a polling thread
            // starts. Names with no branch here still get a polling thread.
            try
            {
                if (obj != null)
                {
                    lblState.Text = "正在获取重量...";
                }
                if (EbName == "容大AURORA-S1")
                {
                    EBRongDa.pcbox_CloseComm();
                    // Fixed port number 2 here and 4 in the next branch. A return value of 0 shows
                    // a port-busy message and returns before any thread starts.
                    int t = EBRongDa.pcbox_InitAndOpenComm(2);
                    if (t == 0)
                    {
                        lblState.Text = "请检查串口com2是否被占用";
                        return;
                    }
                }
                else if (EbName == "容大AURORA-Y1")
                {
                    EBRongDa.pcbox_CloseComm();
                    int t = EBRongDa.pcbox_InitAndOpenComm(4);
                    if (t == 0)
                    {
                        lblState.Text = "请检查串口com4是否被占用";
                        return;
                    }
                }
                else if (EbName == "ACS-S系列")
                {
                    EBYingTaiNew.CloseADCom_stdcall();
                    bool bo = EBYingTaiNew.OpenADCom_stdcall(6, 9600);
                }
                else if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PS1X-New")
                {
                    string sport = PosConfig.PosInstance.SelScaleShow.SerialPort;
                    int bt = PosConfig.PosInstance.SelScaleShow.BaudRate.ToIntEx();
                    EBDingJianNew.closeport();
                    bool b = EBDingJianNew.openport(sport, bt);
                }
                else if (EbName == "PBX-OS2系列")
                {
                    string sport = PosConfig.PosInstance.SelScaleShow.SerialPort;
                    int bt = PosConfig.PosInstance.SelScaleShow.BaudRate.ToIntEx();
                    EBPBXOS2New.__Close();
                    bool b = EBPBXOS2New.__Open(sport, bt);
                }

                // Two scale names are polled by SetUpdateDataRongDa and one by
                // SetUpdateDataLongFly. Every other name, including those that opened no port
                // above, falls through to SetUpdateDataDll.
                if (EbName == "容大AURORA-S1" || EbName == "容大AURORA-Y1")
                {
                    threadScale = new Thread(new ThreadStart(SetUpdateDataRongDa));
                    threadScale.Start();
                    threadScale.IsBackground = true;
                }
                else if (EbName == "LONGFLY ACS-C6")
                {
                    threadScale = new Thread(new ThreadStart(SetUpdateDataLongFly));
                    threadScale.Start();
                    threadScale.IsBackground = true;
                }
                else
                {
                    threadScale = new Thread(new ThreadStart(SetUpdateDataDll));
                    threadScale.Start();
                    threadScale.IsBackground = true;
                }
            }
            catch (Exception ex) { Log.OperLog("异常" + ex); Log.WriteLog(typeof(FrmModifyScale), ex); }
        }

        /// <summary>
        /// 电子称事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string txt = string.Empty;
                //建宇称
                if (PosConfig.PosInstance.SelScaleShow.scalgeName.Trim().Equals("建宇一体机"))
                {
                    var bfRead = sport.ReadSync(false, 1000, false);
                    txt = System.Text.Encoding.ASCII.GetString(bfRead);
                }
                else
                {
                    // ReadExisting returns only what is buffered at that moment, which may be part
                    // of a reply.
                    txt = serialPort.ReadExisting();
                }

                if (EbName == "大华ACS-A")
                {
                    // This scale name is parsed in continuous-weighing mode, which subtracts
                    // oldkg, instead of going through SetUpdateData.
                    SetIsConUpdateData(txt);
                }
                else
                {
                    // Scale names not listed in this switch have their received text dropped
                    // without parsing.
                    switch (PosConfig.PosInstance.SelScaleShow.scalgeName.Trim())
                    {
                        case "TCS-15系列收银一体机":
                        case "PBX-OS2X":
                        case "大华ACS-A":
                        case "PS1X":
                        case "大华ACS-A30AB":
                        case "建宇一体机": SetUpdateData(txt); break;
                        case "麟罗ACS-PC"://麟罗001 ,8.800,8.825,8.800,8.800 KG 52 .
                        case "力度一体机":
                            // Pieces are appended until the buffer holds a "\r" past its first
                            // character. The whole buffer is then parsed once and cleared, so a
                            // reply split into two reads is handled as one.
                            strTemp += txt;
                            //处理字符分包
                            if (strTemp.ToLower().IndexOf("\r") > 0)
                            {
                                SetUpdateData(strTemp);
                                strTemp = "";
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
            }
        }

        /// <summary>
        /// 通讯称用实时获取通讯数据
        /// </summary>
        /// <param name="txt"></param>
        private void SetUpdateData(string txt)
        {
            // The isClose check lets closeSerialPort stop new parsing. The listening flag, cleared
            // in finally even on early returns, is what closeSerialPort waits on.
            try
            {
                if (isClose) return;
                this.listening = true;//开始通讯
                // Empty text or a lone "0" is ignored and leaves the last weight and state in
                // place.
                if (string.IsNullOrEmpty(txt) || txt == "0")
                {
                    return;
                }
                Log.WriteDebug("实时通讯秤，接收信息为：" + txt);
                switch (PosConfig.PosInstance.SelScaleShow.scalgeName.Trim())
                {
                    // The reply holds digits only, and a decimal point is inserted three
                    // characters from the end. The sample "045903" becomes the text "045.903"
                    // before ToDecimal.
                    case "TCS-15系列收银一体机"://045903 .    
                        Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        string strSource = txt;
                        this.deckg = (strSource.Insert(strSource.Length - 3, ".").ToDecimal());
                       
                        if (deckg == lastDeckg)  //上次的重量和现在的重量一样，判定当前重量为稳定
                        {
                            strstate = "稳定"; bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定"; bstate = false;
                        }
                        lastDeckg = deckg;
                        Log.WriteDebug("deckg" + deckg.ToString());
                        break;//OK

                    case "麟罗ACS-PC":
                        //麟罗001 ,8.800,8.825,8.800,8.800 KG 52 . 20171214 测试返回 ST,GS,+   2.975KG
                        string[] arr = txt.Split(',');
                        // Fewer than three comma fields means an incomplete reply, and nothing is
                        // updated.
                        if (arr.Length < 3)
                        {
                            return;
                        }
                        if (arr[0] == "ST") //稳定
                        {
                            strstate = "稳定"; bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定"; bstate = false;
                        }
                        // With the sample "ST,GS,+   2.975KG", field 2 is "+   2.975KG". Removing
                        // "+" and cutting at "KG" leaves "   2.975" for ToDecimal. A field without
                        // "KG" makes Remove throw, and the catch only logs it.
                        string kg = arr[2].Replace("+", "");
                        deckg = kg.Remove(kg.IndexOf("KG")).ToDecimal();
                        break;//OK

                    case "力度一体机":
                        //"001  0.315KG  0.00元    "
                        string[] lstlen = txt.Split(',');
                        if (lstlen.Length < 3)
                        {
                            return;
                        }
                        // Stability is marked by a configurable flag text; the reading is stable
                        // when the first field contains it.
                        string str = MILELOR.Food.Model.PosConfig.PosInstance.SelScaleShow.StateFlag;
                        if (lstlen[0].IndexOf(str) >= 0)
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        // The third field, trimmed and with "KG" removed, is the weight.
                        string remkg = lstlen[2].Trim().TrimStart();
                        deckg = remkg.Replace("KG", "").ToDecimal();
                        break;

                    case "PBX-OS2X": //strlendb小于15,读不到数据
                        string[] lstlen1 = txt.Trim().Split('\0');
                        Log.WriteDebug("lstlen：" + lstlen1.Length);
                        if (lstlen1.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        Log.WriteDebug("kglen：" + lstlen1[0].Length);
                        Log.WriteDebug("arrtxt：" + lstlen1[0]);
                        // Only 15-character frames are used. The character at index 2 being "S"
                        // marks stability, and the six characters from index 4 are the weight. Bad
                        // frames sleep 100 ms on the receiving thread and are skipped.
                        if (lstlen1[0].Length != 15)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        Log.WriteDebug("strstate：" + lstlen1[0].Substring(2, 1));
                        if (lstlen1[0].Substring(2, 1) == "S") { strstate = "稳定"; bstate = true; } else { strstate = "不稳定"; bstate = false; }
                        Log.WriteDebug("strkg：" + lstlen1[0].Substring(4, 6));
                        string kgtxt = lstlen1[0].Substring(4, 6);
                        deckg = kgtxt.ToDecimal();
                        break;
                    case "大华ACS-A30AB":
                        Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // Spaces and "\n\r" become commas. The first token must have at least four
                        // characters and not be "000", and only its first four characters are
                        // used.
                        string[] arrtxt = txt.Trim().Replace(" ", ",").Replace("\n\r", ",").Split(',');
                        if (arrtxt == null) return;
                        if (arrtxt.Length < 1 || (arrtxt[0].Length < 4 || arrtxt[0].Equals("000")) || arrtxt[0].Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        string strkg = arrtxt[0].Substring(0, 4);
                        // The four characters are read as an integer and scaled by 0.001, so
                        // "1250" gives 1.250.
                        this.deckg = (strkg.ToIntEx()) * 0.001m;
                        // A zero reading is never marked stable and does not update lastDeckg.
                        if (deckg == 0)
                        {
                            Thread.Sleep(100); strstate = "不稳定"; bstate = false;
                        }
                        else
                        {
                            if (deckg == lastDeckg)  //上次的重量和现在的重量一样，判定当前重量为稳定
                            {
                                strstate = "稳定"; bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定"; bstate = false;
                            }
                            lastDeckg = deckg;
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "大华ACS-A":
                        Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        string[] arrtxta = txt.Trim().Replace("\n\r", ",").Split(',');
                        if (arrtxta == null) return;
                        if (arrtxta.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }

                        string sesla = arrtxta[0];
                        // The whole first token is read as an integer and scaled by 0.001. When
                        // this gives zero, deckg is not assigned and keeps the previous weight,
                        // while the state becomes unstable.
                        decimal kgint = (sesla.ToIntEx()) * 0.001m;
                        if (kgint == 0)
                        {
                            Thread.Sleep(100); strstate = "不稳定"; bstate = false;
                        }
                        else
                        {
                            this.deckg = kgint;
                            if (deckg == lastDeckg)  //上次的重量和现在的重量一样，判定当前重量为稳定
                            {
                                strstate = "稳定"; bstate = true;
                            }
                            else
                            {
                                strstate = "不稳定"; bstate = false;
                            }
                            lastDeckg = deckg;
                            Log.WriteDebug("deckg" + deckg.ToString());
                        }
                        break;
                    case "PS1X":
                        string[] strlen = txt.Trim().Split('\0');
                        if (strlen.Length < 1)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }

                        // Frames shorter than ten characters are skipped after a 100 ms sleep.
                        if (strlen[0].Length < 10)
                        {
                            System.Threading.Thread.Sleep(100);
                            return;
                        }
                        // A stable reading needs both "S" and "KG" in the frame.
                        if (strlen[0].IndexOf("S") != -1 && strlen[0].IndexOf("KG") != -1) { strstate = "稳定"; bstate = true; } else { strstate = "不稳定"; bstate = false; }
                        // The weight is the seven characters after the first "S", with a decimal
                        // comma turned into a point. With no "S", IndexOf gives -1 and the read
                        // starts at character 0. Fewer than seven characters make Substring throw,
                        // and the catch only logs it.
                        string str1 = strlen[0].Substring(strlen[0].IndexOf("S") + 1, 7).Replace(',', '.');
                        deckg = str1.ToDecimal();
                        break;
                    case "建宇一体机":
                        Log.WriteDebug("实体称接收数据:" + txt);
                        string[] txtarr = txt.Trim().Replace("  ", ",").Replace("\n\r", ",").Split(',');
                        // The frame is split on double spaces and "\n\r", and fewer than three
                        // tokens means it is incomplete. The second token, without its trailing
                        // "T", is the weight.
                        if (txtarr.Length < 3)
                        {
                            return;
                        }
                        txtarr[0] = txtarr[0].Replace("N", "");    // 包含稳定态  NN    ST    0.999 kg   
                        if (txtarr[0].IndexOf("ST") >= 0) { strstate = "稳定"; bstate = true; } else { strstate = "不稳定"; bstate = false; }
                        string s1 = txtarr[1].Trim().TrimEnd('T');
                        deckg = s1.ToDecimal();
                        break;
                }
                // Double weight adds the reading to itself, so 0.750 becomes 1.500. This runs
                // after parsing, so deAmt uses the doubled value.
                if (PosConfig.PosInstance.SelScaleShow.IsDouWeight)
                {
                    deckg += deckg;
                }
                deAmt = deckg * dprice;

                // Off the UI thread the update is queued with BeginInvoke, and this handler
                // returns without waiting. The lambda reads deckg and strstate when it runs on the
                // UI thread.
                if (!this.InvokeRequired)
                {
                    this.txtResult.Text = deckg.ToString("0.000");
                    this.lblState.Text = strstate;

                    // Auto-confirm goes through btnEnter_Click, which validates, saves the toggle,
                    // closes the port and closes the form.
                    if (isAutoEnter && bstate && deckg > 0m)
                    {
                        this.btnEnter_Click(btnEnter, new EventArgs());
                    }

                }
                else
                {
                    this.BeginInvoke(new ThreadStart(() =>
                    {
                        this.txtResult.Text = deckg.ToString("0.000"); this.lblState.Text = strstate;
                        this.deAmt = deckg * dprice;

                        if (isAutoEnter && bstate && deckg > 0m)
                        {
                            this.btnEnter_Click(btnEnter, new EventArgs());
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
            }
            finally
            {
                listening = false;
            }
        }

        /// <summary>
        /// 设置连称重量,实时获取通讯数据
        /// </summary>
        /// <param name="txt"></param>
        private void SetIsConUpdateData(string txt)
        {
            // Continuous weighing: a reading counts only when it matches the previous raw reading,
            // and oldkg is then subtracted from it. For example, a token "1250" gives 1.250; if
            // the last raw value was also 1.250 and oldkg is 0.500, deckg becomes 0.750 and is
            // stable.
            try
            {
                if (isClose) return;
                this.listening = true;//开始通讯
                if (string.IsNullOrEmpty(txt) || txt == "0")
                {
                    return;
                }
                Log.WriteDebug("实时通讯秤，接收信息为：" + txt);
                Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据：" + txt);
                string[] arrtxt = txt.Trim().Replace("\n\r", ",").Split(',');
                if (arrtxt == null) return;
                if (arrtxt.Length < 1)
                {
                    System.Threading.Thread.Sleep(100);
                    return;
                }

                string sesla = arrtxt[0];
                this.deckg = (sesla.ToIntEx()) * 0.001m;
                tempKg = this.deckg;
                if (this.deckg == 0) {
                    Thread.Sleep(100);
                    strstate = "不稳定"; bstate = false;
                }
                else
                {
                    if (tempKg == lastDeckg)  //上次的重量和现在的重量一样，判定当前重量为稳定
                    {
                        if (this.deckg - oldkg.ToDecimal() > 0m)
                        {
                            this.deckg -= oldkg.ToDecimal();
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            // When the reading is not above oldkg, the state shows a
                            // negative-or-zero warning and the reading stays unstable.
                            strstate = "读取重量为负或为零点,请检查...";
                            bstate = false;
                        }
                    }
                    else
                    {
                        strstate = "不稳定"; bstate = false;
                    }
                    // lastDeckg keeps the raw reading, not the net one, so stability compares raw
                    // values across replies.
                    lastDeckg = tempKg;
                    Log.WriteDebug("称台重量tempKg" + tempKg.ToString());
                }

                if (PosConfig.PosInstance.SelScaleShow.IsDouWeight)
                {
                    deckg += deckg;
                }
                deAmt = deckg * dprice;

                if (!this.InvokeRequired)
                {
                    this.txtResult.Text = tempKg.ToString("0.000"); this.lblState.Text = strstate;

                    if (isAutoEnter && bstate && deckg > 0m)
                    {
                        this.btnEnter_Click(btnEnter, new EventArgs());
                    }
                }
                else
                {
                    this.BeginInvoke(new ThreadStart(() =>
                    {
                        this.txtResult.Text = deckg.ToString("0.000"); this.lblState.Text = strstate;
                        this.deAmt = deckg * dprice;

                        if (isAutoEnter && bstate && deckg > 0m)
                        {
                            this.btnEnter_Click(btnEnter, new EventArgs());
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
            }
            finally
            {
                listening = false;
            }
        }

        /// <summary>
        /// 类型称设置连称重量
        /// </summary>
        private void SetIsConUpdateDataDll()
        {
            // Runs only for a stable reading above zero, and subtracts oldkg in place. When the
            // reading is not above oldkg, the warning state is set and bstate is cleared, which
            // also blocks auto-confirm.
            if (bstate && this.deckg > 0.00m)
            {
                if (this.deckg - oldkg.ToDecimal() > 0m)
                {
                    this.deckg -= oldkg.ToDecimal();
                    bstate = true;
                }
                else
                {
                    strstate = "读取重量为负或为零点,请检查...";
                    bstate = false;
                }
            }
        }

        /// <summary>
        /// 实时获取动态类型重量的
        /// </summary>
        private void SetUpdateDataDll()
        {
            // The SDK port was just opened in IntDllEB, and the one-second sleep comes before the
            // first read. Each SDK call fills bstate, deckg and info by ref.
            bool b = false;
            string info = string.Empty;
            string strres = string.Empty;
            System.Threading.Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    info = string.Empty;
                    listening = true;
                    // A name without a case makes no call and reuses b from the previous pass,
                    // which starts false. Such a name therefore shows the cannot-get-weight
                    // message on each pass.
                    switch (EbName)
                    {
                        case "FreshWay-T":
                            b = EBFreshWay.GetStandard(ref bstate, ref deckg, ref info);
                            break;
                        case "ACS-S313":
                            b = EBYingTai.GetStandard(ref bstate, ref deckg, ref info);
                            break;
                        case "容大AURORA-S1":
                            EBRongDa rd = new EBRongDa();
                            b = rd.GetStandard(ref bstate, ref deckg, ref info);
                            Log.WriteDebug("容大AURORA-S1接收数据 bstate:" + bstate.ToString() + " ;deckg:  " + deckg.ToString());
                            break;
                        case "ACS-S系列":
                            b = EBYingTaiNew.GetStandard(ref bstate, ref deckg, ref info);
                            break;
                        case "PS1XD":
                            b = EBDingJianNew.GetStandard(ref bstate, ref deckg, ref info);
                            break;
                        case "PS1X6":
                        case "PS1X-New":
                             b = EBDingJianNew.GetStandardNew(ref bstate, ref deckg, ref info);
                            break;
                        case "PBX-OS2系列":
                            b = EBPBXOS2New.GetWeight(ref bstate, ref deckg, ref info, ref strres);
                            break;
                    }
                    // listening covers only the SDK call. It is already false when the UI update
                    // below calls btnEnter_Click, so the wait loop in closeSerialPort does not
                    // block on this thread.
                    listening = false;
                    if (b)
                    {
                        // Continuous mode applies only to one SDK scale and only when oldkg holds
                        // a positive value.
                        if (isConWeight && EbName == "PBX-OS2系列" && this.oldkg.ToDecimal() > 0m) SetIsConUpdateDataDll();

                        // For these three names an unstable reading shows the SDK's info text,
                        // when there is one, instead of the generic unstable message. That info
                        // text is used for only one of the three names.
                        if (EbName == "PS1XD" || EbName == "PS1X6" || EbName == "PBX-OS2系列")
                        {
                            if (this.deckg > 0.00m && bstate)
                            {
                                // Only the doubling depends on IsDouWeight. The two assignments
                                // after it run for every stable positive reading.
                                if (PosConfig.PosInstance.SelScaleShow.IsDouWeight) deckg += deckg; bstate = true; strstate = "稳定";
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(info) && EbName == "PBX-OS2系列") strstate = info;
                                else strstate = "不稳定";
                                bstate = false;
                            }
                        }
                        else
                        {
                            if (this.deckg > 0.00m && bstate)
                            {
                                if (PosConfig.PosInstance.SelScaleShow.IsDouWeight) deckg += deckg; bstate = true; strstate = "稳定";
                            }
                            else { strstate = "不稳定"; bstate = false; }
                        }
                    }
                    else
                    {
                        // A failed SDK call clears stability and shows the cannot-get-weight
                        // message with the SDK's info text appended.
                        bstate = false;
                        strstate = "无法获取电子秤重量！" + info;
                    }

                    try
                    {
                        // Invoke is synchronous, so the thread waits until the UI has shown the
                        // new state before it moves on.
                        if (lblState.InvokeRequired)
                        {
                            lblState.Invoke(new ThreadStart(delegate
                            {
                                lblState.Text = strstate;
                                lblState.Update();
                            }));
                        }
                        else
                        {
                            lblState.Text = strstate;
                            lblState.Update();
                        }
                        // When auto-confirm fires inside this Invoke, isContinue is cleared first,
                        // so the loop ends after btnEnter_Click has closed the form.
                        if (this.txtResult.InvokeRequired)
                        {
                            this.txtResult.Invoke(new ThreadStart(delegate
                            {
                                txtResult.Text = deckg.ToString("0.000");
                                txtResult.Update();
                                if (isAutoEnter && bstate && deckg > 0m)
                                {
                                    isContinue = false;
                                    this.btnEnter_Click(null, null);
                                }
                            }));
                            // The one-second pause is only on the Invoke path, which sets the
                            // polling rate when the loop runs off the UI thread.
                            System.Threading.Thread.Sleep(1000);
                        }
                        else
                        {
                            txtResult.Text = deckg.ToString("0.000");
                            txtResult.Update();

                            if (isAutoEnter && bstate && deckg > 0m)
                            {
                                isContinue = false;
                                this.btnEnter_Click(null, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmModifyScale), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the inner try ends polling for good and shows the error
                // with the last info text.
                isContinue = false;
                Log.WriteLog(typeof(FrmModifyScale), ex);
                MessageBoxEx.Show(this, "获取数据异常" + info);
            }
        }

        /// <summary>
        /// 实时获取容大重量
        /// </summary>
        private void SetUpdateDataRongDa()
        {
            // The loop has no pause of its own. Each pass reads the weight and passes the result
            // to SetResultDate.
            System.Threading.Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    // A return of 1 means a reading was obtained; any other value marks the scale
                    // as unreadable for this pass.
                    if (EBRongDa.pcbox_GetWeight(ref NetWeight, ref TareWeight, ref IsStable, ref AtZero, ref AtTare) == 1)//当称台重量发生变化时，读取中间数据
                    {
                        //====求出实际的重量
                        int qw = NetWeight / 1000;
                        int bsws = NetWeight % 1000;
                        int bw = bsws / 100;
                        int ssw = bsws % 100;
                        ssw = ssw / 10;
                        int gw = bsws % 10;
                        // NetWeight is split into a whole part and three decimal digits and
                        // rebuilt as text. For example, 12345 gives qw 12, bsws 345, bw 3, ssw 4
                        // and gw 5, so "12.345". 1050 gives "1.050".
                        deckg = (qw + "." + bw + ssw + gw).ToDecimal();
                        //=====再获取稳定标识（存在称台稳定但数据不稳定的情况）
                        if (deckg > 0.00m && IsStable > 0)
                        {
                            // A positive weight with the scale's IsStable flag above zero counts
                            // as stable; anything else is marked unstable.
                            bstate = true;
                            strstate = "稳定";
                        }
                        else { strstate = "不稳定"; bstate = false; }
                    }
                    else
                    {
                        bstate = false;
                        strstate = "无法获取电子秤重量！";
                    }

                    SetResultDate();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
            }
        }

        /// <summary>
        /// 实时获取LONGFLY称台重量
        /// </summary>
        private void SetUpdateDataLongFly()
        {
            string info = string.Empty;
            System.Threading.Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    info = string.Empty;
                    // The return value is not used. Stability comes only from the bstate filled by
                    // ref.
                    EBLongFly.GetWeight(ref bstate, ref deckg, ref info);
                    // A stable flag with zero weight is downgraded to unstable, so auto-confirm
                    // cannot fire on an empty scale.
                    if (bstate)
                    {
                        if (deckg > 0.00m) { strstate = "稳定"; }
                        else { strstate = "不稳定"; bstate = false; }
                    }
                    else
                    {
                        // Without the stable flag, a positive weight shows as unstable. A zero
                        // weight shows the cannot-get-weight message with the SDK's info text.
                        if (deckg > 0.00m) { strstate = "不稳定"; } else { strstate = "无法获取电子秤重量！" + info; }
                    }
                    SetResultDate();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
                MessageBoxEx.Show(this, "获取数据异常" + info);
            }
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeSerialPort(object sender, EventArgs e)
        {
            // Also the Click handler of the title-bar close button. Clearing isContinue first ends
            // the polling loops, and isClose makes SetUpdateData and SetIsConUpdateData return at
            // once while the port closes.
            try
            {
                this.isContinue = false;
                if (this.serialPort != null)
                {
                    Log.WriteDebug("触发关闭窗口事件");
                    this.isClose = true;
                    // DoEvents keeps the UI thread pumping messages, so updates queued by the
                    // reading thread can still run while this waits for listening to drop.
                    while (this.listening)
                        Application.DoEvents();//通过轮询实现主线程等待子线程完成操作后再退出循环
                    this.serialPort.Close();
                    this.isClose = false;
                    Log.WriteDebug("关闭com");
                }
                else
                {
                    this.isClose = true;
                    while (this.listening)
                        Application.DoEvents();
                    Log.WriteDebug("触发关闭窗口事件pcbox_CloseComm");
                    Log.WriteDebug("关闭窗口事件pcbox_CloseComm  完成");
                    this.isClose = false;
                }
                if (this.sport != null)
                {
                    Log.WriteDebug("触发关闭窗口事件");
                    this.isClose = true;
                    while (this.listening)
                        Application.DoEvents();//通过轮询实现主线程等待子线程完成操作后再退出循环
                    // The synchronous port is closed only after the same isClose and listening
                    // wait as the serial port.
                    this.sport.Close(false);
                    this.isClose = false;
                    Log.WriteDebug("关闭com");
                }
                else
                {
                    this.isClose = true;
                    while (this.listening)
                        Application.DoEvents();
                    Log.WriteDebug("触发关闭窗口事件pcbox_CloseComm");
                    Log.WriteDebug("关闭窗口事件pcbox_CloseComm  完成");
                    this.isClose = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
            }
        }
        #endregion

        /// <summary>
        /// 设置电子称的数据
        /// </summary>
        private void SetResultDate()
        {
            // Shared final step of the two dedicated polling loops: it doubles the weight when
            // configured, computes deAmt, shows the reading and may auto-confirm. Called from
            // those threads, it takes the BeginInvoke path, so the loop goes on while the UI
            // update is still queued.
            try
            {
                if (PosConfig.PosInstance.SelScaleShow.IsDouWeight)
                {
                    deckg += deckg;
                }
                deAmt = deckg * dprice;
                if (!this.InvokeRequired)
                {
                    this.txtResult.Text = deckg.ToString("0.000");
                    this.lblState.Text = strstate;
                    if (isAutoEnter && bstate && deckg > 0m)
                    {
                        // isContinue is cleared before btnEnter_Click so the calling loop stops
                        // once the form is confirmed.
                        isContinue = false;
                        this.btnEnter_Click(btnEnter, new EventArgs());
                    }
                }
                else
                {
                    this.BeginInvoke(new ThreadStart(() => {

                        Log.WriteDebug("调用电子秤记录SetResultDate");
                        this.txtResult.Text = deckg.ToString("0.000");
                        this.lblState.Text = strstate;
                        this.deAmt = deckg * dprice;
                        if (isAutoEnter && bstate && deckg > 0m)
                        {
                            isContinue = false;
                            this.btnEnter_Click(btnEnter, new EventArgs());
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyScale), ex);
            }
        }
    }
}
