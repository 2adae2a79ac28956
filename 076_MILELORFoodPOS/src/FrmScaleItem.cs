/*
 * Shows one weighed item and reads its weight from an electronic scale, then works out the amount
 * as weight times unit price. Load reads the configured scale model name and chooses one of two
 * input paths. One path opens a serial port whose DataReceived handler parses text frames. The
 * other starts a background thread that polls a device helper's GetStandard method. Both paths
 * write the shared fields deckg, bstate and strstate and refresh the labels on the UI thread. The
 * dialog ends with DialogResult.OK, either through the confirm button or automatically once a
 * stable, non-zero weight arrives while auto-confirm is on.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmScaleItem : Form
    {
        #region 变量定义
        /// <summary>
        /// 单品信息
        /// </summary>
        bi_itemParam obj;
        /// <summary>
        /// 商品的原始单价
        /// </summary>
        decimal dprice = 0;
        /// <summary>
        /// 是否自动确认
        /// </summary>
        bool isAutoEnter = false;
        /// <summary>
        /// 数据对象
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// com数据监听接口
        /// </summary>
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// 显示重量状态
        /// </summary>
        string strstate = string.Empty;
        /// <summary>
        /// 实时获取的重量
        /// </summary>
        public decimal deckg = 0;
        /// <summary>
        /// 获产的总金额
        /// </summary>
        public decimal deAmt = 0;
        /// <summary>
        /// 获取的重量是否稳定
        /// </summary>
        bool bstate = false;
        /// <summary>
        /// 控制关闭窗口时停止端口监听，不再接收数据
        /// </summary>
        bool isClose = false;
        /// <summary>
        /// 单品窗口打开的时间
        /// </summary>
        DateTime openTime;
        /// <summary>
        /// 单品窗口是否已经监听到数据
        /// </summary>
        bool listening = false;

        /// <summary>
        /// 电子秤轮询
        /// </summary>
        Thread threadScale = null;

        /// <summary>
        /// Loop flag for the polling threads; the confirm button, the auto-confirm branches and
        /// FormClosing clear it so the while loop ends after its current pass.
        /// </summary>
        bool isContinue = true;

        /// <summary>
        /// Buffer for the line-based serial formats: received chunks are appended here until a
        /// carriage return shows that a whole frame has arrived.
        /// </summary>
        string strTemp = string.Empty;
        #endregion

        /// <summary>
        /// 上次获取到的数值
        /// </summary>
        private decimal lastDeckg = 0;

        /// <summary>
        /// Only the item and the price are stored here; the labels are filled in Load, after
        /// InitializeComponent has created them.
        /// </summary>
        public FrmScaleItem(bi_itemParam _obj, decimal _dprice)
        {
            obj = _obj;
            dprice = _dprice;
            InitializeComponent();
        }
        /// <summary>
        /// 模块初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmScaleItem_Load(object sender, EventArgs e)
        {
            try
            {
                // Recorded at load.
                openTime = DateTime.Now;
                // This is a static, process-wide switch. Turning it off lets code running on the
                // serial event thread set label text directly without WinForms raising its
                // cross-thread InvalidOperationException.
                Control.CheckForIllegalCrossThreadCalls = false;
                // setupSet is a separate copy of Config.xml that is written back when the form
                // closes, while the live values are read from PosConfig.PosInstance.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                // SelScaleShow must exist because chkIsAutoEnter_CheckedChanged writes IsAutoEnter
                // into it.
                if (setupSet != null && setupSet.SelScaleShow == null)
                {
                    setupSet.SelScaleShow = new SelScaleSet();
                }
                isAutoEnter = PosConfig.PosInstance.SelScaleShow.IsAutoEnter;
                // If the stored flag is true, this assignment changes the box from its designer
                // default and raises CheckedChanged, which writes the same value back into both
                // configurations.
                chkIsAutoEnter.Checked = isAutoEnter;
                string selectItem = PosConfig.PosInstance.SelScaleShow.scalgeName;
                // The model name only selects the input path. Most names, including any unknown
                // one, use the serial port. The other three names each start a polling thread that
                // calls its own device helper.
                switch (selectItem)
                {
                    case "麟罗ACS-PC":
                    case "TCS-15系列收银一体机":
                    case "PBX-OS2X":
                    case "大华ACS-A":
                    case "力度一体机":
                    case "大华ACS-15Ab":
                        IntComEB();
                        break;
                    case "寺岗RM-5800":
                        IntSiGang();
                        break;
                    case "FreshWay-T":
                        IntFreshWay();
                        break;
                    case "ACS-S313":
                        IntYingTai();
                        break;
                    default:
                        IntComEB();
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
            }
        }

        #region  通讯秤处理
        /// <summary>
        /// 初始化秤
        /// </summary>
        private void IntComEB()
        {
            // Sets up the serial-port path. The labels get placeholder text, and the port is
            // configured and opened only when an item was passed in. Any later parsing happens in
            // Sp_DataReceived.
            try
            {
                lblItem_name.Text = "";
                lblKg.Text = "末获取重量";   //Weight
                lblPrice.Text = "";
                lblstate.Text = "未连接";   //CenterState
                lblamt.Text = "0";
                if (obj != null)
                {
                    lblItem_name.Text = obj.item_name;
                    lblPrice.Text = dprice.ToString("0.00");
                    // Missing baud rate and port settings are filled with defaults and written
                    // back into the shared configuration, so later readers see the same values.
                    if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.SelScaleShow.BaudRate))
                        PosConfig.PosInstance.SelScaleShow.BaudRate = "9600";
                    //波特率  9600默认 
                    serialPort.BaudRate = Utils.ToIntEx(PosConfig.PosInstance.SelScaleShow.BaudRate);
                    if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.SelScaleShow.SerialPort))
                        PosConfig.PosInstance.SelScaleShow.SerialPort = "COM1";
                    //COM口  默认 
                    serialPort.PortName = PosConfig.PosInstance.SelScaleShow.SerialPort;  //配置电子秤的COM口
                    Log.WriteDebug($"波特率为：{Utils.ToIntEx(PosConfig.PosInstance.SelScaleShow.BaudRate)} com口为：{PosConfig.PosInstance.SelScaleShow.SerialPort}");
                    //校验位  无
                    serialPort.Parity = Parity.None;
                    //停止位 1  两个常用的 one two
                    serialPort.StopBits = StopBits.One;
                    //对数据接收的方法进行处理
                    serialPort.DataReceived += Sp_DataReceived;
                    // With a threshold of 1, DataReceived fires as soon as any byte is waiting, so
                    // a frame can arrive split over several events. This is why some formats are
                    // buffered in Sp_DataReceived.
                    serialPort.ReceivedBytesThreshold = 1;
                    try
                    {
                        Log.WriteDebug("电子秤 准备打开。。。。" + PosConfig.PosInstance.SelScaleShow.SerialPort);
                        //打开串口
                        serialPort.Open();
                        Log.WriteDebug("电子秤 打开完成。。。。" + PosConfig.PosInstance.SelScaleShow.SerialPort);
                    }
                    catch (Exception ex)
                    {
                        // On failure, the status label shows the error and no weight will ever
                        // arrive, so the confirm button keeps reporting that no weight has been
                        // read.
                        MessageBoxEx.Show(this, "打开端口失败");
                        lblstate.Text = "打开端口失败";
                        Log.WriteLog(typeof(FrmScaleItem), ex);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
            }
        }
        #endregion

        #region 寺岗
        /// <summary>
        /// 初始化
        /// </summary>
        private void IntSiGang()
        {
            // The device files are unpacked from digi.zip in the program folder only when their
            // config.ini is not already present, so the archive is extracted once per machine.
            if (!File.Exists(@"C:\Windows\digi\config.ini"))
            {
                string currentPath = Application.StartupPath;
                Zip.UnZip(Path.Combine(currentPath, "digi.zip"), @"C:\Windows\digi", currentPath, "zip", "");
            }
            if (obj != null)
            {
                lblItem_name.Text = obj.item_name;
                lblPrice.Text = Utils.ToStringEx(dprice);
                lblstate.Text = "正在获取重量...";
            }
            // Weighing runs on its own thread so the blocking device calls and sleeps do not
            // freeze the dialog. It is marked as a background thread so it cannot keep the process
            // alive.
            threadScale = new Thread(new ThreadStart(SetUpdateData));
            threadScale.Start();
            threadScale.IsBackground = true;
        }
        #endregion

        #region FreshWay
        /// <summary>
        /// 初始化
        /// </summary>
        private void IntFreshWay()
        {
            if (obj != null)
            {
                lblItem_name.Text = obj.item_name;
                lblPrice.Text = Utils.ToStringEx(dprice);
                lblstate.Text = "正在获取重量...";
            }
            // Same start-up as the branch above, minus the file extraction; this loop's helper
            // also reports its own stability flag.
            threadScale = new Thread(new ThreadStart(SetUpdateDataFresh));
            threadScale.Start();
            threadScale.IsBackground = true;
        }
        #endregion

        #region 大昌华程
        /// <summary>
        /// 初始化
        /// </summary>
        private void IntYingTai()
        {
            if (obj != null)
            {
                lblItem_name.Text = obj.item_name;
                lblPrice.Text = Utils.ToStringEx(dprice);
                // Only this branch resets the weight and amount labels to 0, so the other polling
                // branches show the designer text until the first pass finishes.
                lblKg.Text = "0";
                lblamt.Text = "0";
                lblstate.Text = "正在获取重量...";
            }
            threadScale = new Thread(new ThreadStart(SetUpdateDataACS));
            threadScale.Start();
            threadScale.IsBackground = true;
        }
        #endregion

        #region 寺岗
        /// <summary>
        /// 循环获取重量
        /// </summary>
        private void SetUpdateData()
        {
            // Polling loop whose helper reports only a weight, with no stability flag. It waits
            // one second before the first read, then reads about every 200 ms.
            bool bok = false;
            string strMsg = string.Empty;
            Thread.Sleep(1000);
            int i = 0;
            try
            {
                while (isContinue)
                {
                    // The counter i shows the attempt number in the status label, so the operator
                    // can see that polling is still running.
                    if (lblstate.InvokeRequired)
                    {
                        lblstate.BeginInvoke((ThreadStart)delegate ()
                        {
                            lblstate.Text = "正在获取重量 " + i.ToString() + "...";
                            lblstate.Update();
                        });
                    }
                    bok = EBShiGang.GetStandard(ref deckg, ref strMsg);
                    i++;
                    if (bok)
                    {
                        // This helper gives no stability signal, so any successful read with a
                        // weight above zero counts as stable. A zero or negative reading counts as
                        // unstable.
                        if (deckg > 0)
                        {
                            bstate = true;
                            strstate = "稳定";
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                    }
                    else
                    {
                        // On failure, deckg keeps whatever the helper left in it, and the attempt
                        // number plus the helper's message are shown.
                        bstate = false;
                        strstate = "无法获取电子秤重量" + i.ToString() + "！" + strMsg;
                    }
                    // The labels belong to the UI thread, so from this thread they are updated
                    // through BeginInvoke. The else branch is only reached if the loop ever runs
                    // on the UI thread.
                    if (InvokeRequired)
                    {
                        BeginInvoke((ThreadStart)delegate ()
                        {
                            lblKg.Text = deckg.ToString("0.000");
                            lblKg.Update();
                            lblstate.Text = strstate;
                            lblstate.Update();
                            // The amount is weight times the original unit price, for example
                            // 1.250 kg × 12.00 = 15.00000. lblKg shows three decimals, and the
                            // amount is formatted by Utils.ToStringEx.
                            deAmt = deckg * dprice;
                            lblamt.Text = Utils.ToStringEx(deAmt);
                            lblamt.Update();
                            // Auto-confirm needs the checkbox on, a stable reading and a weight
                            // above zero. Clearing isContinue stops the loop, and setting
                            // DialogResult ends the dialog.
                            if (isAutoEnter && bstate && deckg > 0)
                            {
                                isContinue = false;
                                DialogResult = DialogResult.OK;
                            }
                        });
                    }
                    else
                    {
                        lblKg.Text = deckg.ToString("0.000");
                        lblKg.Update();
                        lblstate.Text = strstate;
                        lblstate.Update();
                        deAmt = deckg * dprice;
                        lblamt.Text = Utils.ToStringEx(deAmt);
                        lblamt.Update();
                        if (isAutoEnter && bstate && deckg > 0)
                        {
                            isContinue = false;
                            DialogResult = DialogResult.OK;
                        }
                    }
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
                MessageBoxEx.Show(this, "获取数据异常" + strMsg);
            }
        }
        #endregion

        #region FreshWay
        /// <summary>
        /// 循环获取重量
        /// </summary>
        private void SetUpdateDataFresh()
        {
            // Polling loop like the one above, except the helper fills bstate through ref. strMsg
            // is cleared each pass so an old error text is not shown again.
            bool bok = false;
            string strMsg = string.Empty;
            Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    strMsg = string.Empty;
                    bok = EBFreshWay.GetStandard(ref bstate, ref deckg, ref strMsg);
                    if (bok)
                    {
                        // Stability requires both the helper's own flag and a weight above zero.
                        // Otherwise bstate is forced back to false.
                        if (deckg > 0 && bstate)
                        {
                            bstate = true;
                            strstate = "稳定";
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                    }
                    else
                    {
                        bstate = false;
                        strstate = "无法获取电子秤重量！" + strMsg;
                    }
                    if (InvokeRequired)
                    {
                        BeginInvoke((ThreadStart)delegate ()
                        {
                            lblKg.Text = deckg.ToString("0.000");
                            lblKg.Update();
                            lblstate.Text = strstate;
                            lblstate.Update();
                            deAmt = deckg * dprice;
                            lblamt.Text = Utils.ToStringEx(deAmt);
                            lblamt.Update();
                            if (isAutoEnter && bstate && deckg > 0)
                            {
                                isContinue = false;
                                DialogResult = DialogResult.OK;
                            }
                        });
                    }
                    else
                    {
                        lblKg.Text = deckg.ToString("0.000");
                        lblKg.Update();
                        lblstate.Text = strstate;
                        lblstate.Update();
                        deAmt = deckg * dprice;
                        lblamt.Text = Utils.ToStringEx(deAmt);
                        lblamt.Update();
                        if (isAutoEnter && bstate && deckg > 0)
                        {
                            isContinue = false;
                            DialogResult = DialogResult.OK;
                        }
                    }
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
                MessageBoxEx.Show(this, "获取数据异常" + strMsg);
            }
        }
        #endregion

        #region 大昌华程
        /// <summary>
        /// 循环获取重量
        /// </summary>
        private void SetUpdateDataACS()
        {
            // Polling loop with the same stability rule as the previous one, driven by a third
            // helper's GetStandard.
            bool bok = false;
            string strMsg = string.Empty;
            Thread.Sleep(1000);
            try
            {
                while (isContinue)
                {
                    strMsg = string.Empty;
                    // This loop has no Thread.Sleep, so it calls the helper again as soon as each
                    // pass ends.
                    bok = EBYingTai.GetStandard(ref bstate, ref deckg, ref strMsg);
                    if (bok)
                    {
                        if (deckg > 0 && bstate)
                        {
                            bstate = true;
                            strstate = "稳定";
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                    }
                    else
                    {
                        bstate = false;
                        strstate = "无法获取电子秤重量！" + strMsg;
                    }
                    if (InvokeRequired)
                    {
                        BeginInvoke((ThreadStart)delegate ()
                        {
                            lblKg.Text = deckg.ToString("0.000");
                            lblKg.Update();
                            lblstate.Text = strstate;
                            lblstate.Update();
                            deAmt = deckg * dprice;
                            lblamt.Text = Utils.ToStringEx(deAmt);
                            lblamt.Update();
                            if (isAutoEnter && bstate && deckg > 0)
                            {
                                isContinue = false;
                                DialogResult = DialogResult.OK;
                            }
                        });
                    }
                    else
                    {
                        lblKg.Text = deckg.ToString("0.000");
                        lblKg.Update();
                        lblstate.Text = strstate;
                        lblstate.Update();
                        deAmt = deckg * dprice;
                        lblamt.Text = Utils.ToStringEx(deAmt);
                        lblamt.Update();
                        if (isAutoEnter && bstate && deckg > 0)
                        {
                            isContinue = false;
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
                MessageBoxEx.Show(this, "获取数据异常" + strMsg);
            }
        }
        #endregion

        #region 麟罗、TCS-15系列收银一体机、PBX-OS2X
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Raised by SerialPort on a worker thread, not the UI thread. ReadExisting takes
            // whatever characters are buffered, which may be part of a frame, one frame or
            // several.
            try
            {
                string txt = serialPort.ReadExisting();
                // Four names parse each chunk as soon as it arrives. Two names collect chunks in
                // strTemp first. Any other name reaches the default case and is ignored, even
                // though Load opened the port for it.
                switch (PosConfig.PosInstance.SelScaleShow.scalgeName.Trim())
                {
                    case "TCS-15系列收银一体机":
                    case "PBX-OS2X":
                    case "大华ACS-A":
                    case "大华ACS-15Ab":
                        SetUpdateData(txt);
                        break;
                    case "麟罗ACS-PC":
                    case "力度一体机":
                        strTemp += txt;
                        // A frame is parsed only once a carriage return appears after the first
                        // character, and the whole buffer is then passed on. A carriage return at
                        // position 0 does not trigger parsing.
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
                Log.WriteLog(typeof(FrmScaleItem), ex);
            }
        }

        /// <summary>
        /// 数据分析
        /// </summary>
        /// <param name="txt"></param>
        private void SetUpdateData(string txt)
        {
            // Turns one piece of scale text into deckg, bstate and strstate for the configured
            // model, then updates the labels and may auto-confirm. It runs on the serial event
            // thread.
            try
            {
                #region  关闭窗口 返回
                // Once FormClosing has set isClose, incoming data is dropped so the port can be
                // closed. The finally block still clears listening on this early return.
                if (isClose)
                    return;
                // listening stays true while a frame is being handled, and FormClosing waits for
                // it to go false before it closes the port.
                listening = true;
                #endregion
                // Empty text and the single character "0" are skipped without touching the labels.
                if (string.IsNullOrEmpty(txt) || txt == "0")
                {
                    return;
                }
                Log.WriteDebug("实时通讯秤，接收信息为：" + txt);
                switch (PosConfig.PosInstance.SelScaleShow.scalgeName.Trim())
                {
                    case "TCS-15系列收银一体机":
                        //=  “=”号是个分割符   
                        Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据："+ txt);
                        string strValue = string.Empty;
                        // The characters are reversed before parsing, and "=" is removed
                        // afterwards. For example, "052.1=" becomes "=1.250" and then 1.250.
                        for (int j = 1; j <= txt.Length; j++)
                        {
                            strValue += txt[txt.Length - j];
                        }
                        deckg = Utils.ToDecimal(strValue.Replace("=",""));
                        // A zero reading returns before the labels are refreshed, so the display
                        // keeps the last non-zero weight.
                        if (deckg == 0)
                            return;
                        // This format has no stability marker, so a reading counts as stable only
                        // when it equals the previous one. For example, 1.250 followed by 1.250 is
                        // stable, while 1.250 followed by 1.255 is not.
                        if (deckg == lastDeckg) {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        lastDeckg = deckg;
                        Log.WriteDebug("deckg"+deckg.ToString());
                        break;
                    case "麟罗ACS-PC":
                        // Fields are separated by commas. At least three fields are needed: the
                        // first is the stability marker ("ST" means stable), and the third holds
                        // the weight.
                        string[] arr = txt.Split(',');
                        if (arr.Length < 3)
                            return;
                        if (arr[0] == "ST")  //ST  US
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        // The weight is the third comma-separated field. The "+" sign and the "KG"
                        // unit are stripped before parsing.
                        string txtKg = arr[2].Replace("+", "");
                        deckg = Utils.ToDecimal(txtKg.Replace("KG", ""));
                        break;
                    case "力度一体机":
                        string[] arr1 = txt.Split(',');
                        if (arr1.Length < 3)
                            return;
                        // The stability marker is configurable. The reading is stable when the
                        // first field contains the StateFlag setting anywhere in it.
                        string flag = PosConfig.PosInstance.SelScaleShow.StateFlag;
                        if (arr1[0].IndexOf(flag) >= 0)
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        // Unlike the previous case, no "+" is removed here; only whitespace and
                        // "KG" are stripped before parsing.
                        string txtKg1 = arr1[2].Trim().TrimStart();
                        deckg = Utils.ToDecimal(txtKg1.Replace("KG", ""));
                        break;
                    case "PBX-OS2X":
                        // The text is split on NUL characters, and only the first piece is used.
                        string[] arrOS = txt.Trim().Split(char.MinValue);
                        if (arrOS.Length < 1)
                        {
                            // Sleeping here delays the serial event thread briefly before the
                            // incomplete data is dropped.
                            Thread.Sleep(100);
                            return;
                        }
                        // Only a 15-character frame is accepted. Character 2 is the stability
                        // marker ("S" means stable), and characters 4 to 9 are the weight text.
                        if(arrOS[0].Length!=15)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        if (arrOS[0].Substring(2, 1) == "S")
                        {
                            strstate = "稳定";
                            bstate = true;
                        }
                        else
                        {
                            strstate = "不稳定";
                            bstate = false;
                        }
                        string txtkg = arrOS[0].Substring(4, 6);
                        deckg = Utils.ToDecimal(txtkg);
                        break;
                    case "大华ACS-A":
                        Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // Each "\n\r" pair is turned into a comma. The first field is read as an
                        // integer and scaled by 0.001, so "1250" gives 1.250.
                        string[] arrST = txt.Trim().Replace("\n\r", ",").Split(',');
                        if (arrST == null)
                        {
                            return;
                        }
                        if (arrST.Length < 1)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        string strWeigth = arrST[0];
                        deckg = Utils.ToIntEx(strWeigth) * 0.001m;
                        // A zero reading counts as unstable but still updates the labels, unlike
                        // the reversed-text case, which returns early.
                        if (deckg == 0)
                        {
                            Thread.Sleep(100);
                            strstate = "不稳定";
                            bstate = false;
                        }
                        else {
                            // As in the reversed-text case, stability means the same non-zero
                            // value arrived twice in a row; lastDeckg keeps the previous value.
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
                        break;
                    case "大华ACS-15Ab":
                        Log.WriteDebug(PosConfig.PosInstance.SelScaleShow.scalgeName + "接收数据：" + txt);
                        // Spaces and "\n\r" pairs both act as field separators, and only the first
                        // field is used.
                        string[] arrST1 = txt.Trim().Replace(" ",",").Replace("\n\r", ",").Split(',');
                        if (arrST1 == null)
                        {
                            return;
                        }
                        // In practice, any first field shorter than four characters is dropped,
                        // because the last test on its own already covers the other short cases.
                        if (arrST1.Length < 1 || arrST1[0].Length <4 && "000".Equals(arrST1[0]) || arrST1[0].Length ==0 || arrST1[0].Length < 4)
                        {
                            Thread.Sleep(100);
                            return;
                        }
                        string strWeigth1 = arrST1[0];
                        // A four-digit field is padded to five digits, and then the last five
                        // characters are kept. For example, "1250" becomes "01250", and "001250"
                        // becomes "01250"; both then parse as 1250 × 0.001 = 1.250.
                        if (strWeigth1.Length == 4) {
                            strWeigth1 = "0"+strWeigth1;
                        }
                        strWeigth1 = strWeigth1.Substring((strWeigth1.Length - 5), 5);
                        deckg = Utils.ToIntEx(strWeigth1) * 0.001m;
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
                        break;
                    default:
                        break;
                }

                // This runs for every model that did not return early. With an unknown name, deckg
                // is left unchanged and only the amount and labels are refreshed.
                deAmt = deckg * dprice;
                // This handler normally runs off the UI thread, so the else branch with
                // BeginInvoke is the usual path.
                if (!InvokeRequired)
                {
                    lblKg.Text = deckg.ToString("0.000");
                    lblstate.Text = strstate;
                    lblamt.Text = Utils.ToStringEx(deAmt);
                    if (isAutoEnter && bstate && deckg > 0)
                    {
                        listening = false;
                        Log.WriteDebug("接收稳定，自动关闭窗口");
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    BeginInvoke((ThreadStart)delegate ()
                    {
                        lblKg.Text = deckg.ToString("0.000");
                        lblstate.Text = strstate;
                        // The amount is worked out again inside the delegate, because deckg may
                        // have been changed by another frame before the delegate runs on the UI
                        // thread.
                        deAmt = deckg * dprice;
                        lblamt.Text = Utils.ToStringEx(deAmt);
                        if (isAutoEnter && bstate && deckg > 0)
                        {
                            listening = false;
                            Log.WriteDebug("接收稳定，自动关闭窗口");
                            DialogResult = DialogResult.OK;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
            }
            finally
            {
                // Clearing listening here, on every exit path, lets the wait loop in FormClosing
                // finish.
                listening = false;
            }
        }
        #endregion

        #region  确认-取消 事件
        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close runs FormClosing, which stops polling, closes the port and saves the
            // configuration.
            Close();
        }
        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Manual confirm follows the same rule as auto-confirm: the weight must be above zero
            // and bstate must be true. Otherwise a message explains why the weight cannot be
            // taken.
            if (deckg > 0)
            {
                if (bstate)
                {
                    // The loop flag is cleared before Join so the polling thread can leave its
                    // while loop. On the serial path, threadScale is null and no wait happens.
                    isContinue = false;
                    DialogResult = DialogResult.OK;
                    try
                    {
                        if (threadScale != null)
                            threadScale.Join();
                    }
                    catch
                    {

                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "电子秤重量不稳定");
                }
            }
            else
            {
                MessageBoxEx.Show(this, "未获取重量");
            }
        }
        #endregion

        /// <summary>
        /// 关闭窗口时，要释放资源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmScaleItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing isContinue first lets any polling loop stop, whichever button or event
                // closed the form.
                isContinue = false;
                if (serialPort != null)
                {
                    Log.WriteDebug("触发关闭窗口事件");
                    // With isClose set, new frames are dropped. The DoEvents loop keeps messages
                    // moving until a frame already in progress clears listening, and only then is
                    // the port closed.
                    isClose = true;
                    while (listening)
                        Application.DoEvents();
                    serialPort.Close();
                    isClose = false;
                    Log.WriteDebug("关闭com");
                }
                // The configuration copy loaded in Load, including any change to the auto-confirm
                // box, is written back to Config.xml.
                if (setupSet != null)
                {
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
            }
        }
        /// <summary>
        /// 自动确认事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsAutoEnter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The box updates three places: the form's own flag, which the auto-confirm checks
                // read; the live PosConfig; and setupSet, which is saved when the form closes.
                isAutoEnter = chkIsAutoEnter.Checked;
                PosConfig.PosInstance.SelScaleShow.IsAutoEnter = isAutoEnter;
                setupSet.SelScaleShow.IsAutoEnter = isAutoEnter;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmScaleItem), ex);
            }
        }
    }
}
