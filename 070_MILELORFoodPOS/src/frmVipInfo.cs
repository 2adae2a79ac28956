/*
 * Looks up a loyalty member and acts on that member at the POS. The operator types or scans a
 * member number or phone into txtInput, or uses the on-screen keypad, which sends keystrokes.
 * doQuery starts GetVipInfo on a worker thread and a watchdog thread, then blocks on a modal wait
 * dialog. GetVipInfo binds one match, offers FrmVipSelect for several, and closes the wait dialog
 * from its finally block. The function buttons and F-keys open child dialogs: store value, points,
 * edit, card operations and closing the account. Each one first checks vipInfo, and for most
 * actions the open shift (SysParam.DealNo), then re-queries after OK. btnOk hands vipInfo to the
 * caller through RetVipInfo. A card-reader thread, started on the first timer tick, reads one card
 * and runs a card-id lookup.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Payment;
using MILELOR.Food.POS.BLL.Vpay;
using MILELOR.Pay.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using MILELOR.Food.POS.BLL.BizVip_Dept;
using MILELOR.Food.Model.VipDebt;

using System.Threading.Tasks;
namespace MILELOR.Food.POS
{
    public partial class FrmVipInfo : MILELOR.Food.POS.Base.FormBase
    {
        #region 声明
        /// <summary>
        /// Modal wait dialog shown by doQuery. CloseWait closes it, called from GetVipInfo's
        /// finally or from the watchdog. GetCardData may replace it with a new instance without
        /// showing it.
        /// </summary>
        private FrmWait frmWait = null;
        private BizVipInfo bizVipInfo = new BizVipInfo();
        /// <summary>
        /// Receives FrmVipCardSet's isMakeCard flag when that dialog returns OK.
        /// </summary>
        private bool isMakeCard = false;  //在制卡界面是否操作成功
        /// <summary>
        /// Static, so every instance of this form shares one reader object. It is passed to
        /// FrmVipCardSet and shut down with Exit in FrmVipInfo_FormClosing.
        /// </summary>
        private static CardOpt cardop = new CardOpt();
        /// <summary>
        /// Card polling thread started by LoadCard. It is aborted before the card dialog opens,
        /// before a manual re-read and when the form closes.
        /// </summary>
        private Thread thdFind = null;
        /// <summary>
        /// Set true only after cardop.Connect succeeds. It is passed to FrmVipCardSet and reset on
        /// closing.
        /// </summary>
        private bool isConn = false;
        /// <summary>
        /// The currently bound member. Every action treats null or a blank vip_no as no member
        /// selected. It starts as an empty instance, so the blank vip_no test is what matters at
        /// first.
        /// </summary>
        private vip_infoParam vipInfo = new vip_infoParam();
        /// <summary>
        /// Last search parameters. BindVipInfo reads its querType to decide whether the card-id
        /// rule applies.
        /// </summary>
        private vip_infoParam sechparam;
        private BizDeal bizDeal = new BizDeal();
        private BizLastingData bizLastingData = new BizLastingData();
        /// <summary>
        /// Autocomplete entries, each built as "padded vip_no| phone" in FrmVipInfo_Load and split
        /// on '|' by AutoCompleted.
        /// </summary>
        private List<string> Source = new List<string>();
       
        // 接受查询会员参数
        public event Action<vip_infoParam> RetVipInfo;
        /// <summary>
        /// Start of the watchdog's timeout window. It is reset after FrmVipSelect closes, so time
        /// spent choosing a member does not count toward the timeout.
        /// </summary>
        private DateTime startTime;
        #endregion

        #region 构造方法
        public FrmVipInfo()
        {
            InitializeComponent();
         
        }
        #endregion

        #region event 事件
        /// <summary>
        /// Set true by GetVipInfo's finally or by the watchdog itself. The watchdog polls it once a
        /// second and stops when it sees true.
        /// </summary>
        bool finish = false;//判断是否超时
        /// <summary>
        /// Non-null only while the multiple-match dialog is open. The watchdog skips its timeout
        /// check during that time.
        /// </summary>
        FrmVipSelect frmSelvipNo = null;
        /// <summary>
        /// Text of the last lookup started from Enter or the magnetic card dialog. txtInput_KeyDown
        /// compares against it to tell a confirming Enter from a new search.
        /// </summary>
        string tmpvip = string.Empty;
        /// <summary>
        /// Order matters here. Focus the input, wire the keypad, lock the editable fields, apply
        /// scan-only mode, then start the focus timer that connects the card reader.
        /// </summary>
        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            txtInput.Focus();
            Regkeyboard();
            SetTxtEnabled(false);
            IsScanVipNo();
            trmFocus.Start();
            // A non-blank SysParam.vip_no means a member is already attached to the sale. The
            // cancel-member panel is shown, and btnOk refuses until that member is cancelled.
            if (!string.IsNullOrWhiteSpace(SysParam.vip_no))
            {
                pnlBtnRight.Visible = true;
                // Values containing ':' are not queried automatically; only a plain number is put
                // in the input and looked up.
                if (SysParam.vip_no.IndexOf(":") == -1)
                {
                    txtInput.Text = SysParam.vip_no;
                    doQuery();
                }
            }
            else
                pnlBtnRight.Visible = false;

            // Autocomplete is built only when IsVipAutoFinsh is on. It uses the cached member
            // list, asking bizLastingData to load it if the cache is empty.
            if (MILELOR.Food.POS.BLL.LocalConfig.IsVipAutoFinsh)
            {
                var alllst = LastingData.AllVIPINFO;
                if (alllst == null || alllst.Count <= 0)
                    bizLastingData.LoadAllVIPInfo();
                if (alllst != null)
                {
                    string cardno = "";
                    string tel = "";

                    // Estimates how many characters fit in txtInput by dividing its width by the
                    // measured width of "-". For example, width 286 and a dash 10 px wide give 28
                    // characters.
                    Font font = txtInput.Font;
                    Graphics g = Graphics.FromHwnd(Handle);
                    var stringSize = g.MeasureString("-", font);
                    g.Dispose();
                    var textBoxMaxLength = txtInput.Width / Utils.ToIntEx(stringSize.Width); //获得每行可容纳字符串的长度。
                    foreach (var item in alllst)
                    {
                        // Pads the member number to half a line, so the phone column lines up.
                        // With 28 characters this is (28 - 1) / 2 = 13. PadRight never shortens,
                        // so longer numbers keep their full length.
                        cardno = item.vip_no.PadRight((textBoxMaxLength - 1) / 2, ' ');                        
                        // The landline is preferred; the mobile is used only when the landline is
                        // empty.
                        tel = string.IsNullOrEmpty( item.vip_tel) ? "" : item.vip_tel.Trim();
                        if (tel == "")
                            tel = string.IsNullOrEmpty( item.vip_mobile) ? "" : item.vip_mobile.Trim();

                        Source.Add(cardno+"| "+tel);
                    }                   
                    // Uses the same '|' separator that the entries were built with.
                    autoCompleteBox1.SplitChar = '|';
                    autoCompleteBox1.ShowIndex = 0;
                    // Load normally runs on the UI thread, so the direct call is the usual path.
                    // Either way, AutoCompleted is registered as the source of suggestions for
                    // txtInput.
                    if (autoCompleteBox1.InvokeRequired)
                        autoCompleteBox1.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            autoCompleteBox1.AutoComplete(txtInput, (text) => AutoCompleted(text));                            
                        }));
                    else
                        autoCompleteBox1.AutoComplete(txtInput, (text) => AutoCompleted(text));
                }
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string[] AutoCompleted(string txt)
        {
            // An entry matches when its trimmed card part contains txt, or when its phone has at
            // least 4 characters and its last four equal txt exactly. For "100023       |
            // 13800001234", "0002" matches through the card number and "1234" through the phone
            // tail. Empty txt matches every entry, because Contains("") is true. Results keep
            // Source order.
            List<string> allwords = new List<string>();
            string cardno = string.Empty;
            string teldt = string.Empty;
            foreach (var item in Source)
            {
                var array = item.Split('|');
                cardno = string.IsNullOrEmpty(array[0]) ? "" : array[0].Trim();
                teldt = string.IsNullOrEmpty(array[1]) ? "" : array[1].Trim();
                if (teldt == "" || teldt.Length<4)
                {
                    if (cardno.Contains(txt))
                    {
                        allwords.Add(item);
                    }
                }
                else
                {
                    if (cardno.Contains(txt) || teldt.Substring(teldt.Length - 4) == txt)
                    {
                        allwords.Add(item);
                    }
                }
            }
            return allwords.ToArray();
        }

        /// <summary>
        /// 通过会员卡号来查找：扫条形码自出会员卡号，会员卡号通过键盘输入不允许，必须是扫描条码，或者是刷卡机刷卡
        /// </summary>
        private void IsScanVipNo()
        {
            // When system value IsScanVipNo is "1", txtInput becomes read-only and the hint label
            // appears. Typing and keypad keystrokes then cannot change the text; only code such as
            // BindVipInfo can set it.
            var IsScanVipNo = BizSystem.GetValue("IsScanVipNo",false);
            if (IsScanVipNo == "1")
            {
                try
                {
                    // Invoke is used only when called off the UI thread. Any exception in this
                    // block is swallowed, leaving the input editable.
                    if (txtInput.InvokeRequired)                   
                        txtInput.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            txtInput.ReadOnly = true;
                        }));                   
                    else
                    {
                        txtInput.ReadOnly = true;
                    }
                    if (lblInputTitle.InvokeRequired)
                        lblInputTitle.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            lblInputTitle.Visible = true;
                        }));
                    else
                    {
                        lblInputTitle.Visible = true;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Switches only the six detail fields that can be edited. trmFocus_Tick uses
        /// txtVipName.Enabled to decide whether to pull focus back to txtInput.
        /// </summary>
        public void SetTxtEnabled(bool enabled)
        {
            txtAddr.Enabled = txtMemo.Enabled = txtVipMobile.Enabled =
            txtVipTel.Enabled = cmbVipType.Enabled = txtVipName.Enabled = enabled;
        }

        /// <summary>
        /// Hooks keyboard_Click to every control in the keypad panel. Calling it more than once
        /// would fire each key more than once.
        /// </summary>
        private void Regkeyboard()
        {
            foreach (Control c in pnlKeyboard.Controls)
            {
                c.Click += new EventHandler(keyboard_Click);
            }
        }

        private void keyboard_Click(object sender, EventArgs e)
        {
            // The button's Tag, not its text, decides the action. For example, the wide zero key's
            // Tag "00" types two zeros. The keys go to whichever control currently has focus.
            string key = ((ButtonEx)sender).Tag.ToStringEx();
            switch (key)
            {
                case "clear": txtInput.Text = string.Empty; ; break;
                case "del": SendKeys.Send("{BACKSPACE}"); break;
                // A sent Enter reaches txtInput_KeyDown when txtInput has focus, so the keypad
                // Enter behaves like a real Enter: look up, or confirm.
                case "enter": SendKeys.Send("{Enter}"); break;    //回车键
                default: SendKeys.Send(key); break;
            }
        }

        /// <summary>
        /// The designer sets a 500 ms interval, and the handler disables the timer after the first
        /// tick. It therefore runs once, shortly after the form loads.
        /// </summary>
        private void trmFocus_Tick(object sender, EventArgs e)
        {
            if (!txtVipName.Enabled)
            {
                if (!txtInput.Focused) txtInput.Focus();
            }
            trmFocus.Enabled = false;
            //尝试加载会员卡
            LoadCard();
        }


        /// <summary>启用快捷键
        /// 
        /// </summary>
        private void FrmVipInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Maps function keys to the same handlers as the buttons. For example, F2 still
            // re-reads the card even though the read-card button is hidden.
            switch (e.KeyCode)
            {
                case Keys.F2:
                    btnReadCard_Click(sender, e);
                    break;
                case Keys.F3:
                    btnIntegChangeCash_Click(sender, e);
                    break;
                case Keys.F4:
                    btnStore_Click(sender, e);
                    break;
                case Keys.F5:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F6:
                    btnAddSubInteg_Click(sender, e);
                    break;
                case Keys.F7:
                    btnAdd_Click(sender, e);
                    break;
                case Keys.F8:
                    btnEdit_Click(sender, e);
                    break;
                case Keys.F9:
                    btnMakeCard_Click(sender, e);
                    break;
                case Keys.F10:
                    btnLogout_Click(sender, e);
                    break;
                case Keys.F11:
                    btnOk_Click(sender, e);
                    break;     
                case Keys.Escape:
                    btnCloseFrm_Click(sender, e);
                    break;
            }
        }

        /// <summary>查询会员信息
        /// 
        /// </summary>
        private void doQuery()
        {
            try
            {
                // Empty input stops the query with a message and starts no threads.
                if (txtInput.Text == "")
                {
                    MessageBoxEx.Show("没有输入会员号");
                    return;
                }
                // Input for which IsHasCHZN is true is rejected, and focus returns to the input.
                if (txtInput.Text.IsHasCHZN())
                {
                    MessageBoxEx.Show(this, "会员号必须为数字！");
                    txtInput.Focus();
                    return;
                }
                // Cleared before the threads start, so the watchdog does not see a finished flag
                // left over from the last query.
                finish = false;
                Thread threadQuery = null;
                // Watchdog loop. Once a second it checks finish and closes the wait dialog if the
                // lookup has completed.
                Thread thd = new Thread(new ThreadStart(() =>
                {
                    startTime = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmWait); return;
                        }
                        else
                        {
                            // Times out when the Seconds component of the elapsed span exceeds 15,
                            // for example 16 seconds after start. It does not do this while
                            // FrmVipSelect is open. On timeout it reports the problem, aborts the
                            // query thread, sets finish and closes the wait dialog on the UI
                            // thread.
                            if ((DateTime.Now - startTime).Seconds > 15 && frmSelvipNo == null)
                            {
                                try
                                {
                                    this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                        if (threadQuery != null)
                                        {
                                            try { threadQuery.Abort(); }
                                            catch { }
                                        }
                                        finish = true;
                                        CloseWait(frmWait);
                                    }));
                                }
                                catch { }
                                return;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                }));
                thd.IsBackground = true;
                thd.Start();
                frmWait = new FrmWait("");
                // Typed lookups use querType "query" with the trimmed input. BindVipInfo later
                // applies its card-id rule only to this type.
                sechparam = new vip_infoParam(); sechparam.querType = "query"; sechparam.querValue = txtInput.Text.Trim();
                threadQuery = new Thread(new ThreadStart(() =>
                {
                    GetVipInfo(sechparam);
                }));
                threadQuery.IsBackground = true;
                threadQuery.Start();
                // ShowDialog blocks here but keeps pumping messages. That lets the query thread's
                // Invoke calls run BindVipInfo and FrmVipSelect over the wait dialog until
                // CloseWait closes it.
                frmWait.ShowDialog();
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }
        /// <summary>
        /// 查询会员信息方法
        /// </summary>
        /// <param name="sechparam"></param>
        private void GetVipInfo(vip_infoParam sechparam)
        {
            // Runs on a worker thread when started from doQuery or GetCardData, and on the UI
            // thread when called after a child dialog. In the UI-thread case this.Invoke runs
            // inline, and no wait dialog is on screen.
            try
            {
                // Stores the search in the field so BindVipInfo sees the querType actually used.
                this.sechparam = sechparam;
                List<vip_infoParam> list;
                try
                {
                    //会员通道会员码
                    var IsBWPayVIP = BizSystem.GetValue("IsBWPayVIP", false);
                    // With IsBWPayVIP set to "1", an 18-character input is treated as a payment
                    // code. The code is exchanged through GetVWXOpenId for a buyer id. If a member
                    // is linked to that id, the search is rewritten to querType "vip_no" with that
                    // member's number. Otherwise the original "query" search runs unchanged.
                    if (IsBWPayVIP == "1" && sechparam.querValue.Length == 18)
                    {
                        VPayController vpay = new VPayController();
                        MILELOR.Pay.Model.PayResultNew payResult;
                        Random rd = new Random();
                        VPayModl pay = new VPayModl();
                        var vipservice = new MILELOR.Food.POS.BLL.BizVPayVipInfo();
                        bool isConnHQBw = false;
                        // IsPayHq set to "1" makes bwPayNo come from the system values instead of
                        // the branch values.
                        if (BizSystem.GetValue("IsPayHq", false) == "1") isConnHQBw = true;
                        var platID = new BizVpay().VpayGetPlatID();
                        string out_alipay_no = string.Empty;
                        if (isConnHQBw)
                        {
                            out_alipay_no = BizSystem.GetValue("bwPayNo", isConnHQBw);
                        }
                        else
                        {
                            out_alipay_no = BizSystem.GetBranchValue("bwPayNo");
                        }
                        // Order number = platform id + pay item id + bwPayNo + branch +
                        // yyMMddHHmmss + a random 10000–99998 (Next's upper bound is exclusive).
                        pay.order_no = platID + Food.Model.Static.StaticModel.GetPayItemId() + out_alipay_no + SysParam.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + rd.Next(10000, 99999);
                        pay.pay_code = sechparam.querValue;
                        pay.Type = 0;
                        pay.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        payResult = vpay.GetVWXOpenId(pay);
                        if (payResult?.ret_code == "1" && !string.IsNullOrWhiteSpace(payResult?.buyer_pid))
                        {
                            //查询该会员是否存在
                            var vipinfo = vipservice.GetVipInfos(payResult?.buyer_pid);
                            if (vipinfo?.LstResult?.Count > 0)
                            {
                                sechparam.querType = "vip_no";
                                sechparam.querValue = vipinfo.LstResult[0].vip_no;
                            }                          
                        }
                    }

                    //查询
                    list = bizVipInfo.Select(sechparam).LstResult;
                    // Four outcomes. One row binds at once. Several rows open FrmVipSelect. An
                    // empty list reports no such member. A null list reports a server query
                    // failure. The last two also clear the display.
                    if (list != null && list.Count > 0)
                    {
                        if (list.Count == 1)
                        {
                            //绑定信息
                            vipInfo = list[0];
                            // Binding must happen on the UI thread because it sets control text.
                            this.Invoke(new ThreadStart(() =>
                            {
                                BindVipInfo(vipInfo);
                            }));
                        }
                        else if (list.Count > 1)
                        {
                            // Callers on the UI thread reach the else branch and open the
                            // selection dialog directly.
                            if (this.InvokeRequired)
                                this.Invoke(new ThreadStart(() =>
                                {
                                    frmSelvipNo = new FrmVipSelect(list);
                                    // Centres the dialog over this form. For example, form X 100,
                                    // width 980 and dialog width 400 give 100 + 490 - 200 = 390.
                                    Point p = this.Location; p.X += this.Width / 2 - frmSelvipNo.Width / 2; p.Y += this.Height / 2 - frmSelvipNo.Height / 2;
                                    frmSelvipNo.Location = p;
                                    frmSelvipNo.StartPosition = FormStartPosition.Manual;
                                    DialogResult r = frmSelvipNo.ShowDialog();
                                    if (r == DialogResult.OK)
                                    {
                                        // selListIndex indexes the same list shown in the dialog.
                                        // A cancel leaves vipInfo and the fields as they were.
                                        vipInfo = list[frmSelvipNo.selListIndex];
                                        BindVipInfo(vipInfo);
                                    }
                                    // Restarts the timeout window and clears frmSelvipNo so the
                                    // watchdog resumes counting from now.
                                    startTime = DateTime.Now;
                                    frmSelvipNo = null;
                                }));
                            else
                            {
                                frmSelvipNo = new FrmVipSelect(list);
                                Point p = this.Location; p.X += this.Width / 2 - frmSelvipNo.Width / 2; p.Y += this.Height / 2 - frmSelvipNo.Height / 2;
                                frmSelvipNo.Location = p;
                                frmSelvipNo.StartPosition = FormStartPosition.Manual;
                                DialogResult r = frmSelvipNo.ShowDialog();
                                if (r == DialogResult.OK)
                                {
                                    vipInfo = list[frmSelvipNo.selListIndex];
                                    BindVipInfo(vipInfo);
                                }
                                startTime = DateTime.Now;
                                frmSelvipNo = null;
                            }
                        }
                    }
                    else if (list != null && list.Count == 0)
                    {
                        // Clearing vipInfo makes every action button treat the form as having no
                        // member until the next successful lookup.
                        vipInfo = null;
                        this.Invoke(new ThreadStart(() =>
                        {
                            MessageBoxEx.Show(this, "没有此会员信息");
                            BindVipInfo(null);
                        }));
                    }
                    else
                    {
                        vipInfo = null;
                        this.Invoke(new ThreadStart(() =>
                        {
                            MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！");
                            BindVipInfo(null);
                        }));
                    }
                }
                catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }

            }
            finally
            {
                // Runs even after an exception. It closes the suggestion list, sets finish for the
                // watchdog and closes the wait dialog.
                if (MILELOR.Food.POS.BLL.LocalConfig.IsVipAutoFinsh)
                    this.Invoke(new ThreadStart(() =>
                    {
                        autoCompleteBox1.Complete();
                        autoCompleteBox1.Hidden();
                    }));
                finish = true;
                CloseWait(frmWait);
            }
        }

        /// <summary>绑定会员信息
        /// 
        /// </summary>
        private void BindVipInfo(vip_infoParam obj)
        {
            try
            {
                Log.WriteDebug("绑定会员信息");
                // A null member blanks every field, including txtInput, and resets the money
                // fields to "0.00".
                if (obj == null)
                {
                    txtInput.Text = "";
                    txtVipNo.Text = "";
                    txtVipCardNo.Text = "";
                    txtVipName.Text = "";
                    txtVipMobile.Text = "";
                    txtVipTel.Text = "";
                    txtAddr.Text = "";
                    txtMemo.Text = "";
                    txtVipIntegral.Text = "0.00";
                    cmbVipType.Text = "";
                    txtVipSpareamt.Text = "0.00";
                    txtVipEnddate.Text = "";
                    txtVipStatus.Text = "";
                    txtVipLeastamt.Text = "0.00";
                }
                else
                {
                    // After a typed lookup, a member who has a card id is rejected here unless the
                    // input matches that card id, the landline or the mobile number. Such a member
                    // cannot be selected by typing the member number.
                    if (!string.IsNullOrWhiteSpace(obj.vipin_id) && sechparam.querType == "query" &&
                        txtInput.Text.Trim() != obj.vipin_id && txtInput.Text.Trim() != obj.vip_tel && txtInput.Text.Trim() != obj.vip_mobile)
                    {
                        txtInput.Text = "";
                        vipInfo = null;
                        MessageBoxEx.Show(this, "没有此会员信息");
                        BindVipInfo(null);
                        return;
                    }
                    // Null points, balance and bonus are replaced by 0 on the object itself. Later
                    // readers such as btnLogout_Click therefore see numbers, not nulls.
                    obj.vip_integral = obj.vip_integral.HasValue ? obj.vip_integral : 0;
                    obj.spare_amt = obj.spare_amt.HasValue ? obj.spare_amt : 0;
                    obj.totalgive_amt = obj.totalgive_amt.HasValue ? obj.totalgive_amt : 0;
                        
                    // The input shows the card id when there is one, otherwise the member number.
                    // txtInput_KeyDown compares against exactly this value on a second Enter.
                    txtInput.Text = !string.IsNullOrWhiteSpace( obj.vipin_id) ? obj.vipin_id : obj.vip_no;
                    txtVipNo.Text = obj.vip_no;
                    txtVipCardNo.Text = obj.vipin_id;
                    txtVipName.Text = obj.vip_name;
                    txtVipMobile.Text = obj.vip_mobile;
                    txtVipTel.Text = obj.vip_tel;
                    txtAddr.Text = obj.vip_addr;
                    txtMemo.Text = obj.vip_memo;
                    txtVipIntegral.Text = obj.vip_integral.ToStringEx() == "" ? "0" : obj.vip_integral.ToStrForMat("0.00");
                    cmbVipType.Text = obj.viptype_name;
                    // Displayed balance = spare_amt + totalgive_amt. For example, 100 + 20 shows
                    // "120.00".
                    decimal amt = Convert.ToDecimal(obj.spare_amt.Value) + Convert.ToDecimal(obj.totalgive_amt.Value);
                    txtVipSpareamt.Text = amt.ToStringEx() == "" ? "0" : amt.ToStrForMat("0.00");
                    txtVipEnddate.Text = !obj.end_date.HasValue ? "" : obj.end_date.Value.ToString("yyyy-MM-dd");
                    // The status text depends only on is_valid, not on vip_status.
                    txtVipStatus.Text = obj.is_valid ? "正常" : "过期";
                    txtVipLeastamt.Text =  string.Format("{0:0.00}", obj.least_amt.GetValueOrDefault());                    
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
            finally { Log.WriteDebug("绑定会员信息完成"); }
        }       

        /// <summary>
        /// For example, typing a mobile number and pressing Enter binds the member and replaces the
        /// text with the card id. A second Enter then confirms, because the text equals vipin_id.
        /// </summary>
        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Closes any open suggestion list before the input text is read.
                if (MILELOR.Food.POS.BLL.LocalConfig.IsVipAutoFinsh)
                {
                    autoCompleteBox1.Complete();
                    autoCompleteBox1.Hidden();
                }
                // The first Enter looks up the member. A second Enter on unchanged text, or on the
                // number the lookup showed, selects that member for the sale. Changed text starts a
                // new lookup.
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    tmpvip = txtInput.Text.Trim();
                    doQuery();
                }
                else
                {
                    if (tmpvip == txtInput.Text.Trim() || txtInput.Text.Trim() == (!string.IsNullOrWhiteSpace(vipInfo.vipin_id) ? vipInfo.vipin_id : vipInfo.vip_no))
                        btnOk_Click(null, null);
                    else
                    {
                        vipInfo = null;
                        tmpvip = txtInput.Text.Trim();
                        doQuery();
                    }
                }
            }
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            CloseFrm();
        }

        /// <summary>
        /// Closes the suggestion list and looks up the current text. Unlike Enter, it leaves tmpvip
        /// unchanged.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (MILELOR.Food.POS.BLL.LocalConfig.IsVipAutoFinsh)
            {
                autoCompleteBox1.Complete();
                autoCompleteBox1.Hidden();
            }
            doQuery();
        }

        /// <summary>
        /// Binds the type list so the combo stores viptype_no and shows viptype_name. A null list
        /// leaves the combo untouched.
        /// </summary>
        private void GetViptype()
        {
            List<vip_typeinfo> list = bizVipInfo.GetVipType().LstResult;
            if (list != null)
            {
                cmbVipType.ValueMember = "viptype_no";
                cmbVipType.DisplayMember = "viptype_name";
                cmbVipType.DataSource = list;
                cmbVipType.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// From a worker thread the close is marshalled through this form's Invoke. Any failure is
        /// logged and not rethrown.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {

                if (frmwait.InvokeRequired)
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
        }



        /// <summary>
        /// Store value needs a member, an open shift owned by this operator, storage allowed
        /// (is_spare "1"), vip_status "01" and is_valid. Each failed check shows a message and
        /// stops.
        /// </summary>
        private void btnStore_Click(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                    return;
                // Without a shift number, the open shifts are fetched. If the first belongs to
                // another operator, the action is blocked. Otherwise its deal_no is adopted. If no
                // shift is open, FrmDealNow is offered to start one.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    //实体店判断
                    var lstPosDeal = bizDeal.GetDealNow().LstResult;
                    if (lstPosDeal != null && lstPosDeal.Count > 0)
                    {
                        foreach (var item in lstPosDeal)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            SysParam.DealNo = item.deal_no;
                            break;
                        }
                    }
                    else
                    {
                        FrmDealNow frmDealNow = new FrmDealNow();
                        frmDealNow.ShowDialog();
                    }
                }
                else
                {
                    // Even with a shift number already set, the first open shift must belong to
                    // the current operator.
                    var lstPosDeal = bizDeal.GetDealNow().LstResult;
                    if (lstPosDeal != null && lstPosDeal.Count > 0)
                    {
                        foreach (var item in lstPosDeal)
                        {
                            if (item.oper_id != SysParam.operId)
                            {
                                MessageBoxEx.Show(string.Format("操作员[{0}]还未交班，必须交班以后才允许结账", item.oper_id));
                                return;
                            }
                            break;
                        }
                    }
                }
                // Checked again because FrmDealNow may close without a shift having been started.
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(string.Format("操作员[{0}]还未当班，必须当班以后才允许结账", SysParam.operId));
                    return;
                }
                if (vipInfo.is_spare != "1")
                {
                    MessageBoxEx.Show(this, "此会员不储值");
                    return;
                }

                if (vipInfo.vip_status != "01")
                {
                    MessageBoxEx.Show(this, "会员已经被停用，无法使用储值");
                    return;
                }
                if (!vipInfo.is_valid)
                {
                    MessageBoxEx.Show(this, "会员已经过期不允许使用");
                    return;
                }

                FrmVipStore frm = new FrmVipStore(vipInfo);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    //重新查询数据
                    sechparam = new vip_infoParam(); sechparam.querType = "query"; sechparam.querValue = txtInput.Text.Trim();
                    // Called on the UI thread, so no wait dialog or watchdog is involved. The
                    // refreshed member replaces vipInfo.
                    GetVipInfo(sechparam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnAddSubInteg_Click(object sender, EventArgs e)
        {
            string authstr = string.Empty;
            // The permission key is the button's Tag "AddSubInteg". Authorisation is asked before
            // any member check, so an operator without permission stops here.
            bool pass = AuthOper.Authorized(btnAddSubInteg.Tag.ToStringEx(), ref authstr);
            if (!pass)
            {
                return;
            }
            try
            {
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                    return;
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，积分加减！");
                    return;
                }
                // Points need is_integral "1", active status "01" and a valid membership, in
                // addition to a member and an open shift.
                if (vipInfo.is_integral != "1")
                {
                    MessageBoxEx.Show(this, "此会员不积分");
                    return;
                }

                if (vipInfo.vip_status != "01")
                {
                    MessageBoxEx.Show(this, "会员已经被停用，无法使用积分");
                    return;
                }
                if (!vipInfo.is_valid)
                {
                    MessageBoxEx.Show(this, "会员已经过期不允许使用");
                    return;
                }

                FrmVipIntegral frm = new FrmVipIntegral(vipInfo);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    //重新查询数据
                    sechparam = new vip_infoParam(); sechparam.querType = "query"; sechparam.querValue = txtInput.Text.Trim();
                    GetVipInfo(sechparam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// Editing needs only a selected, valid member. No shift or permission check is made.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    MessageBoxEx.Show("请选择要修改的会员"); return;
                }
                if (!vipInfo.is_valid)
                {
                    MessageBoxEx.Show(this, "会员已经过期不允许使用");
                    return;
                }

                FrmVipUpdate frm = new FrmVipUpdate(vipInfo);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    //重新查询数据
                    sechparam = new vip_infoParam(); sechparam.querType = "query"; sechparam.querValue = txtInput.Text.Trim();
                    GetVipInfo(sechparam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnPwdEdit_Click(object sender, EventArgs e)
        {
            if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                return;
            // The password dialog receives the displayed member number, not vipInfo.
            FrmVipPwdEdit frm = new FrmVipPwdEdit(txtVipNo.Text);
            frm.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    MessageBoxEx.Show("请选择要进行操作的会员"); return;
                }
                // Child Visible reads false while the parent panel is hidden. So this blocks only
                // when pnlBtnRight is shown, that is, when a member was already attached on load.
                if (btnCancleVip.Visible)
                {
                    MessageBoxEx.Show("请先取消当前会员！");
                    return;
                }
                if (!vipInfo.is_valid)
                {
                    MessageBoxEx.Show("当前会员已经过期，无法使用！");
                    return;
                }
                //触发选择会员事件
                if (RetVipInfo != null) RetVipInfo(vipInfo);
                this.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A null member opens FrmVipUpdate for a new member. On OK, the new number is put
                // in the input and queried with the wait dialog.
                FrmVipUpdate frm = new FrmVipUpdate(null);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    //重新查询数据
                    txtInput.Text = frm.vip_no;
                    btnQuery_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnMakeCard_Click(object sender, EventArgs e)
        {
            try
            {
                string authstr = string.Empty;
                // Tag "MakeCard" is the permission key. After permission, the checks run in order:
                // open shift, selected member, validity, then practice mode.
                bool pass = AuthOper.Authorized(btnMakeCard.Tag.ToStringEx(), ref authstr);
                if (!pass)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许卡片操作！");
                    return;
                }
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    MessageBoxEx.Show("请选择要进行操作的会员"); return;
                }
                if (!vipInfo.is_valid)
                {
                    MessageBoxEx.Show(this, "会员已经过期不允许使用");
                    return;
                }
                if (SysParam.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }
                try
                {
                    // Stops the polling thread so it no longer calls FindCard on the shared cardop
                    // while FrmVipCardSet uses the reader. Polling is not restarted here; F2
                    // restarts it.
                    if (thdFind != null)
                    {
                        thdFind.Abort();
                    }
                }
                catch (ThreadAbortException) { }  //线程终止异常
                string fvipNo = txtVipNo.Text;
                string fCardNo = txtVipCardNo.Text;
                FrmVipCardSet frm = new FrmVipCardSet(cardop, fvipNo, fCardNo, isConn, vipInfo);
                // After the dialog the member is always re-queried. On any result other than OK,
                // the input is first reset to the member number shown before.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    isMakeCard = frm.isMakeCard;
                }
                else //会员窗口重新定义到会员号
                {
                    txtInput.Text = fvipNo;
                }
                btnQuery_Click(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void LoadCard()
        {
            PosConfig cgConfigM;
            try
            {
                // A CardMold of 0 in Config.xml means no reader is configured, and nothing is
                // done.
                cgConfigM = Xml.LoadCoinfig<PosConfig>("Config.xml");
                if (cgConfigM != null && cgConfigM.setupOpSet != null && (int)cgConfigM.setupOpSet.CardMold != 0)
                {
                    string cardPwd = BizSystem.GetValue("CardCheckPwd", false);
                    // The stored reader password is passed through IOEDString.Out before use.
                    cardPwd = IOEDString.Out(cardPwd, "CARD_PWD_KEY_PLACEHOLDER");
                    CardMolds cardMold = default(CardMolds);
                    CardPortType portType = default(CardPortType);
                    CardOpt.GetMoldAndPortType(cgConfigM, out cardMold, out portType);
                    BizResult retMsg = cardop.Connect(cardMold, portType, cardPwd, 9600, 1);
                    // On success a fresh polling thread is started with cardop. On failure only
                    // the status label changes. Either way both labels become visible.
                    if (retMsg.bResult)
                    {
                        lblCardState.Text = "已连接";
                        isConn = true;
                        thdFind = new Thread(new ParameterizedThreadStart(FidCard));
                        thdFind.IsBackground = true;
                        thdFind.Start(cardop);
                    }
                    else
                    {
                        lblCardState.Text = "未连接";
                        isConn = false;
                    }
                    lblCardTile.Visible = true;
                    lblCardState.Visible = true;
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
        }
        /// <summary>寻卡
        /// 
        /// </summary>
        /// <param name="obj"></param>
        private void FidCard(Object obj)
        {
            try
            {
                // Polls every 200 ms. The first card found is read, the reader operation is broken
                // off, the data is passed on and the thread ends. Reading another card needs F2 or
                // a return from the card dialog.
                CardOpt cardop = (CardOpt)obj;
                while (true)
                {
                    Thread.Sleep(200);
                    if (cardop.FindCard())
                    {
                        BizResult retMsg = cardop.ReadData();
                        cardop.BreakCardOp();
                        ReadCardData(retMsg);
                        break;
                    }
                }
            }
            catch (ThreadAbortException) { }  //线程终止异常
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
        }

        /// <summary>读卡器读到数据
        /// 
        /// </summary>
        /// <param name="ret"></param>
        private void ReadCardData(BizResult ret)
        {
            try
            {
                // The polling thread cannot touch controls, so the result is marshalled to the UI
                // thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        GetCardData(ret);
                    }));
                }
                else
                {
                    GetCardData(ret);
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
        }
        private void GetCardData(BizResult ret)
        {
            try
            {
                if (ret != null)
                {
                    if (ret.bResult)
                    {
                        string readData = ret.oResult.ToString();
                        // The data must contain a comma and be at least 16 characters long, and
                        // only the first 16 are used. For example, "25,0000000001234" gives soft
                        // id "25" and card id "0000000001234", with spaces and trailing NUL
                        // characters trimmed from the id.
                        if (!string.IsNullOrEmpty(readData) && readData.Split(',').Length > 1 && readData.Length > 15)
                        {
                            readData = readData.Substring(0, 16);
                            string[] str = readData.Split(',');
                            string RSoftId = str[0];
                            string RVipinId = str[1].Trim().TrimEnd('\0');
                            // The card is looked up only when its soft id equals SysParam.softId.
                            // Otherwise it is rejected as belonging to another business.
                            if (RSoftId == SysParam.softId.ToStringEx())
                            {
                                // A wait dialog object is created but not shown here. GetVipInfo's
                                // finally later closes it.
                                if (frmWait == null || !frmWait.Visible)
                                    frmWait = new FrmWait("");
                                // querType "vipin_id" bypasses BindVipInfo's typed-lookup check.
                                // The lookup runs on a Task so the UI thread stays free.
                                vip_infoParam sechparam = new vip_infoParam();
                                sechparam.querType = "vipin_id";
                                sechparam.querValue = RVipinId;
                                sechparam.softid = RSoftId.ToIntEx();
                                new Task(()=> {
                                    GetVipInfo(sechparam);
                                }).Start();
                               
                            }
                            else
                            {
                                MessageBoxEx.Show("此卡不属于本企业");
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(@"会员卡读取成功，但数据格式不正确，可能此卡是新卡或不属于本软件会员卡！");
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, ret.errMsg);
                    }
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
        }


        /// <summary>
        /// Aborts any running poll, then reconnects and starts a new polling thread.
        /// </summary>
        private void btnReadCard_Click(object sender, EventArgs e)
        {
            if (thdFind != null && thdFind.IsAlive)
                thdFind.Abort();
            LoadCard();
        }

        private void btnCancleVip_Click(object sender, EventArgs e)
        {
            //触发选择会员事件
            if (RetVipInfo != null) RetVipInfo(null);
            this.Close();
        }

        private void FrmVipInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Stops polling before Exit so the thread no longer uses the reader after it is
                // released.
                if (thdFind != null && thdFind.IsAlive)
                {
                    thdFind.Abort();
                }
                if (cardop != null)
                {
                    cardop.Exit();
                    isConn = false;
                }
            }
            catch (ThreadAbortException) { }  //线程终止异常
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipInfo), ex); }
        }
        #endregion

        private void btnLogout_Click(object sender, EventArgs e)
        {
            try
            {
                string authstr = string.Empty;
                // Permission key Tag "VipLogout". Next, any outstanding debt above 0 blocks
                // closing the account. A null debt result is treated as no debt.
                bool pass = AuthOper.Authorized(btnLogout.Tag.ToStringEx(), ref authstr);
                if (!pass)
                {
                    return;
                }
                rp_vipdebt_totParam total = GetVipDebt_tot(txtVipNo.Text.Trim());
                if (total != null && total.needpay_amt != null && total.needpay_amt > 0)
                {
                    string errorMsg = "卡号还存在挂账欠款：" + System.Convert.ToString(total.needpay_amt);
                    MessageBoxEx.Show("会员销户失败！\r\n" + errorMsg);
                    return;
                }
                // The prompt shows the balance as spare_amt + totalgive_amt and the refundable
                // principal as spare_amt alone. For example, 100 and 20 show 120 and 100.
                DialogResult dr = MessageBoxEx.ShowQuestion(String.Format("是否确定对'{0}'会员进行销户\n卡内余额为:{1}，本金为:{2}\n销户只退本金,退款方式:现金。", vipInfo.vip_name,Utils.ToDecimal(vipInfo.spare_amt)+ Utils.ToDecimal(vipInfo.totalgive_amt), Utils.ToDecimal(vipInfo.spare_amt)));
                if (dr == DialogResult.OK)
                {                    
                    var result = new BizResult();                   
                    vip_infoParam rdr = new vip_infoParam();
                    rdr.softid = SysParam.softId;
                    rdr.branch_no = SysParam.BranchNo;
                    rdr.jh_no = SysParam.Jh;
                    rdr.oper_id = SysParam.operId;
                    rdr.bizType = BizType.VipLogOff;
                    rdr.vip_no = vipInfo.vip_no;
                    // The close-account request carries soft id, branch, terminal, operator and
                    // member number. On success the form closes without raising RetVipInfo.
                    result = AliSrvProxy.WebRequest(Food.Model.Static.PubQueryStaticModel.API_VIPLOGOUT, rdr);
                    if (result.bResult)
                    {
                        MessageBoxEx.Show("会员销户成功！");
                        this.Close();
                    }
                    else
                    {
                        MessageBoxEx.Show("会员销户失败，错误信息：" + result.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员销户失败，错误信息：" + ex.Message);
                Log.WriteLog(typeof(FrmVipCardSet), ex);
            }
        }
        /// <summary>获取会员签单总金额
        /// 
        /// </summary>
        /// <returns></returns>
        private rp_vipdebt_totParam GetVipDebt_tot(string strVipNo)
        {
            // Returns the first total row only when the query succeeded and returned rows;
            // otherwise it returns null.
            var bllVip_Debt = new BizVipDebt();
            var queryResult = bllVip_Debt.GetVipDebt_tot(SysParam.softId, strVipNo);
            if (queryResult.LstResult != null && queryResult.LstResult.Count > 0 && queryResult.bResult)
            {
                return queryResult.LstResult[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Requires a member and an open shift. On OK it re-queries through btnQuery_Click, so the
        /// wait dialog is shown.
        /// </summary>
        private void btnIntegChangeCash_Click(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    MessageBoxEx.Show("请选择要进行操作的会员"); return;
                }
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许积分兑换储值！");
                    return;
                }
                FrmVipIntegChangeCash frmIntegChangeCash = new FrmVipIntegChangeCash(vipInfo);
                if (frmIntegChangeCash.ShowDialog() == DialogResult.OK)
                {
                    this.btnQuery_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        private void btnMagMakeCard_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(SysParam.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许磁条卡操作！");
                    return;
                }
                if (vipInfo == null || string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    MessageBoxEx.Show("请选择要进行操作的会员"); return;
                }
                string fvipNo = txtVipNo.Text;
                string fCardNo = txtVipCardNo.Text;
                fCardNo = fCardNo == null ? "" : fCardNo;
                // A blank card number falls back to the member number before it is passed to the
                // magnetic card dialog.
                fCardNo = fCardNo.Trim() == "" ? fvipNo : txtVipCardNo.Text;
                // vipInfo is cleared and the form hidden while the dialog is open, so no member
                // action can act on stale data.
                vipInfo = null;
                this.Hide();
                FrmVipMagCardSet frmMagSet = new FrmVipMagCardSet(fvipNo, fCardNo);
                if (frmMagSet.ShowDialog() == DialogResult.OK)
                {
                    // On OK the returned card number becomes the input and tmpvip, so a following
                    // Enter confirms the member.
                    txtInput.Text = txtVipCardNo.Text = frmMagSet.card_no;
                    tmpvip = txtInput.Text;
                    doQuery();
                }
                else
                {
                    // On cancel the fields are cleared and the last lookup text is queried again.
                    // If tmpvip is empty, doQuery reports that no member number was entered.
                    ClearControl();
                    txtInput.Text = tmpvip;
                    btnQuery_Click(null, null);
                }
                this.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }
        private void ClearControl()
        {
            // Hiding the cancel button also lifts btnOk's block on an already attached member.
            btnCancleVip.Visible = false;
            BindVipInfo(null);
        }

        private void autoCompleteBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtInput_KeyUp(object sender, KeyEventArgs e)
        {
        }
    }
}
