/*
 * Runs the counter points exchange: a member is found by typed number or by a card read on a
 * background thread, the server returns the gifts open to that member's points, and the operator
 * ticks gifts and sets quantities in the grid. TotalScore turns ticked rows into points used and
 * an extra amount in addAmtSum; btnExchange_Click validates, asks for the password, collects any
 * extra amount through IsPaySuccess and BarcodePay, then sends the exchange, prints and records
 * the payment. Network calls run on worker threads while the UI thread sits in a modal FrmWait
 * that the workers close; a pay-type selection must set pay_code and payconfig before a scan
 * payment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq; 
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Device;
using System.Data.OleDb;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 前台积分兑换
    /// </summary>
    public partial class FrmSoreExchange : FrmBase
    {
        #region Fields
        /// <summary>
        /// 支付账号信息
        /// </summary>
        private SetupPayInfo payInfo;

        /// <summary>
        /// 会员支付结果
        /// </summary>
        private Result result;

        /// <summary>
        /// 当前会员信息
        /// </summary>
        private vip_infoResult objVipInfo;

        /// <summary>
        /// 等待窗体
        /// </summary>
        private FrmWait frmwait;

        /// <summary>
        /// 卡操作
        /// </summary>
        private static Device.CardOpt cardop = new Device.CardOpt();       

        /// <summary>
        /// 读卡查找线程
        /// </summary>
        private Thread thdFind = null;

        /// <summary>
        /// 读卡器连接状态
        /// </summary>
        private bool isConn = false;       

        /// <summary>
        /// 商品基本资料
        /// </summary>
        bi_item itemInfo = null;

        /// <summary>
        /// 会员密码
        /// </summary>       
        private string vipPwd = string.Empty;

        /// <summary>
        /// 另加金额合计
        /// </summary>
        private decimal addAmtSum = 0;

        /// <summary>
        /// 支付类型代码
        /// </summary>
        string pay_code = string.Empty;

        //支付配置信息
        private PayConfig payconfig = null;
              
        //威支付扫码赋值，用于另加金额的退款操作
        private VPayParam vpay = new VPayParam(0);        

        /// <summary>
        /// Payment records added after a successful exchange that carried an extra amount; the
        /// whole list is handed to bizVip.AddVipPay, and each success appends one more entry.
        /// </summary>
        List<vip_pay> pays = new List<vip_pay>();

        /// <summary>
        /// 订单核对主业务类
        /// </summary>
        private BizPay bizVip = new BizPay();

        /// <summary>
        /// 系统代码业务类
        /// </summary>
        private BizSysCode bizSysCode = new BizSysCode();

        /// <summary>
        /// 商品基本信息业务类
        /// </summary>
        BizItemInfo bizItemInfo = new BizItemInfo();
         /// <summary>
        /// 销售业务类
        /// </summary>
        BizSale bizSale = new BizSale();

        /// <summary>
        /// 缓存礼品
        /// </summary>
        List<pos_gift> gifts = new List<pos_gift>();

        /// <summary>
        /// 会员号
        /// </summary>
        string vip_no = string.Empty;

        
        /// <summary>
        /// 威支付扫码支付时的付款类型名
        /// </summary>
        private string vpayTypeName = string.Empty;

        /// <summary>
        /// 会员管理业务类
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizVipInfo bizVipinfo = new BizVipInfo();

        /// <summary>
        /// Item master records for the gifts now in the grid. ExchangeLst clears it at the start of
        /// every load and refills it from bizItemInfo.GetAllItem, and DGLocation searches only this
        /// list, so a failed gift load leaves nothing to locate.
        /// </summary>
        List<bi_item> AllItems = new List<bi_item>();

        /// <summary>
        /// Handshake flag for a scan payment. IsPaySuccess sets it false before starting; zf, the
        /// 60-second watcher and CancelPay set it true when the attempt ends, times out or is
        /// cancelled, and the watcher stops polling once it sees true.
        /// </summary>
        bool isFinish = true;

        /// <summary>
        /// Error text from the last payment attempt, written by BarcodePay through zf. IsPaySuccess
        /// clears it first and, if it is non-empty after the wait dialog closes, offers
        /// FrmPayAgain.
        /// </summary>
        string errMsg = string.Empty;

        /// <summary>
        /// Outcome of the last payment attempt, starting true. zf stores the BarcodePay result
        /// here, the timeout and CancelPay force false, and the FrmPayAgain answer can overwrite
        /// it; IsPaySuccess returns whatever it holds at the end.
        /// </summary>
        bool retFlag = true;

        /// <summary>
        /// Receives the trade or order number that BarcodePay reports through zf.
        /// </summary>
        string barCodeNo = string.Empty;

        /// <summary>
        /// Receives the status output of BarcodePay; it is set to "12" when a 400 or 500 order does
        /// not succeed and is cancelled.
        /// </summary>
        string status = string.Empty;

        string sLongSheetNo = string.Empty;

        /// <summary>
        /// Copied into sheet_no of the pos_log entries that BarcodePay writes for 502 and 503
        /// payments.
        /// </summary>
        string sheetNo = string.Empty;
        #endregion

        /// <summary>
        /// Opens with an empty query box; Load only fills the pay types and waits for the operator.
        /// </summary>
        public FrmSoreExchange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The given member number is kept in vip_no so that Load can put it into the query box and
        /// run the lookup at once.
        /// </summary>
        public FrmSoreExchange(string _vip_no)
        {
            InitializeComponent();
            vip_no = _vip_no;
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSoreExchange_Load(object sender, EventArgs e)
        {
            // Load runs before the form is first displayed; showing it here lets the focus call
            // take effect and lets the lookup's modal wait dialog open over a visible form.
            this.Show();
            this.txtQuery.Text = "";
            this.txtQuery.Focus();
            this.txtQuery.SelectAll();
            // Type "2" codes are the payment methods. DisplayMember and ValueMember are set before
            // DataSource so that SelectedValue yields code_no; binding selects the first entry,
            // which raises SelectedIndexChanged and sets pay_code.
            List<sys_code> lstPay = bizSysCode.GetSysCodeLst(SysPara.softid, "2", true); //获取付款方式
            cmbPayType.DisplayMember = "code_value";
            cmbPayType.ValueMember = "code_no";
            cmbPayType.DataSource = lstPay;

            // A member number passed to the constructor triggers the same path as pressing the
            // query button.
            if (!string.IsNullOrWhiteSpace(vip_no))
            {
                txtQuery.Text = vip_no;
                btnQuery_Click(sender, e);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Lookups need the server, so offline mode stops here before any field is cleared.
            if (SysPara.LostNet)
            {
                MessageBoxEx.Show(this, "离线模式无法查询会员！");
                return;
            }
            // Every lookup starts from a blank state: the exchange button stays disabled until
            // ExchangeLst has loaded a gift list, and the extra amount is reset so a previous
            // member's total cannot leak into the next exchange.
            btnExchange.Enabled = false;
            txtVipNo.Text = txtVipName.Text = txtVipScore.Text = txtTotalScore.Text = txtApplyScore.Text = txtVipState.Text = string.Empty;
            addAmtSum = 0;
            if (string.IsNullOrWhiteSpace(txtQuery.Text))
            {
                MessageBoxEx.Show(this, "请输入会员编号!");
                SetCtrl();
                return;
            }
            // The wait form is created before the worker starts because QueryVipInfo closes it
            // through this field. The IsDisposed check skips ShowDialog if the form has already
            // been disposed by the time control gets here.
            frmwait = new FrmWait("加载中，请稍等...");
            SechParam sechparam = new SechParam();
            sechparam.querType = "vip_no";
            sechparam.querValue = txtQuery.Text.Trim();

            // The lookup runs off the UI thread so that the UI thread can block in the modal wait
            // dialog; QueryVipInfo reaches the UI through Invoke or control updates.
            new Thread(() =>
            {
                QueryVipInfo(sechparam);
            }).Start();

            if (!frmwait.IsDisposed)
                frmwait.ShowDialog();
        }

        /// <summary>
        /// Worker-thread body of a member lookup, shared by the query button and the card reader.
        /// One match goes straight to ShowQuerVip, several open the FrmSelVipNo picker, and none or
        /// a failed request shows a message and calls SetCtrl; every path closes the wait form, and
        /// exceptions are only logged.
        /// </summary>
        private void QueryVipInfo(SechParam sechparam)
        {
            try
            {
                // Both offline flags are checked again here because the worker may run after the
                // state checked by the caller has changed.
                if (SysPara.LostNet)
                {
                    CloseWait(frmwait);
                    MessageBoxEx.Show(this, "离线模式,无法查找会员");
                    CloseWait(frmwait);
                    return;
                }
                if (!SysPara.Net)
                {
                    CloseWait(frmwait);
                    MessageBoxEx.Show(this, "离线模式,无法查找会员");
                    CloseWait(frmwait);
                    return;
                }
                // A successful call with a null result means no such member; an unsuccessful one
                // means the request itself failed and carries errMsg.
                Result r = bizVipinfo.Select(sechparam);
                CloseWait(frmwait);
                if (r.bResult && r.oResult != null)
                {
                    // oResult is turned back into JSON text and parsed as a member list, so an
                    // unparsable payload gives null and falls into the no-member branch.
                    List<vip_infoResult> vipInfos = JsonHelp.ToObject<List<vip_infoResult>>(r.oResult.ToStringEx());
                    if (vipInfos != null && vipInfos.Count > 0)
                    {
                        if (vipInfos.Count == 1)
                        {
                            objVipInfo = vipInfos[0];
                            ShowQuerVip(objVipInfo);
                        }
                        else if (vipInfos.Count > 1)
                        {
                            // The picker is a form, so it must be created on the UI thread; Invoke
                            // also blocks this worker until the operator closes it.
                            this.Invoke(new ThreadStart(() =>
                            {
                                using (FrmSelVipNo frm = new FrmSelVipNo(vipInfos)) //会员列表
                                {
                                    // Centres the picker over this form. A form at X = 100 and 656
                                    // wide with a picker 400 wide gives X = 100 + 328 - 200 = 228;
                                    // Y is worked out the same way from the heights.
                                    Point point = this.Location;
                                    point.X += this.Width / 2 - frm.Width / 2;
                                    point.Y += this.Height / 2 - frm.Height / 2;
                                    frm.Location = point;
                                    frm.StartPosition = FormStartPosition.Manual;
                                    DialogResult result = frm.ShowDialog();
                                    if (result == DialogResult.OK)
                                    {
                                        // selListIndex indexes the same vipInfos list the picker
                                        // was given. On any answer other than OK nothing is shown
                                        // and objVipInfo keeps its earlier value.
                                        objVipInfo = vipInfos[frm.selListIndex];
                                        ShowQuerVip(objVipInfo);
                                    }
                                }
                            }));
                        }
                    }
                    else
                    {
                        // CloseWait is called on every exit path; calling it again after the form
                        // has closed is tolerated because CloseWait catches and logs any
                        // exception.
                        CloseWait(frmwait);
                        MessageBoxEx.Show(this, "没有此会员信息");
                        SetCtrl();
                    }

                }
                else if (r.bResult)
                {
                    CloseWait(frmwait);
                    MessageBoxEx.Show(this, "没有此会员信息");
                    SetCtrl();
                }
                else
                {
                    CloseWait(frmwait);
                    // The server's errMsg is shown as the second argument so the operator can see
                    // why the lookup failed.
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + r.errMsg);
                    SetCtrl();

                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);

            }
        }
        /// <summary>
        /// Resets the grid and the query box after a failed lookup. It is called from worker
        /// threads, so both the grid and the text box are changed only through Invoke.
        /// </summary>
        private void SetCtrl()
        {
            try
            {
                // Invoke runs the delegate on the grid's thread and waits for it, so this works
                // whether SetCtrl is called from the UI thread or a worker.
                dgvGiftlist.Invoke(new ThreadStart(() =>
                {
                    if (dgvGiftlist.DataSource != null && dgvGiftlist.Rows.Count > 0)
                    {
                        List<pos_gift> list = dgvGiftlist.DataSource as List<pos_gift>;
                        // GetRange(0, 0) yields an empty List<pos_gift>, so the grid is rebound to
                        // a list of the same type with no rows.
                        dgvGiftlist.DataSource = list.GetRange(0, 0);
                    }
                }));

                // Both branches do the same work; the check only decides whether marshalling to
                // the UI thread is needed.
                if (txtQuery.InvokeRequired)
                {
                    txtQuery.Invoke(new ThreadStart(() =>
                    {
                        txtQuery.Text = "";
                        txtQuery.Focus();
                    }));
                }
                else
                {
                    txtQuery.Text = "";
                    txtQuery.Focus();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }

        }

        /// <summary>
        /// 查询兑换礼品
        /// </summary>
        /// <param name="score"></param>
        private void GetExchangeLst(int score)
        {
            // The gift request runs on its own thread so that ShowQuerVip returns at once;
            // ExchangeLst marshals every grid change back to the UI thread.
            new Thread(new ThreadStart(() =>
            {
                ExchangeLst(score);
            })).Start();

        }

        /// <summary>
        /// Loads the gifts on offer for the given points. The JSON request is passed through
        /// IOEDString.Request with the first eight characters of SysPara.Key, so the key must be at
        /// least eight characters long, and the MD5 of that encoded text travels with it.
        /// </summary>
        private void ExchangeLst(int score)
        {
            // Cleared before the request so that a failed load leaves DGLocation with no stale
            // items to search.
            AllItems.Clear();
            pos_gift gift = new pos_gift();
            gift.softid = SysPara.softid;
            gift.num = score;
            string req = JsonHelp.ToString(gift);
            string net_req_dec = IOEDString.Request(req, MILELOR.Cloud.POS.Model.SysPara.Key.Substring(0, 8));
            string md5 = Utility.HashEncode.GetMD5(net_req_dec);
            Result netret = PosProxy.NetRequest(Condition.可兑换礼品列表, net_req_dec, md5, SysPara.Key);
            
            // netret reports only whether the transport succeeded; the business result is a second
            // Result serialised inside oResult. If the transport fails, nothing changes on screen
            // and the exchange button stays disabled.
            if (netret.bResult)
            {
                // All grid work, including parsing the inner result, runs on the UI thread through
                // this Invoke.
                dgvGiftlist.Invoke(new ThreadStart(() =>
                {
               
                Result ret = JsonHelp.ToObject<Result>(netret.oResult.ToStringEx());
              
                if (ret.bResult)
                {
                    // A null payload becomes an empty list, so the grid below is still cleared
                    // rather than left holding the previous member's gifts.
                    gifts = JsonHelp.ToObject<List<pos_gift>>(ret.oResult.ToStringEx()) ?? new List<pos_gift>();
                    if (gifts?.Count > 0)
                    {
                        // item_id.Value requires every gift to carry an item id; one without it
                        // throws here.
                        AllItems = bizItemInfo.GetAllItem(gifts.Select(p => p.item_id.Value).ToList());
                    }

                    dgvGiftlist.Rows.Clear();
                    foreach (pos_gift g in gifts)
                    {
                        // Each gift becomes one row added directly, not bound. Writing colGiftNum
                        // raises CellValueChanged, so TotalScore also runs while rows are being
                        // filled. date_start and date_end must be non-null, and col_qty3 and
                        // ColQtys start empty until TotalScore and the colour and size picker fill
                        // them.
                        int newRowIndex = dgvGiftlist.Rows.Add();
                        DataGridViewRow dgvr = dgvGiftlist.Rows[newRowIndex];

                        dgvr.Cells["colCheck"].Value = false;
                        dgvr.Cells["colsoftid"].Value = g.softid;
                        dgvr.Cells["colGiftId"].Value = g.item_id;
                        dgvr.Cells["colGiftName"].Value = g.item_name;
                        dgvr.Cells["coladd_amt"].Value = g.add_amt.ToDecimal();
                        dgvr.Cells["colGiftNum"].Value = g.qty;
                        dgvr.Cells["colVipScore"].Value = g.num;
                        dgvr.Cells["colBegin"].Value = g.date_start.Value.ToString("yyyy-MM-dd");
                        dgvr.Cells["colEnd"].Value = g.date_end.Value.ToString("yyyy-MM-dd");
                        dgvr.Cells["colGiftNum_2"].Value = g.qty2;
                        dgvr.Cells["col_qty3"].Value = "";
                        dgvr.Cells["ColQtys"].Value = "";
                        dgvr.Cells["space"].Value = "";
                    }
                    if (gifts?.Count > 0)
                    {
                        // The first gift is ticked by default using the column's TrueValue "1",
                        // its item record is loaded into itemInfo for later stock checks, and the
                        // totals are worked out at once so txtApplyScore is ready.
                        dgvGiftlist.Rows[0].Cells["colCheck"].Value = "1";
                        int itemId = dgvGiftlist.Rows[0].Cells["colGiftId"].Value.ToIntEx();
                        itemInfo = new BizItemInfo().GetItemInfo(itemId.ToString());

                        TotalScore();
                    }

                }

                }));
                // The exchange button is enabled once the transport request succeeds, whatever the
                // inner result was.
                btnExchange.Invoke(new ThreadStart(() =>
                {
                    btnExchange.Enabled = true;
                }));
            }


        }

       

        /// <summary>
        /// 显示查询的会员信息
        /// </summary>
        /// <param name="objVipInfo"></param>
        private void ShowQuerVip(vip_infoResult objVipInfo)
        {
            // Fills the member panel and starts the gift load. vipPwd is kept for FrmVipPwd in
            // btnExchange_Click. The status text follows the same rules the exchange enforces:
            // "01" and date-valid shows valid, "01" but not date-valid shows expired, any other
            // status shows disabled.
            if (objVipInfo != null)
            {
                vipPwd = objVipInfo.vip_pass;
                txtQuery.Text = objVipInfo.vip_no;
                txtVipNo.Text = objVipInfo.vip_no;
                txtVipName.Text = objVipInfo.vip_name;
                txtVipScore.Text = Utils.ToDecimal(objVipInfo.vip_integral).ToStringEx(false);
                txtTotalScore.Text = Utils.ToDecimal(objVipInfo.vip_totamt).ToStringEx(false);

                if (objVipInfo.vip_status == "01")
                {
                    if (objVipInfo.Is_Datevalid)
                    {
                        txtVipState.Text = "有效";
                    }
                    else
                    {
                        txtVipState.Text = "过期";
                    }
                }
                else
                {
                    txtVipState.Text = "停用";
                }

                // The member's available points go to the server as num in the gift request.
                GetExchangeLst(objVipInfo.vip_integral.ToIntEx());
            }


        }

        /// <summary>
        /// 关闭会员查询等待窗体
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // Closes a wait form from any thread; a null form is skipped and any exception is
            // logged, so callers may close the same form more than once.
            try
            {
                if (frmwait != null)
                    frmwait.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }

        }

        /// <summary>
        /// 读卡器加载
        /// </summary>
        private void LoadCard()
        {
            // Connects the card reader once, on the first timer tick. Nothing happens unless
            // Config.xml sets a non-zero CardMold. On a successful connect a background thread
            // starts polling for cards; on either outcome the reader status labels are made
            // visible.
            try
            {
                // The query box takes focus first so that typed input goes to it while the reader
                // is set up.
                if (!this.txtQuery.Focused) this.txtQuery.Focus();//加载读卡器自动对焦

                SetupSet setupConfig = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupConfig != null && setupConfig.setupOpSet != null && setupConfig.setupOpSet.CardMold != 0)
                {
                    //---获取会员卡的校验密码---
                    string passwd = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.CardCheckPwd);
                    passwd = IOEDString.Out(passwd, "YOUR_CARD_KEY");

                    CardMolds cardmold;
                    CardPortType portType;
                    MILELOR.Cloud.POS.Device.CardOpt.GetMoldAndPortType(setupConfig, out cardmold, out portType);
                    Result ret = cardop.Connect(cardmold, portType, passwd, 9600, 1);
                    if (ret.bResult)
                    {
                        lblCardState.Text = "已连接";
                        isConn = true;

                        // A background thread does not keep the process alive when the form and
                        // application close.
                        thdFind = new Thread(new ThreadStart(FidCard));
                        thdFind.IsBackground = true;
                        thdFind.Start();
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
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
        }

        /// <summary>
        /// 寻卡线程
        /// </summary>
        private void FidCard()
        {
            // Polls the reader every 500 ms. The first card found is read, the card operation is
            // ended, and the data is handed to ReadCardData; the loop then exits, so only that
            // first card is handled on this connection.
            try
            {
                while (true)
                {
                    Thread.Sleep(500);
                    if (cardop.FindCard())
                    {
                        Result ret = cardop.ReadData();
                        cardop.BreakCardOp();
                        ReadCardData(ret);

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
        }

        /// <summary>
        /// 读卡成功返回数据
        /// </summary>
        /// <param name="ret"></param>
        private void ReadCardData(Result ret)
        {
            // Runs on the UI thread through Invoke because it opens dialogs. The card data must
            // contain a comma and be longer than 15 characters; only the first 16 characters are
            // used, and the part before the comma must equal SysPara.softid.
            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    if (ret != null)
                    {
                        if (ret.bResult)
                        {
                            string temptext = ret.oResult.ToString();
                            if (!string.IsNullOrEmpty(temptext) && temptext.Split(',').Length > 1 && temptext.Length > 15)
                            {
                                //---将取到的无尾部的0都去掉---
                                temptext = temptext.Substring(0, 16);
                                // For data "12345,0000008888…" the first 16 characters are
                                // "12345,0000008888", giving cards[0] = "12345", which must match
                                // softid, and cards[1] = "0000008888", the number that is looked
                                // up.
                                string[] cards = temptext.Split(new char[1] { ',' });
                                if (cards[0] == SysPara.softid.ToStringEx(false))
                                {
                                    var vipNo = cards[1].Trim();
                                    // Card lookups search by vipin_id instead of vip_no. The
                                    // worker runs QueryVipInfo while this UI thread waits in the
                                    // modal dialog, whose message loop lets the worker's Invoke
                                    // calls go through.
                                    frmwait = new FrmWait("加载中，请稍等...");
                                    SechParam sechparam = new SechParam();
                                    sechparam.querType = "vipin_id";
                                    sechparam.querValue = vipNo;
                                    //查询会员信息
                                    new Task(() =>
                                    {
                                        QueryVipInfo(sechparam);
                                    }).Start();

                                    frmwait.ShowDialog();

                                }
                                else
                                {
                                    // A card written for another softid is refused without a
                                    // lookup.
                                    MessageBoxEx.Show("此卡不属于本企业");
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show("会员卡读取成功，但数据格式不正确，可能此卡是新卡或不属于本软件会员卡！");
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, ret.errMsg);
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
        }
        #region Events


        /// <summary>
        /// 兑换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExchange_Click(object sender, EventArgs e)
        {
            // Runs the whole exchange. isPrint is read from chkPrint here on the UI thread and
            // used later inside the background task.
            bool isPrint = false;
            // This local errMsg hides the field of the same name; Print writes its failure reason
            // here, not into the field used by the payment code.
            string errMsg = string.Empty;
            bool flg = false;
            // The exchange itself is a server call, so offline mode stops before any check or
            // dialog.
            if (SysPara.LostNet)
            {
                MessageBoxEx.Show(this, "离线模式无法兑换！");
                return;
            }
            try
            {
                // txtVipNo is filled only by a successful lookup, so this is the test that a
                // member has been chosen.
                if (string.IsNullOrWhiteSpace(txtVipNo.Text))
                {
                    MessageBoxEx.Show(this, "请先查询会员！");
                    return;
                }

                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }
               
                // A disabled or expired member is refused here, before any gift or payment checks.
                if (objVipInfo.vip_status != "01")
                {
                    MessageBoxEx.Show(this, "会员已经被停用，无法使用积分");
                    return;
                }
                if (!objVipInfo.Is_Datevalid)
                {
                    MessageBoxEx.Show(this, "会员已经过期不允许使用");
                    return;
                }
                // EndEdit commits a quantity still being typed; the commit raises
                // CellValueChanged, which reruns TotalScore so txtApplyScore and addAmtSum match
                // the grid before they are read.
                dgvGiftlist.EndEdit();
                dgvGiftlist.Update();
                isPrint = chkPrint.Checked;
                foreach (DataGridViewRow dr in dgvGiftlist.Rows)
                {
                    if (dr.Cells["colCheck"].Value.ToStringEx(false) == "1")
                    {
                        flg = true;
                        break;
                    }
                }
                if (!flg)
                {
                    MessageBoxEx.Show(this, "请选择需要兑换的礼品");
                    return;
                }
                // txtApplyScore holds the points worked out by TotalScore, so a selection that
                // costs no points is refused.
                if (Utils.ToDecimal(txtApplyScore.Text) <= 0)
                {
                    MessageBoxEx.Show(this, "兑换礼品所需积分为：0，请确认！");
                    return;
                }
                // When the call comes from the payment-code box by pressing Enter, the sender is a
                // TextBoxEx and the yes/no confirmation is skipped.
                if (sender is TextBoxEx) { }
                else
                {
                    if (MessageBoxEx.Show(this, "是否确定兑换礼品？", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                         MessageBoxDefaultButton.Button1, false) == DialogResult.No)
                    {
                        return;
                    }
                }
                string IsInputVIPPwd = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsInputVIPPwd);
                // A member with any password set must enter it in FrmVipPwd, which checks against
                // the vipPwd stored by ShowQuerVip; any answer other than OK cancels the exchange.
                if (objVipInfo.vip_pass.ToStringEx(true) != "")
                {
                    FrmVipPwd frmvip = new FrmVipPwd(vipPwd);
                    if (DialogResult.OK != frmvip.ShowDialog())
                    {
                        return;
                    }
                }
                BizItemInfo biInfo = new BizItemInfo();
                // Header of the exchange request. score comes from txtApplyScore, add_amt from
                // addAmtSum, and the pay code and name from the current pay-type selection.
                posGiftParam param = new posGiftParam();
                param.branch_no = SysPara.BranchNo;
                param.deal_man = SysPara.operId;
                param.jh_no = SysPara.Jh;
                param.m_memo = "前台积分兑换商品";
                param.oper_id = SysPara.operId;
                param.score = txtApplyScore.Text.ToIntEx();
                param.softid = SysPara.softid;
                param.vip_no = objVipInfo.vip_no;
                param.add_amt = addAmtSum;
                param.pay_code = pay_code;
                param.pay_way_name = cmbPayType.Text.ToStringEx(false);
                param.lgCompanyId = SysPara.LGCompanyId;

                decimal qty = 0;
                decimal itemVipScore = 0;
                decimal itemQty = 0;
                decimal allScore = 0;
                param.details = new List<oo_detailResult>();//积分兑换明细

                foreach (DataGridViewRow dr in dgvGiftlist.Rows)
                {
                    if (dr.Cells["colCheck"].Value.ToStringEx(false) == "1")
                    {
                        // itemInfo is loaded here for each ticked row, so every row supplies its
                        // own status, size, subno, unit and price.
                        bi_item itemInfo = biInfo.GetItemInfo(dr.Cells["colGiftId"].Value.ToIntEx().ToString());
                        // A ticked gift with no local item record, or one whose status is "00",
                        // stops the whole exchange; no partial request is sent.
                        if (itemInfo == null)
                        {
                            MessageBoxEx.Show(this, string.Format("【{0}】商品不存在，请下载商品档案!", dr.Cells["colGiftName"].Value.ToStringEx(false)));
                            return;
                        }
                        if (itemInfo.item_status == "00")
                        {
                            MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]已停用,不能兑换！");
                            return;
                        }
                        // Builds one detail line. in_qty and sub_qty both take the grid quantity,
                        // and org_amt is the item's in_prc times that quantity: in_prc 4 and
                        // quantity 3 give 12.
                        oo_detailResult detRes = new oo_detailResult();
                        detRes.give_qty = 0;
                        detRes.input_bar = string.Empty;
                        detRes.in_qty = dr.Cells["colGiftNum"].Value.ToIntEx();
                        detRes.item_id = dr.Cells["colGiftId"].Value.ToIntEx();
                        detRes.item_name = dr.Cells["colGiftName"].Value.ToStringEx(false);
                        detRes.item_size = itemInfo.item_size;
                        detRes.item_subno = itemInfo.item_subno;
                        detRes.max_pack = 0;
                        detRes.max_qty = 0;
                        detRes.softid = SysPara.softid;
                        detRes.sub_qty = dr.Cells["colGiftNum"].Value.ToIntEx();
                        detRes.unit_no = itemInfo.unit_no;
                        detRes.valid_date = null;
                        detRes.zk_rate = 0;

                        detRes.org_prc = itemInfo.in_prc;
                        detRes.org_amt = itemInfo.in_prc * detRes.in_qty;
                        // sub_amt is the per-set extra amount times the set count TotalScore
                        // stored in col_qty3, and real_prc divides it back out: add_amt 5 with 3
                        // sets gives sub_amt 15 and real_prc 5.
                        detRes.sub_amt = dr.Cells["coladd_amt"].Value.ToDecimal() * dr.Cells["col_qty3"].Value.ToDecimal();
                        detRes.real_prc = detRes.sub_amt / dr.Cells["col_qty3"].Value.ToDecimal();
                        // In the clothing trade each gift must carry a colour and size string from
                        // the picker in dgvGiftlist_CellContentClick; other trades send an empty
                        // string.
                        if (SysPara.Trade == PosTrade.服装)
                        {
                            detRes.qtys = dr.Cells["ColQtys"].Value.ToStringEx(false);
                            if (detRes.qtys.ToStringEx(true) == "")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]没有选择色码,不能兑换！");
                                return;
                            }
                        }
                        else
                        {
                            detRes.qtys = "";
                        }
                        // sheet_amt sums the extra amount of every detail line, starting from 0
                        // when it is still unset.
                        param.sheet_amt = param.sheet_amt.ToDecimal() + detRes.sub_amt;
                        qty = dr.Cells["colGiftNum"].Value.ToIntEx();
                        itemQty = dr.Cells["col_qty3"].Value.ToDecimal();
                        itemVipScore = dr.Cells["colVipScore"].Value.ToIntEx();
                        // Points for the line are sets times points per set: 2 sets at 300 points
                        // add 600 to allScore, and "600" is stored in the line's memo.
                        allScore += itemQty * itemVipScore;
                        detRes.m_memo = (itemQty * itemVipScore).ToStringEx();
                        // The quantity test comes after the line is built but before it is added,
                        // and it returns from the whole handler, so one bad row aborts the
                        // exchange.
                        if (qty <= 0)
                        {
                            MessageBoxEx.Show(this, string.Format("【{0}】礼品兑换数量必须大于0!", dr.Cells["colGiftName"].Value.ToStringEx(false)));
                            return;
                        }
                        param.details.Add(detRes);
                    }
                }
                // The header memo set above is replaced by the total points text.
                param.m_memo = allScore.ToStringEx();
                // Any extra amount is collected before the exchange is sent; a failed or cancelled
                // payment returns here and nothing reaches the server.
                if (addAmtSum > 0)
                {
                    if (!IsPaySuccess()) return;
                }
                // The request runs in a Task while this UI thread waits in the modal dialog; the
                // task closes the dialog on every path.
                frmwait = new FrmWait("加载中，请稍等...");
                new Task(() =>
                {
                    try
                    {
                    // Same encoding and MD5 scheme as the gift list request, sent under
                    // Condition.积分兑换礼品.
                    string req = JsonHelp.ToString(param);
                    string net_req_dec = IOEDString.Request(req, MILELOR.Cloud.POS.Model.SysPara.Key.Substring(0, 8));
                    string md5 = Utility.HashEncode.GetMD5(net_req_dec);
                    Result netret = PosProxy.NetRequest(Condition.积分兑换礼品, net_req_dec, md5, SysPara.Key);                    
                    if (netret.bResult)
                    {
                        Result ret = JsonHelp.ToObject<Result>(netret.oResult.ToStringEx());
                        CloseWait(frmwait);
                        if (ret.bResult)
                        {
                            // Printing, payment recording and closing the form all touch controls,
                            // so they run on the UI thread.
                            this.Invoke(new ThreadStart(() =>
                            {
                            if (isPrint)
                            {
                                if (!Print(param, ref errMsg))
                                {
                                    MessageBoxEx.Show(this, "打印失败，失败原因:" + errMsg);
                                }
                            }
                            //---威支付和微支付，如果有另加金额--------------------------
                            if (addAmtSum > 0)
                            {
                                // The extra amount is recorded as one payment with pay_type "03",
                                // using the code and name of the pay type still selected, and the
                                // accumulated list is saved under SysPara.DealNo.
                                vip_pay entity = new vip_pay();
                                entity.pay_way = cmbPayType.SelectedValue.ToStringEx();
                                entity.pay_amt = addAmtSum;
                                entity.pay_type = "03";
                                entity.pay_name = cmbPayType.Text.ToStringEx(false);

                                pays.Add(entity);
                                bizVip.AddVipPay(SysPara.softid, SysPara.DealNo, pays);
                            }
                            //------------------------------------------------------------
                            MessageBoxEx.Show(this, "礼品兑换成功！");

                            // Setting DialogResult on a form shown with ShowDialog closes it and
                            // hands OK back to the caller.
                            this.DialogResult = DialogResult.OK;
                            }));
                        }
                        else
                        {
                            // A rejected exchange keeps the form open so the operator can change
                            // the selection and try again.
                            MessageBoxEx.Show(this, "礼品兑换失败，失败原因:" + ret.errMsg);
                        }
                    }
                    else
                    {
                        CloseWait(frmwait);
                        MessageBoxEx.Show(this, "礼品兑换失败，失败原因:" + netret.errMsg);
                    }
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged and the wait form closed, with no message to the
                        // operator.
                        Log.WriteLog(typeof(FrmSoreExchange),ex);
                        CloseWait(frmwait);
                    }
                }).Start();
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form without an exchange; when it was shown modally the caller gets
            // Cancel.
            this.Close();
        }

        /// <summary>
        /// 积分计算
        /// </summary>
        private void TotalScore()
        {

            // Recomputes points and extra amount from scratch over all ticked rows, storing the
            // set count of each row in col_qty3 for btnExchange_Click. A quantity below 1 is reset
            // to 1 and the method returns early; writing that value raises CellValueChanged, which
            // runs TotalScore again with the corrected quantity.
            decimal qty = 0;
            decimal score = 0;
            decimal itemqty2 = 0;
            decimal allqty = 0;
            decimal itemScore = 0;
            decimal itemAmt = 0;

            addAmtSum = 0;

            foreach (DataGridViewRow dr in dgvGiftlist.Rows)
            {
                if (dr.Cells["colCheck"].Value.ToStringEx(false) == "1")
                {
                    qty = dr.Cells["colGiftNum"].Value.ToDecimal();
                    if (qty < 1)
                    {
                        MessageBoxEx.Show(this, "兑换数量不能小于1");
                        dr.Cells["colGiftNum"].Value = 1m;
                        return;
                    }
                    itemqty2 = dr.Cells["colGiftNum_2"].Value.ToDecimal();
                    // The quantity is turned into whole exchange sets by rounding up: quantity 5
                    // with colGiftNum_2 of 2 gives ceil(2.5) = 3 sets.
                    allqty = Math.Ceiling(qty / itemqty2).ToDecimal();


                    itemScore = dr.Cells["colVipScore"].Value.ToDecimal();
                    itemAmt = dr.Cells["coladd_amt"].Value.ToDecimal();

                    // With 3 sets at 100 points and an extra amount of 2 per set, this row adds
                    // 300 points and 6 to addAmtSum.
                    score += allqty * itemScore;
                    addAmtSum += allqty * itemAmt;

                    dr.Cells["col_qty3"].Value = allqty;

                }
            }
            // Both boxes are read-only and are filled only here; btnExchange_Click reads the
            // points back from txtApplyScore.
            txtApplyScore.Text = score.ToDecimal().ToString();
            txtaddAmt.Text = addAmtSum.ToString();

        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool Print(posGiftParam param, ref string errMsg)
        {
            // Builds the exchange receipt as plain text and sends it to the printer, returning the
            // printer's result. If building the text throws, the error is logged and whatever text
            // was built so far is still printed.
            StringBuilder sb = new StringBuilder();
            try
            {
                int rowindex = 1;

                if (SysPara.Trade == PosTrade.服装)
                {
                    sb.Append("  商品名称\n");
                    sb.Append("            颜色  尺码  数量\n");
                    // PadLeft on a one-character string gives PageWidth - 11 '=' signs before the
                    // newline: a page width of 42 gives 31 of them.
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    foreach (oo_detailResult item in param.details)
                    {
                        sb.AppendFormat("{0} {1}\n", rowindex, item.item_name);
                        string[] qtys = item.qtys.Split(new char[] { ';' });
                        if (qtys != null && qtys.Length > 0)
                        {
                            for (int i = 0; i < qtys.Length; i++)
                            {
                                // Each ';'-separated entry has the form
                                // id_colour_size:qty|colour|size. For "12_3_4:2|Red|M" the
                                // quantity is 2, the colour Red and the size M.
                                decimal qty = qtys[i].Split(new char[] { '|' })[0].Split(new char[] { ':' })[1].ToDecimal();
                                string color = qtys[i].Split(new char[] { '|' })[1].ToStringEx();
                                string cm = qtys[i].Split(new char[] { '|' })[2].ToStringEx();
                                sb.AppendFormat("            {0}    {1}    {2}\n", color, cm, qty);
                            }
                        }
                        rowindex++;
                    }
                }
                else
                {
                    sb.Append("  商品名称          数量\n");
                    sb.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));
                    foreach (oo_detailResult item in param.details)
                    {
                        // Outside the clothing trade each line shows only the running index, the
                        // name and sub_qty.
                        sb.AppendFormat("{0} {1}          {2}\n", rowindex, item.item_name, item.sub_qty);
                        rowindex++;
                    }
                }
                sb.Append("==============================\n");
                sb.AppendFormat("操作员:{0}      \n", param.oper_id);
                //会员卡打印
                if (SysPara.Instance.setupPrintPageSet.IsPrintVipCard)
                {
                    // Masking keeps the first three characters of a number longer than three and
                    // the first one of a shorter number, padding with '*' to the original length:
                    // "13812345678" prints as "138********" and "AB1" as "A**".
                    if (SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                    {
                        if (param?.vip_no != null)
                        {
                            if (param?.vip_no.Length > 3)
                            {
                                sb.AppendFormat("会员号：{0}\n", param.vip_no.Substring(0, 3).PadRight(param.vip_no.Length, '*'));
                            }
                            else if (param?.vip_no.Length >= 1)
                            {
                                sb.AppendFormat("会员号：{0}\n", param.vip_no.Substring(0, 1).PadRight(param.vip_no.Length, '*'));
                            }
                            else sb.AppendFormat("{0}:{1}\n", "会员号", param.vip_no);

                        }
                        else
                        {

                            sb.AppendFormat("{0}:{1}\n", "会员号", param.vip_no);
                        }

                    }
                    else sb.AppendFormat("{0}:{1}\n", "会员号", param.vip_no);
                }
                //姓名处理
                if (txtVipName.Text.ToStringEx(false) != null && txtVipName.Text.ToStringEx(false).Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)

                    sb.AppendFormat("会员名称：{0}\n", txtVipName.Text.ToStringEx(false).Substring(0, 1).PadRight(txtVipName.Text.ToStringEx(false).Length, '*'));
                else
                    sb.AppendFormat("会员名称:{0}\n", txtVipName.Text.ToStringEx(false));


                // The remaining points are worked out locally from the available points shown on
                // screen, not read back from the server.
                sb.AppendFormat("使用积分:{0}\n", param.score);
                sb.AppendFormat("剩余积分:{0}\n", txtVipScore.Text.ToDecimal() - param.score);
                // When there was an extra amount, 502 and 503 payments print the real pay-type
                // name reported by the payment service, if the print setting asks for it and
                // BarcodePay recorded one.
                if (addAmtSum > 0)
                {
                    string s = cmbPayType.Text.ToStringEx(false);
                    if ((cmbPayType.SelectedValue.ToStringEx(false) == "502" || cmbPayType.SelectedValue.ToStringEx(false) == "503") && !string.IsNullOrWhiteSpace(vpayTypeName) && SysPara.Instance.setupPrintPageSet.IsVpayPrintActualPayType)
                    {
                        s = vpayTypeName;
                    }
                    sb.AppendFormat("兑换商品另加金额:{0}\n", addAmtSum);
                    sb.AppendFormat("另加金额付款方式:{0}\n", s);
                }
                sb.AppendFormat("兑换时间:{0}\n", DateTimeEx.GetNowLongDate);

                // PrintLine lines of "." are added as trailing paper feed.
                for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                {
                    sb.Append(".\n");
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
            // errMsg is filled by Printer.Print when printing fails, and the caller shows it.
            return MILELOR.Cloud.POS.Device.Printer.Print("积分兑换礼品", sb.ToString(), null, ref errMsg, false, null, null);
        }


        /// <summary>
        /// Only changes in the quantity column trigger a recompute; header events with row -1 are
        /// ignored. EndEdit commits the cell before TotalScore reads it.
        /// </summary>
        private void dgvGiftlist_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                if (dgvGiftlist.Columns[e.ColumnIndex].Name == "colGiftNum")
                {
                    dgvGiftlist.EndEdit();
                    TotalScore();
                }
            }
        }
        /// <summary>
        /// Enter in the query box runs the same lookup as the query button.
        /// </summary>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    btnQuery_Click(sender, e);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles clicks on the tick box and quantity cells. Ticking a gift, or clicking a
        /// quantity, loads the row's item into the shared itemInfo, refuses missing or disabled
        /// items, then either opens the colour and size picker (clothing) or checks stock, and
        /// finally reruns TotalScore.
        /// </summary>
        private void dgvGiftlist_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                BizStock biStock = new BizStock();
                if (e.RowIndex != -1)
                {
                    if (dgvGiftlist.Columns[e.ColumnIndex].Name == "colCheck" || dgvGiftlist.Columns[e.ColumnIndex].Name == "colGiftNum")
                    {
                        if (dgvGiftlist.Columns[e.ColumnIndex].Name == "colCheck")
                        {
                            // A tick box click has not committed its new value yet; EndEdit
                            // commits it so the check below sees the state the operator just
                            // chose.
                            dgvGiftlist.EndEdit();
                        }

                        if (dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value.ToStringEx(false) == "1" || dgvGiftlist.Columns[e.ColumnIndex].Name == "colGiftNum")
                        {
                            int itemId = dgvGiftlist.Rows[e.RowIndex].Cells["colGiftId"].Value.ToIntEx();
                            itemInfo = new BizItemInfo().GetItemInfo(itemId.ToStringEx(false));

                            if (itemInfo == null)
                            {
                                MessageBoxEx.Show(this, string.Format("【{0}】商品不存在，请下载商品档案!", dgvGiftlist.Rows[dgvGiftlist.CurrentRow.Index].Cells["colGiftName"].Value.ToStringEx(false)));
                                return;
                            }
                            string stock_flag = itemInfo.stock_flag;
                            if (itemInfo.item_status == "00")
                            {
                                MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]已停用,不能兑换！");
                                return;
                            }
                            if (SysPara.Trade == PosTrade.服装)
                            {
                                int storeId = SysPara.softid;
                                DataTable colorCmLst = new BizClothColorCm().SelectColorCm(storeId, itemId);
                                // With IsShowStock "1" and the network up, the colour and size
                                // list is replaced by store stock rows; a single colour and size
                                // narrows the stock query to that pair. An empty stock result
                                // keeps the original list.
                                string isShowStock = BizSystem.GetValue(SysIds.IsShowStock);
                                //显示库存_查询门店库存
                                if (SysPara.Net && isShowStock == "1")
                                {
                                    List<jxc_stockmoreResult> lst_stokc = null;
                                    if (colorCmLst != null && colorCmLst.Rows.Count == 1)
                                    {
                                        int? color_id = colorCmLst.Rows[0]["color_id"].ToIntEx();
                                        int? cm_id = colorCmLst.Rows[0]["cm_id"].ToIntEx();
                                        lst_stokc = biStock.GetItemColorCm(SysPara.StockNo, itemId, color_id, cm_id);
                                    }
                                    else lst_stokc = biStock.GetItemColorCm(SysPara.StockNo, itemId);
                                    if (lst_stokc != null && lst_stokc.Count > 0)
                                    {
                                        colorCmLst = Utility.UtilityHandler.ListToDataTable(lst_stokc);
                                    }
                                }

                                if (colorCmLst != null && colorCmLst.Rows.Count > 0)
                                {
                                    // Once colours and sizes exist, the quantity can only change
                                    // through the picker, so the cell is made read-only.
                                    dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].ReadOnly = true;
                                    dgvGiftlist.EndEdit();
                                    using (FrmColorCmPub Fcolor = new FrmColorCmPub(colorCmLst, itemId, dgvGiftlist.Rows[e.RowIndex].Cells["ColQtys"].Value.ToStringEx(false), stock_flag, "integral"))
                                    {
                                        Fcolor.StartPosition = FormStartPosition.CenterScreen;
                                        if (Fcolor.ShowDialog() == DialogResult.OK)
                                        {
                                            // OK stores the picker's colour and size string and
                                            // total; any other answer unticks the row and resets
                                            // it to quantity 1 with no colours.
                                            dgvGiftlist.Rows[e.RowIndex].Cells["ColQtys"].Value = Fcolor.qtys;
                                            dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].Value = Fcolor.totalQty;
                                        }
                                        else
                                        {
                                            dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value = "0";
                                            dgvGiftlist.Rows[e.RowIndex].Cells["ColQtys"].Value = "";
                                            dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].Value = "1";
                                        }
                                    }
                                }
                                else
                                {
                                    // Without colours or sizes a single entry is built in the
                                    // format Print expects: item 12 with quantity 2 gives
                                    // "12_0_0:2|不定|不定".
                                    dgvGiftlist.Rows[e.RowIndex].Cells["ColQtys"].Value = itemId.ToString() + "_" + 0.ToString() + "_" + 0.ToString() + ":" + dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].Value?.ToString() + "|" + "不定" + "|" + "不定";
                                    if (dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value.ToStringEx(false) == "1")
                                    {
                                        // A stock shortage unticks the row and returns before
                                        // TotalScore, so the totals are not recomputed at that
                                        // point.
                                        if (!CheckStock(itemInfo.item_id, itemInfo.stock_flag, dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].Value.ToDecimal(), 0, 0, itemInfo.cs_flag))
                                        {
                                            MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]库存不足,不能兑换！");
                                            dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value = "0";
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value.ToStringEx(false) == "1")
                                {
                                    if (!CheckStock(itemInfo.item_id, itemInfo.stock_flag, dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].Value.ToDecimal(), itemInfo.color_id, itemInfo.cm_id, itemInfo.cs_flag))
                                    {
                                        MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]库存不足,不能兑换！");
                                        dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value = "0";
                                        return;
                                    }
                                }
                            }
                        }
                        TotalScore();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }


        }



        /// <summary>
        /// The designer enables the timer without setting an interval, so the first tick comes
        /// after the default 100 ms; disabling it first makes LoadCard run exactly once, after the
        /// form is on screen.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            LoadCard();
        }

        /// <summary>
        /// Releases the reader only if LoadCard connected it, and aborts the card polling thread if
        /// one was started.
        /// </summary>
        private void FrmSoreExchange_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isConn)
            {
                cardop.Exit();
                isConn = false;
            }

            if (thdFind != null)
            {
                thdFind.Abort();
            }
        }

        /// <summary>
        /// Hotkeys: F10 queries, F5 exchanges, F6 opens order verification and F11 locates a gift.
        /// F10 and F5 check offline mode here as well as in their handlers.
        /// </summary>
        private void FrmSoreExchange_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F10:
                    if (SysPara.LostNet)
                    {
                        MessageBoxEx.Show(this, "离线模式无法查询会员！");
                        return;
                    }
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F5:
                    if (SysPara.LostNet)
                    {
                        MessageBoxEx.Show(this, "离线模式无法兑换！");
                        return;
                    }
                    btnExchange_Click(sender, e);
                    break;
                case Keys.F6:
                    btnOrderVerify_Click(sender, e);
                    break;
                case Keys.F11:
                    btnDW_Click(sender, e);
                    break;
                default:
                    break;
            }

            // Ctrl+F, with Control as the only modifier and at least one gift listed, opens a
            // search over the cached gift list; a pick comes back through frm_GetItemId.
            if (dgvGiftlist != null && dgvGiftlist.Rows.Count > 0)
            {
                if (ModifierKeys == Keys.Control)
                {
                    switch (e.KeyCode)
                    {

                        case Keys.F://礼品查询
                            List<pos_gift> lstsp = gifts;
                            using (FrmSelExchange frm = new FrmSelExchange(lstsp))
                            {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                frm.TopMost = true;
                                frm.GetItemId += new Action<int>(frm_GetItemId);
                                frm.ShowDialog();
                            }
                            break;

                    }
                }
            }

        }
        /// <summary>
        /// Moves the grid's current cell to the first column of the first row whose gift id
        /// matches, which also scrolls that row into view; no match leaves the selection unchanged.
        /// </summary>
        private void frm_GetItemId(int itemid)
        {
            try
            {
                if (dgvGiftlist != null && dgvGiftlist.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in dgvGiftlist.Rows)
                    {
                        if (row.Cells["colGiftId"].Value.ToIntEx() == itemid)
                        {
                            dgvGiftlist.CurrentCell = row.Cells[0];
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
        }

        /// <summary>
        /// 检查库存
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="stock_flag"></param>
        /// <param name="itemQty"></param>
        /// <returns></returns>
        private bool CheckStock(int item_id, string stock_flag, decimal itemQty, int color_id = 0, int cm_id = 0, string cs_flag = "00")
        {
            // Returns false only when a stock check is required and the stock is below the
            // requested quantity: stock 3 against a request of 5 gives false. cs_flag "05" skips
            // the check, and a check happens only when IsCheckStock and stock_flag are both "1"
            // and the network is up.
            bool flag = true;
            BizStock biStock = new BizStock();
            Result r = new Result();
            string IsCheckStock = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsCheckStock);
            if (cs_flag == "05")
            {
                return flag;
            }
            if (IsCheckStock == "1" && stock_flag == "1" && SysPara.Net)
            {
                if (SysPara.Trade == PosTrade.服装)
                {
                    // The clothing trade asks for the stock of the specific colour and size; other
                    // trades ask for the item as a whole.
                    r = biStock.GetSerStockNumFZ(item_id, color_id, cm_id);
                }
                else
                {
                    try
                    {
                        r = biStock.GetSerStockNum(item_id.ToStringEx(false));
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmSoreExchange),ex);
                    }
                }
                if (r.bResult)
                {
                    decimal qty = r.oResult.ToDecimal();
                    if (qty < itemQty)
                    {
                        flag = false;
                        return flag;
                    }
                    else
                        flag = true;
                }
                else
                {
                    // When the stock cannot be read, a message is shown and true is returned, so
                    // the row stays selected.
                    MessageBoxEx.Show("获取库存失败");
                    return flag;
                }

            }
            return flag;
        }

        /// <summary>
        /// After a quantity edit the stock is checked against the shared itemInfo, which holds the
        /// item last loaded by ExchangeLst or dgvGiftlist_CellContentClick; a shortage unticks the
        /// row.
        /// </summary>
        private void dgvGiftlist_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string colName = dgvGiftlist.Columns[e.ColumnIndex].Name;
                if (colName == "colGiftNum")
                {
                    decimal qty = dgvGiftlist.Rows[e.RowIndex].Cells["colGiftNum"].Value.ToDecimal();
                    if (!CheckStock(itemInfo.item_id, itemInfo.stock_flag, qty, itemInfo.color_id, itemInfo.cm_id, itemInfo.cs_flag))
                    {
                        MessageBoxEx.Show(this, "商品[" + itemInfo.item_name + "]库存不足,不能兑换！");
                        dgvGiftlist.Rows[e.RowIndex].Cells["colCheck"].Value = "0";
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }

        }
        #endregion

        /// <summary>
        /// Opens the on-screen keypad for the query box.
        /// </summary>
        private void bntkeyQuery_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtQuery);
        }

        /// <summary>
        /// 调出键盘
        /// </summary>
        /// <param name="txtbox"></param>
        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // The OpenForms lookup by name keeps a single keypad open; it is shown modeless and
            // owned by this form.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard frm = new FrmNumKeyBoard(txtbox);
                frm.Show(this);
            }
        }

        /// <summary>
        /// Grid data errors are reported in a message box instead of the grid's default error
        /// dialog.
        /// </summary>
        private void dgvGiftlist_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBoxEx.Show(this, e.Exception.Message);

        }

        /// <summary>
        /// 改变支付方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Codes 400, 500, 502 and 503 take a scanned payment code, so they load the payment
            // settings and unlock the code box; any other code locks it. IsPaySuccess requires a
            // scanned code for the same four.
            try
            {
                pay_code = cmbPayType.SelectedValue.ToStringEx(false);
                if (pay_code == "400" || pay_code == "500" || pay_code == "502" || pay_code == "503")
                {
                    LoadPayConfig();
                    txtBarcode.ReadOnly = false;
                }
                else
                {
                    txtBarcode.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
        }

        /// <summary>
        /// 支付信息的初始化
        /// </summary>
        private void LoadPayConfig()
        {
            // Rebuilds payconfig from a fresh BizPay.GetPayInfo on each call: 400 sets up the
            // Alipay fields with version 2, 500 sets up WeChat with version 2 when wxVer is 2 and
            // version 1 otherwise. Any other code leaves an empty config, while 502 and 503 still
            // use payInfo for bwPayVer.
            try
            {
                payInfo = BizPay.GetPayInfo();
                payconfig = new PayConfig();


                switch (pay_code)
                {
                    case "400":
                        payconfig.PayType = 1;
                        payconfig.PayVersion = 2;//支付宝统一2.0支付
                        payconfig.AliPID = payInfo.aliyPayCarId;
                        payconfig.AliKey = payInfo.aliyPayAppCode;
                        payconfig.AliAPPID = payInfo.aliyAppId;
                        payconfig.AliMerchant_private_key = payInfo.aliPayMerchantPrivate;
                        payconfig.AliMerchant_public_key = payInfo.aliPayMerchantPublic;
                        payconfig.Alipay_public_key = payInfo.aliPayPublic;
                        payconfig.LOG_LEVENL = 3;
                        // Debug lines write the identifiers but mask the secret keys with
                        // "******".
                        Log.WriteDebug("AliPID" + payconfig.AliPID);
                        Log.WriteDebug("AliKey" + "******");
                        Log.WriteDebug("AliAPPID" + payconfig.AliAPPID);
                        Log.WriteDebug("AliMerchant_private_key" + "******");
                        Log.WriteDebug("AliMerchant_public_key" + payconfig.AliMerchant_public_key);
                        Log.WriteDebug("Alipay_public_key" + payconfig.Alipay_public_key);
                        Log.WriteDebug("PayVersion" + payconfig.PayVersion.ToString());
                        break;
                    case "500":
                        payconfig.PayType = 0;//微信支付
                        if (payInfo.wxVer == 2)
                        {
                            payconfig.PayVersion = 2;//微信支付统一2.0支付
                            payconfig.WxSUB_MCHID = payInfo.wxSubStoreId;
                            payconfig.WxAPPID = "YOUR_WX_APPID";
                            payconfig.WxMCHID = "YOUR_WX_MCHID";
                            payconfig.WxSSLCERT_PASSWORD = "YOUR_WX_SSLCERT_PASSWORD";
                            payconfig.WxKEY = "YOUR_WX_KEY";
                            payconfig.LOG_LEVENL = 3;

                            Log.WriteDebug("WxSUB_MCHID:" + payconfig.WxSUB_MCHID);
                            Log.WriteDebug("WxAPPID:" + "YOUR_WX_APPID");
                            Log.WriteDebug("WxMCHID:" + "YOUR_WX_MCHID");
                            Log.WriteDebug("WxSSLCERT_PASSWORD:" + "******");
                            Log.WriteDebug("WxKEY:" + "******");
                            break;
                        }
                        payconfig.PayVersion = 1;
                        payconfig.WxAPPID = payInfo.wxPublicId;
                        payconfig.WxMCHID = payInfo.wxStoreId;
                        payconfig.WxSSLCERT_PASSWORD = payInfo.wxCerPwd;
                        payconfig.WxKEY = payInfo.wxAppCode;
                        Log.WriteDebug("PayVersion" + payconfig.PayVersion.ToString());
                        Log.WriteDebug("WxAPPID" + payconfig.PayVersion.ToString());
                        Log.WriteDebug("WxMCHID" + payconfig.WxMCHID);
                        Log.WriteDebug("WxSSLCERT_PASSWORD" + "******");
                        Log.WriteDebug("WxSSLCERT_PASSWORD" + "******");
                        break;

                    default:
                        break;
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }


        }
        /// <summary>
        /// 验证微信、支付宝的账号信息是否填写完整
        /// </summary>
        private string validate()
        {
            // Returns a message naming missing account settings for 400, 500 or 502, or an empty
            // string when nothing is missing; WeChat counts as set when either the public id or
            // the sub-store id is present.
            try
            {
                if (pay_code == "400" || pay_code == "500" || pay_code == "502")
                {
                    if (payInfo == null)
                    {
                        return "请设置账号信息";
                    }
                    if (pay_code == "500")
                    {
                        if (string.IsNullOrWhiteSpace(payInfo.wxPublicId) && string.IsNullOrWhiteSpace(payInfo.wxSubStoreId))
                        {
                            return "请设置微信支付账号信息";
                        }
                    }
                    if (pay_code == "400")
                    {
                        if (string.IsNullOrWhiteSpace(payInfo.aliyAppId))
                        {
                            return "请设置支付宝账号信息";
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);

            }
            return string.Empty;

        }


        /// <summary>
        /// 威支付线程
        /// </summary>
        private void zf()
        {
            // Thread body for one payment attempt: it copies the outcome of BarcodePay into the
            // shared fields, marks the attempt finished, then closes the wait form so IsPaySuccess
            // can continue.
            retFlag = BarcodePay(out errMsg, out barCodeNo, out status);

            isFinish = true;

            CloseWait(frmwait);

        }


        /// <summary>
        /// 是否付款成功标志
        /// </summary>
        /// <returns></returns>
        private bool IsPaySuccess()
        {

            // Collects addAmtSum before the exchange. The UI thread blocks in the wait dialog
            // while zf pays on a background thread; it continues once the dialog is closed by zf,
            // by the 60-second watcher (502 only) or by CancelPay, and returns retFlag.
            decimal payPay = addAmtSum;
            string TotalMoney = txtQuery.Text;
            isFinish = false;
            errMsg = string.Empty;

            bool retFlags = true;
            try
            {
                // A scan-based pay type with an empty code box is refused before any thread
                // starts.
                if ((pay_code == "400" || pay_code == "500" || pay_code == "502" || pay_code == "503") && string.IsNullOrWhiteSpace(txtBarcode.Text))
                {
                    MessageBoxEx.Show(this, "支付码不能为空");
                    return false;
                }
                if (payPay > 0)
                {
                    Thread threadVpay = null;
                    //威支付
                    if (pay_code == "502")
                    {
                        // The 502 watcher checks once a second. It closes the wait form when the
                        // payment finishes; after 60 s it reports a timeout, aborts the payment
                        // thread and marks the attempt failed. As it only wakes each second, the
                        // timeout fires at about 61 s.
                        Thread thdFind1 = new Thread(new ThreadStart(() =>
                        {
                            DateTime DateStart = DateTime.Now;
                            while (true)
                            {
                                if (isFinish)
                                {
                                    CloseWait(frmwait);
                                    break;
                                }
                                if ((DateTime.Now - DateStart).TotalSeconds > 60)
                                {
                                    try
                                    {
                                        this.Invoke(new ThreadStart(() =>
                                       {
                                           MessageBoxEx.Show(this, "威支付超时,请检查网络状况。");
                                           if (threadVpay != null)
                                           {
                                               try
                                               {
                                                   threadVpay.Abort();
                                               }
                                               catch { }
                                           }
                                           retFlag = false;
                                           isFinish = true;
                                       }));
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(typeof(FrmPayScan),ex);
                                    }
                                    finally
                                    {
                                        CloseWait(frmwait);
                                    }
                                    break;
                                }
                                Thread.Sleep(1000);
                            }
                        }
                                    ));
                        thdFind1.IsBackground = true;
                        thdFind1.Start();


                        // Only 502 gets a wait form with a cancel option, wired to CancelPay;
                        // other pay types cannot be cancelled from the wait form.
                        frmwait = new FrmWait(true, "支付中，请稍等...");
                        frmwait.CancelPay += new Action<object, EventArgs>(CancelPay);

                    }
                    else
                    {
                        frmwait = new FrmWait(false, "支付中，请稍等...");
                    }
                    //条码枪消费
                    if (pay_code == "400" || pay_code == "500" || pay_code == "502" || pay_code == "503" || pay_code == "200")
                    {
                        threadVpay = new Thread(zf); ;
                        threadVpay.IsBackground = true;
                        threadVpay.Start();

                        if (frmwait != null)
                            frmwait.ShowDialog();
                    }
                    // Any error text from the attempt opens FrmPayAgain; answering OK sets retFlag
                    // true and the exchange goes ahead, any other answer sets it false.
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        FrmPayAgain frm = new FrmPayAgain();
                        frm.errorMsg = errMsg;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            retFlag = true;
                        }
                        else
                        {
                            retFlag = false;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
            finally
            {
                retFlags = retFlag;

            }


            return retFlags;
        }

        /// <summary>
        /// Cancel handler for the 502 wait form: it marks the attempt failed and finished so the
        /// watcher stops, asks VpayBLL to cancel the payment described by vpay, then closes the
        /// wait form.
        /// </summary>
        private void CancelPay(object sender, EventArgs e)
        {
            try
            {
                retFlag = false;
                isFinish = true;
                MILELOR.Cloud.POS.Pay.WPay.VpayBLL vpayBll = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                WPayResult result = vpayBll.VpayCancel(vpay);


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }
            finally
            {
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <returns></returns>
        private bool BarcodePay(out string errMsg, out string orderNo, out string status)
        {
            // Performs the payment for addAmtSum according to pay_code and returns whether it
            // succeeded, with error text, order number and status as outputs. Exceptions are
            // logged and leave false.
            bool retFlags = false;
            PayParam payparam = new PayParam();
            errMsg = string.Empty;
            orderNo = string.Empty;
            status = string.Empty;
            vpayTypeName = string.Empty;
            try
            {
                decimal payMoney = addAmtSum;

                string txt = txtBarcode.Text;
                //威支付
                if (pay_code == "502" || pay_code == "503")
                {
                    vpay = new VPayParam(1);
                    // The amount is sent in cents: 12.34 becomes 1234. intf_type is 1 for 503 and
                    // 0 for 502, which also picks the label written to the log.
                    vpay.amount = Utils.ToIntEx(payMoney * 100);
                    vpay.qRCode = txt;
                    vpay.intf_type = (pay_code == "503" ? 1 : 0);
                    VPayController bll = new VPayController();

                    PayResultNew retResult = bll.VPayFormRefund(vpay, payInfo.bwPayVer);
                    if (retResult != null)
                    {
                        // Only ret_code "1" together with pay_status 11 counts as paid; every
                        // other answer is logged with the service's reason in errMsg.
                        if (retResult.ret_code == "1" && retResult.pay_status == 11)
                        {
                            // 收到支付成功返回结果 
                            string payShortName = retResult.pay_type_name; //威支付付款类型名
                            string type = vpay.intf_type == 1 ? "第三方支付(" + payShortName + ")" : "威支付(" + payShortName + ")";
                            pos_log infoLog = new pos_log();
                            infoLog.oper_type = Utils.ToStringEx((int)SaleOperType.积分兑换另加金额, false);
                            infoLog.sheet_no = sheetNo;
                            infoLog.jh_no = SysPara.Jh;
                            infoLog.oper_id = SysPara.operId;
                            infoLog.oper_date = DateTime.Now;
                            infoLog.oper_txt = "积分兑换另加金额 " + type + " 付款码:" + retResult.pay_code + "交易单号" + retResult.order_no + ",支付金额：" + payMoney.ToString();
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(infoLog);

                            orderNo = retResult.order_no;
                            vpayTypeName = retResult.pay_type_name;    //威支付付款类型名
                            retFlags = true;

                        }
                        else
                        {
                            string payShortName = retResult.pay_type_name;
                            string type = vpay.intf_type == 1 ? "第三方支付(" + payShortName + ")" : "威支付(" + payShortName + ")";
                            retFlags = false;
                            errMsg = retResult.ret_info;

                            pos_log infoLog = new pos_log();
                            infoLog.oper_type = Utils.ToStringEx((int)SaleOperType.积分兑换另加金额, false);
                            infoLog.sheet_no = sheetNo;
                            infoLog.jh_no = SysPara.Jh;
                            infoLog.oper_id = SysPara.operId;
                            infoLog.oper_date = DateTime.Now;
                            infoLog.oper_txt = "积分兑换另加金额 " + type + "付款失败，失败原因：" + errMsg + "付款码：" + retResult.pay_code + "交易单号" + retResult.order_no + ",支付金额：" + payMoney.ToString();
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(infoLog);

                        }
                    }
                    else
                    {
                        // A null reply fails without error text, so IsPaySuccess skips the retry
                        // dialog and returns false.
                        retFlags = false;
                        Log.WriteLog(typeof(FrmSoreExchange),pay_code + "积分兑换另加金额 支付失败，返回数据为空");
                    }
                }
                else if (pay_code == "200")
                {
                    // Member-balance payment needs the member service online. After calling Pay it
                    // compares the available balance, spare_amt minus least_amt, with the amount:
                    // 100 minus 20 leaves 80, which does not cover 90.
                    if (!SysPara.VipNet)
                    {
                        errMsg = "VIP服务处于离线模式，无法支付！";
                        return retFlags = false;
                    }
                    result = bizVipinfo.Pay(this.txtVipNo.Text, "", payMoney, false);
                    if (result.bResult)
                    {
                        vip_infoResult rj = (vip_infoResult)result.oResult;
                        if (rj.spare_amt - rj.least_amt < payMoney && rj.spare_amt!=null)
                        {
                            errMsg = "会员可用余额不足本次付款，会员累计付款金额为：" + payMoney.ToString()+"\r\n余额为："+ rj.spare_amt.ToString()+",保底金额为："+ rj.least_amt.ToString()+",可用余额为："+ (rj.spare_amt- rj.least_amt).ToString();
                            retFlags = false;
                        }
                        else
                        {
                            retFlags = true;
                        }
                    }
                    else
                    {
                        errMsg = result.errMsg;
                        retFlags = false;
                    }
                }
                else
                {
                    if (pay_code == "400")
                    {
                        // Only 400 and 500 reach this branch. After the scan is accepted the order
                        // is queried up to 20 times with a 3-second sleep after each miss, about
                        // 60 s in all; an order still unpaid is cancelled and status "12" is
                        // reported.
                        payparam = FrmCommon.GetAliPayParam(txtBarcode.Text, txtBarcode.Text, payMoney);
                    }
                    else
                    {
                        payparam = FrmCommon.GetWxPayParam(txtBarcode.Text, txtBarcode.Text, payMoney);
                    }
                    PayApi payapi = new PayApi(payconfig);
                    PayResult pResult = payapi.payApi.SwingCardPay(payparam);
                    if (pResult.status)
                    {
                        int i = 0;
                        while (true)
                        {
                            pResult = payapi.payApi.OrderQuery(payparam);
                            orderNo = pResult.trade_no;
                            if (pResult.status)
                            {
                                break;
                            }
                            Thread.Sleep(3000);
                            if (i == 19)
                            {
                                break;
                            }
                            i++;
                        }

                    }
                    if (pResult.status)
                    {
                        retFlags = true;
                    }
                    else
                    {
                        payapi.payApi.CancelOrder(payparam);
                        retFlags = false;
                        errMsg = pResult.msg;
                        status = "12";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSoreExchange),ex);
            }

            return retFlags;
        }

        /// <summary>
        /// 跳转到订单核销界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrderVerify_Click(object sender, EventArgs e)
        {
            // Opens order verification modally; this form stays open underneath.
            FrmOrderVerify frmOV = new FrmOrderVerify();
            frmOV.ShowDialog();
        }

        /// <summary>
        /// 定位点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDW_Click(object sender, EventArgs e)
        {
            DGLocation();
        }

        /// <summary>
        /// 商品定位
        /// </summary>
        private void DGLocation()
        {
            // Finds the first cached item whose barcode, big barcode, name, py_code or item_subno
            // exactly equals the trimmed search text, then moves to its row through frm_GetItemId.
            // Empty text or an empty cache does nothing.
            string dtkey = string.IsNullOrEmpty(txtSeach.Text) ? "" : txtSeach.Text.Trim();

            if (dtkey == "" || AllItems == null || AllItems.Count == 0) return;
            try
            {
                var find = AllItems.Find(p => p.item_barcode == dtkey || p.big_barcode == dtkey || p.item_name == dtkey || p.py_code == dtkey || p.item_subno == dtkey);
                if (find != null)
                {
                    frm_GetItemId(find.item_id);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Enter in the search box runs the same location as the locate button.
        /// </summary>
        private void txtSeach_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DGLocation();
            }
        }

        /// <summary>
        /// Enter in the payment-code box starts the exchange with the TextBoxEx as sender, which
        /// skips the confirmation prompt, and passes null event arguments.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && cmbPayType.Enabled)
            {
                btnExchange_Click(sender, null);

            }
        }
    }

 
}
