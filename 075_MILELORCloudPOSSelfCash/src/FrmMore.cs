/*
 * Shows a menu dialog for a self-checkout till with four actions: open or close a shift, change
 * settings, return goods, and reprint the last receipt. Most buttons only set childrenfrm, set
 * DialogResult to OK and close, so the calling form decides which screen opens next. Reprinting is
 * done inside this form. It fetches the last order's header, lines, payments and member record
 * from the server into fields. It then starts two threads. One opens the cash drawer and prints;
 * the other enforces a timeout. A modal wait form blocks the UI thread until either thread closes
 * it through CloseWait.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS.SelfCash
{
    public class FrmMore : FrmBase
    {
        /// <summary>
        /// Line snapshot passed unchanged to both receipt printers. This form never assigns it, so
        /// the caller must set it before a reprint if it should appear.
        /// </summary>
        public List<pos_detail> ChangeDetail { get; set; }
        /// <summary>
        /// 返回时进入的下级业务
        /// </summary>
        public FrmMore.ChildrenFrm childrenfrm = ChildrenFrm.None;


        /// <summary>
        /// Flag shared by three threads. The print thread sets it in its finally block, the timeout
        /// callback sets it, and the watcher loop polls it once a second to know when to close the
        /// wait form.
        /// </summary>
        bool finish = false;
        /// <summary>
        /// Print thread, kept in a field so the timeout callback can abort it.
        /// </summary>
        Thread thdPrint;
        /// <summary>
        /// Replaced by a new instance on each reprint, so the wait text names the action that is
        /// running.
        /// </summary>
        FrmWait frmwait = new FrmWait("加载中，请稍等...");   //创建进度条中断

        /// <summary>
        /// The next four fields are filled in order by PrintLastOrderInfo and then read from the
        /// background print thread.
        /// </summary>
        private pos_master master = new pos_master();
        private List<pos_detail> SaleDetail = new List<pos_detail>();
        private List<pos_pay> pays = new List<pos_pay>();
        private vip_infoResult vipInfo = new vip_infoResult();
        /// <summary>
        /// Nothing shown here assigns it, so DoPrint normally takes its branch with no image.
        /// </summary>
        private System.Drawing.Image img = null;        //广告图片

        BizSale bizSale = new BizSale();
        /// <summary>
        /// Passed through to both receipt print calls in DoPrint.
        /// </summary>
        public decimal totalAmt = 0M;                    //发票面额
        public string invoinceQrCode = string.Empty;     //发票二维码串
        BizVipInfo bizVipinfo = new BizVipInfo();

        public FrmMore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Labels the shift button from SysPara.DealNo. An empty or blank number shows "当 班",
        /// meaning no shift is open; any other value shows "交 班".
        /// </summary>
        private void FrmMore_Load(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    btnDealNow.ButtonText = "当 班";
                }
                else {
                    btnDealNow.ButtonText = "交 班";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMore), ex);
            }
            finally
            {
                // Runs in finally so the shift button takes keyboard focus even if reading the
                // label setting throws.
                btnDealNow.Focus();
                btnDealNow.Select();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every key press sets DialogResult to OK, and for a modal form this closes it. Only D4
        /// chooses a next screen; any other key leaves childrenfrm as it was.
        /// </summary>
        private void FrmMore_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D4:
                    this.childrenfrm = ChildrenFrm.DealNow;
                    // The choice repeats btnDealNow_Click: no shift number means open a shift,
                    // otherwise close one.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo)) this.childrenfrm = ChildrenFrm.DealNow;
                    else this.childrenfrm = ChildrenFrm.DealOff;
                    break;
                default:
                    break;
            }
            this.DialogResult = DialogResult.OK;
        }

        #region //交班控制
        private void btnDealNow_Click(object sender, EventArgs e)
        {
            // Hidden first so the menu disappears before the caller reads childrenfrm and opens
            // the shift screen.
            this.Hide();
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                this.childrenfrm = ChildrenFrm.DealNow;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.childrenfrm = ChildrenFrm.DealOff;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion

        #region //参数设置
        private void btnSetup_Click(object sender, EventArgs e)
        {
            // Guard so the handler does nothing while the button is disabled, even if it is
            // triggered other than by a click.
            if (!btnSetup.Enabled) return;
            this.childrenfrm = ChildrenFrm.FrmSetup;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region//重打上一单
        private void btnPrintLastOrder_Click(object sender, EventArgs e)
        {
            PrintLastOrderInfo();
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        private void PrintLastOrderInfo()
        {
            try
            {
                // If authorization is refused, the method returns without its own message.
                bool isAuth = AuthOper.Authorized("BN", "", "");
                if (!isAuth)
                {
                    return;
                }

                if (!SysPara.Net)
                {
                    MessageBoxEx.Show("未连接网络，请稍后再试", "", false);
                    return;
                }

                //获取上笔主单信息
                this.master = get_master();
                // get_master returns its preset empty object when the request fails, so this check
                // only catches a body that deserializes to null.
                if (this.master == null)
                {
                    MessageBoxEx.Show("暂未查询到历史订单，请稍后再试", "", false);
                    return;
                }
                if (string.IsNullOrWhiteSpace(master.sheet_no))
                {
                    MessageBoxEx.Show("单号为空，数据异常，请联系管理员！", "", false);
                    return;
                }

                //获取上笔明细信息
                this.SaleDetail = get_details(master.sheet_no);
                // get_details also returns an empty list rather than null when the request fails,
                // so this check does not stop a reprint with no lines.
                if (this.SaleDetail == null)
                {
                    MessageBoxEx.Show("未查询到相关明细，请稍后再试！", "", false);
                    return;
                }

                //获取上笔支付信息
                this.pays = GetPayLst(master.sheet_no);

                //获取会员信息(Vip输入)
                if (string.IsNullOrWhiteSpace(this.master.vip_no))
                {
                    vipInfo = null;
                }
                else
                {
                    // A member lookup needs the member service online and the till not flagged
                    // offline. If either fails, the whole reprint stops instead of printing
                    // without the member.
                    if (!SysPara.VipNet || SysPara.LostNet)
                    {
                        MessageBoxEx.Show(this, "VIP服务处于离线模式,无法查找会员", "", false);
                        return;
                    }

                    this.vipInfo = GetVipInfo(master.vip_no);
                    if (this.vipInfo == null)
                    {
                        MessageBoxEx.Show("未查询到会员信息，请稍后再试！", "", false);
                        return;
                    }
                }

                bool isPrint = false;
                string printInfo = string.Empty;

                //开钱箱
                bool isOpenCash = false;

                //打印标签
                bool isPrintBarcode = false;

                bool isOpenMoneyBox = false;
                // isOpenMoneyBox ends up equal to setupMoneyBox.IsOpenMoneyBox.
                if (!isOpenMoneyBox && setupSet.setupMoneyBox.IsOpenMoneyBox) isOpenMoneyBox = true;

                // The drawer stays shut in three cases: it is wired through a printer but no
                // printer name is set; it has no port of its own ("NONE", any case) and is not
                // wired through a printer; or drawer opening is switched off.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName) && setupSet.setupMoneyBox.IsConPrinter) isOpenCash = false;
                else if (setupSet.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !setupSet.setupMoneyBox.IsConPrinter) isOpenCash = false;
                else if (!isOpenMoneyBox) isOpenCash = false;
                else
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱";
                }

                // Receipt printing needs both a printer name and IsPrint. Print then checks the
                // normal and TD printers separately under this flag.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName)) isPrint = false;
                else if (!setupSet.setupPrintSet.IsPrint) isPrint = false;
                else
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }

                isPrintBarcode = setupSet.setupFoodSet.IsLabelPrint;
                // Labels need IsLabelPrint plus a non-blank template and a non-blank label printer
                // name.
                if (string.IsNullOrWhiteSpace(setupSet.setupFoodSet.LabePrintMold)
                    || string.IsNullOrWhiteSpace(setupSet.setupFoodSet.LabePrintName)) isPrintBarcode = false;
                // Later actions overwrite printInfo, so the wait text names the last enabled
                // action. With the drawer and receipt on and labels off, it reads "正在打印小票...".
                if (isPrintBarcode)
                {
                    printInfo = "打印标签";
                }

                // If nothing is enabled, the method returns before any thread or wait form is
                // created.
                if (!isPrint && !isOpenCash && !isPrintBarcode) return;

                finish = false;
                // The previous wait form is disposed before it is replaced, since each reprint
                // creates a new one.
                if (frmwait != null) frmwait.Dispose();
                frmwait = new FrmWait("正在" + printInfo + "...");

                // Watchdog thread. It polls finish every 1000 ms for up to 300 seconds, and ends
                // at whichever comes first.
                Thread thd = new Thread(new ThreadStart(() =>
                {
                    DateTime endtimeout = DateTime.Now.AddSeconds(300);

                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            break;
                        }
                        if (DateTime.Now > endtimeout)
                        {
                            try
                            {
                                // The timeout work is marshalled to the UI thread, where it shows
                                // the message, stops the print thread and closes the wait form.
                                // Exceptions are swallowed, for example when the form has no
                                // handle any more.
                                this.BeginInvoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "", false);
                                    if (thdPrint != null)
                                    {
                                        thdPrint.Abort();
                                    }
                                    finish = true;
                                    CloseWait(frmwait);

                                }));
                            }
                            catch
                            {
                            }

                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }));

                thd.Start();

                //打印
                this.thdPrint = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    this.Print(isPrint, isOpenCash, isPrintBarcode);
                }));

                // Background so the print thread does not keep the process alive on exit.
                this.thdPrint.IsBackground = true;
                this.thdPrint.Start();
                // Blocks the UI thread here until CloseWait, called from the print or timeout
                // path, closes the dialog.
                frmwait.ShowDialog();
                frmwait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMore), ex);
            }

        }

        /// <summary>
        /// 获取上笔单主信息
        /// </summary>
        /// <returns></returns>
        private pos_master get_master()
        {
            pos_master info = new pos_master();

            SaleMasterParam param = new SaleMasterParam();
            param.softId = SysPara.softid;
            param.branchNo = SysPara.BranchNo;
            param.jh_no = SysPara.Jh;

            string orgpam = JsonHelp.ToString(param);
            //加密
            string pam = IOEDString.Request(orgpam, SysPara.Key.Substring(0, 8));
            //签名
            string sign = HashEncode.GetMD5(pam);

            Result r = PosProxy.NetRequest(MILELOR.Cloud.POS.Model.Condition.NetCheckLastOrder, pam, sign, SysPara.Key);
            if (r.bResult)
            {
                // The reply's oResult is itself a serialized Result, so it is unwrapped twice
                // before the header is read.
                r = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
                info = JsonHelp.ToObject<pos_master>(r.oResult.ToStringEx());
            }
            else
            {
                // Only this local Result is set, so the caller still receives the empty header
                // created at the top.
                r.errMsg = "网络连接失败！";
            }
            return info;
        }

        /// <summary>
        /// 根据单头查询单身
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<pos_detail> get_details(string sheet_no)
        {
            List<pos_detail> detailList = new List<pos_detail>();

            SaleMasterParam param = new SaleMasterParam();
            param.softId = SysPara.softid;
            param.sheetNo = sheet_no;
            param.branchNo = SysPara.BranchNo;

            string orgpam = JsonHelp.ToString(param);

            //加密
            string pam = IOEDString.Request(orgpam, SysPara.Key.Substring(0, 8));
            //签名
            string sign = HashEncode.GetMD5(pam);

            Result r = PosProxy.NetRequest(MILELOR.Cloud.POS.Model.Condition.NetCheckLastOrderDetails, pam, sign, SysPara.Key);
            if (r.bResult)
            {
                r = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
                detailList = JsonHelp.ToObject<List<pos_detail>>(r.oResult.ToStringEx());
            }
            else
            {
                r.errMsg = "网络连接失败！";
            }
            return detailList;
        }

        /// <summary>
        /// 查询上笔支付详情
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private List<pos_pay> GetPayLst(string sheetNo)
        {
            List<pos_pay> lst = new List<pos_pay>();

            SaleMasterParam param = new SaleMasterParam();
            param.softId = SysPara.softid;
            param.branchNo = SysPara.BranchNo;
            param.sheetNo = sheetNo;

            string orgpam = JsonHelp.ToString(param);

            //加密
            string pam = IOEDString.Request(orgpam, SysPara.Key.Substring(0, 8));
            //签名
            string sign = HashEncode.GetMD5(pam);

            Result r = PosProxy.NetRequest(MILELOR.Cloud.POS.Model.Condition.NetCheckLastOrderPay, pam, sign, SysPara.Key);
            if (r.bResult)
            {
                r = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
                lst = JsonHelp.ToObject<List<pos_pay>>(r.oResult.ToStringEx());
            }
            else
            {
                r.errMsg = "网络连接失败！";
            }
            return lst;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vip_no"></param>
        /// <returns></returns>
        private vip_infoResult GetVipInfo(string vip_no)
        {
            vip_infoResult vip = null;

            SechParam param = new SechParam();
            param.querType = "vip_no";
            param.querValue = vip_no;
            Result result = bizVipinfo.Select(param);
            if (result.bResult && result.oResult != null)
            {
                List<vip_infoResult> viplst = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
                if (viplst != null && viplst.Count > 0)
                {
                    vip = viplst[0];
                }
            }
            return vip;
        }


        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            string errMsg = string.Empty;
            try
            {
                // Cashbox.Open reports failure through errMsg. A failure with a blank message is
                // neither shown nor logged; a success is logged.
                if (!Cashbox.Open(ref errMsg))
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + errMsg, "", false);
                        BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.订单管理).ToStringEx(), oper_txt = "无法打开钱箱，错误信息:" + errMsg });
                        return;
                    }

                }
                else BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.订单管理).ToStringEx(), oper_txt = "打开钱箱成功" });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }

        }

        /// <summary>
        /// 通过线程关闭窗体
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // BeginInvoke queues the close on the UI thread, so the print and watchdog threads can
            // both call this. Failures, such as a form whose handle is gone, are ignored.
            try
            {
                this.BeginInvoke(new ThreadStart(() =>
                {
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns SetupSet.Instance on each access, so settings are read at the moment of use
        /// rather than cached here.
        /// </summary>
        SetupSet setupSet
        {
            get
            {
                return SetupSet.Instance;
            }
        }

        /// <summary>
        /// 开钱箱打印小票
        /// </summary>
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe)
        {
            string errMsg = string.Empty;
            try
            {

                //开钱箱
                if (isOpenCash) DoOpenCashbox();


                if (isPrint)
                {
                    {
                        // The normal receipt also needs IsNormalPrint. PrinterName was already
                        // required for isPrint to be true.
                        bool isPrintInvoicerOpen = false;
                        if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName)) isPrintInvoicerOpen = false;
                        else if (!setupSet.setupPrintSet.IsNormalPrint) isPrintInvoicerOpen = false;
                        else
                        {
                            isPrintInvoicerOpen = true;
                        }
                        if (isPrintInvoicerOpen)
                        {
                            DoPrint();
                        }
                    }

                    // The TD receipt has its own printer name and switch, but it runs only inside
                    // the isPrint block. It is therefore skipped whenever the main PrinterName is
                    // blank.
                    bool isNotZitiPrintOpen = false;
                    if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.TDPrintName)) isNotZitiPrintOpen = false;
                    else if (!setupSet.setupPrintSet.IsTDPrint) isNotZitiPrintOpen = false;
                    else
                    {
                        isNotZitiPrintOpen = true;
                    }
                    if (isNotZitiPrintOpen)
                    {
                        DoTDPrint();
                    }
                }

                //打印条码标签
                if (isPrintLabe)
                {
                    // Labels are printed from the fetched sale lines only.
                    if (!BizPrintBarcode.Print(this.SaleDetail, null, ref errMsg))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + errMsg, "", false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);

            }
            finally
            {
                finish = true;
                CloseWait(frmwait);

            }
        }

        /// <summary>
        /// Picks the layout from the trade edition and the page settings. Retail or fresh-food
        /// editions with IsPrintNameOnlyRow use PrintData; every other case uses PrintDataBak,
        /// which takes one extra null argument. The two outer branches differ only in whether img
        /// is passed. A failure with a blank message is silent.
        /// </summary>
        private void DoPrint()
        {
            try
            {


                Result r = new Result();

                string msg = string.Empty;
                bool isok = false;
                if (img != null)
                {
                    if ((SysPara.Trade == PosTrade.零售版
                        || SysPara.Trade == PosTrade.生鲜版)
                        && setupSet.setupPrintPageSet.IsPrintNameOnlyRow)
                        isok = bizSale.PrintData(this.master,
                                 this.SaleDetail,
                                 this.pays,
                                 this.vipInfo,
                                 img,
                                 null,
                                 ref msg,
                                 PrintType.NormalPrint,
                                 null,
                                 ChangeDetail, totalAmt, false, invoinceQrCode);
                    else isok = bizSale.PrintDataBak(this.master,
                                    this.SaleDetail,
                                    this.pays,
                                    this.vipInfo,
                                    img,
                                    null,
                                    ref msg,
                                    PrintType.NormalPrint,
                                    null, null,
                                    ChangeDetail, totalAmt, false, invoinceQrCode);
                }
                else
                {
                    if ((SysPara.Trade == PosTrade.零售版
                        || SysPara.Trade == PosTrade.生鲜版)
                        && setupSet.setupPrintPageSet.IsPrintNameOnlyRow)
                        isok = bizSale.PrintData(this.master,
                           this.SaleDetail,
                           this.pays,
                           this.vipInfo,
                           null,
                           null,
                           ref msg,
                           PrintType.NormalPrint,
                           null,
                           ChangeDetail, totalAmt, false, invoinceQrCode);
                    else isok = bizSale.PrintDataBak(this.master,
                          this.SaleDetail,
                          this.pays,
                          this.vipInfo,
                          null,
                          null,
                          ref msg,
                          PrintType.NormalPrint,
                          null, null,
                          ChangeDetail, totalAmt, false, invoinceQrCode);

                }
                if (!isok)
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                        MessageBoxEx.Show(this, "打印出错，错误原因：" + msg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        private void DoTDPrint()
        {
            try
            {
                Result r = new Result();

                BizPrintTD bizprinttd = new BizPrintTD();
                string msg = string.Empty;
                bool isok = false;

                // A copy count of zero or less is written back to the shared settings as 1, so
                // later reads also see 1.
                if (setupSet.setupPrintSet.TDPrintNum <= 0) setupSet.setupPrintSet.TDPrintNum = 1;
                // Prints TDPrintNum copies. Only the last copy's result is kept in isok, so an
                // earlier failure followed by a success shows no message.
                for (int i = 0; i < setupSet.setupPrintSet.TDPrintNum; i++)
                    isok = bizprinttd.TDPrintData(this.master,
                          this.SaleDetail,
                          this.pays,
                          this.vipInfo,
                          ref msg, ChangeDetail);

                if (!isok)
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                        MessageBoxEx.Show(this, "打印出错，错误原因：" + msg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion


        #region 退款
        /// <summary>
        /// 退款
        /// </summary>
        private void btnRet_Click(object sender, EventArgs e)
        {
            try
            {
                //弹窗验证管理员密码
                FrmAuthOper f = new FrmAuthOper("BA");
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.childrenfrm = ChildrenFrm.FrmReturnGoods;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }

            }
            catch (Exception)
            {

            }
        }
        #endregion

        /// <summary>
        /// Codes returned to the caller through childrenfrm to pick the next screen. This form sets
        /// only None (the default), DealNow, DealOff, FrmSetup and FrmReturnGoods.
        /// </summary>
        public enum ChildrenFrm : int
        {
            None = 0,
            FrmSaleMan = 1,
            FrmStock = 2,
            FrmSlae = 3,
            FrmSetup = 4,
            FrmVipQuery = 5,
            FrmReturnGoods = 6,
            FrmReturn = 7,
            ResetSale = 8,
            DealNow = 9,
            DealOff = 10,
            FrmLock = 11,
            DownLoad = 12,
            Updata = 13,
            OpenMoenyBox = 14,
            OpenMgr = 15,
            ScoeExchange = 16,
            BiItemInfo = 17,
            Exit = 18,
            ShopOrder = 19,
            AliRecharge = 20,
            WeiXinRecharge = 21,
            PanDian = 22,
            Barcode = 23,
            LabelCode = 24,
            Weight = 25,
            DealOffQuery = 26,
            FrmVipStorIns = 27,
            FrmVipStorOut = 28,
            FrmIdCheck = 29,
            FrmRetrive = 30,
            FrmOrderGoods = 31,
            FrmPickUpGoods = 32,
            FrmChangeGoods = 33,
            FrmChangePrice = 34,
            FrmLqPublic = 35,
            FrmNewGoods = 36,
            FrmHelp = 37,
            FrmDiscount = 38,
            FrmChange = 39,
            FrmSave = 40,
            FrmVip = 41,
            FrmGive = 42,
            FrmInputVipNo = 43,
            FrmItemRemark = 44,
            DealDown = 45,
        }

        #region //自动释放代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDealNow = new MILELOR.Cloud.POS.ControlEx.ButtonEx(this.components);
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.ButtonEx(this.components);
            this.pnlTop = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlMid = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnPrintLastOrder = new MILELOR.Cloud.POS.ControlEx.ButtonEx(this.components);
            this.btnSetup = new MILELOR.Cloud.POS.ControlEx.ButtonEx(this.components);
            this.btnRet = new MILELOR.Cloud.POS.ControlEx.ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnDealNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlMid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintLastOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRet)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDealNow
            // 
            this.btnDealNow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnDealNow.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDealNow.BtnStyle = MILELOR.Cloud.POS.ControlEx.ButtonEx.ButtonStyle.Style9;
            this.btnDealNow.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.btnDealNow.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnDealNow.ButtonText = "当 班";
            this.btnDealNow.buttonValue = null;
            this.btnDealNow.CornerRadius = 8;
            this.btnDealNow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDealNow.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDealNow.FunckeyHeight = 15;
            this.btnDealNow.FuncKeyText = "";
            this.btnDealNow.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealNow.Grp = 2;
            this.btnDealNow.Location = new System.Drawing.Point(5, 6);
            this.btnDealNow.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDealNow.Name = "btnDealNow";
            this.btnDealNow.Size = new System.Drawing.Size(95, 52);
            this.btnDealNow.TabIndex = 7;
            this.btnDealNow.TabStop = false;
            this.btnDealNow.Text = "当 班";
            this.btnDealNow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDealNow.UseVisualStyleBackColor = false;
            this.btnDealNow.Click += new System.EventHandler(this.btnDealNow_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.ButtonEx.ButtonStyle.Style9;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnClose.ButtonText = "关 闭";
            this.btnClose.buttonValue = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.FunckeyHeight = 15;
            this.btnClose.FuncKeyText = "";
            this.btnClose.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Grp = 2;
            this.btnClose.Location = new System.Drawing.Point(614, 276);
            this.btnClose.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 52);
            this.btnClose.TabIndex = 8;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "关 闭";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.labelEx1);
            this.pnlTop.CornerRadius = 8;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.DockStyleBottom = false;
            this.pnlTop.DockStyleLeft = false;
            this.pnlTop.DockStyleRight = false;
            this.pnlTop.DockStyleTop = false;
            this.pnlTop.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.pnlTop.Grp = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(714, 36);
            this.pnlTop.TabIndex = 8;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(5, 7);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(78, 24);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "更多功能";
            // 
            // pnlMid
            // 
            this.pnlMid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlMid.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMid.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMid.Controls.Add(this.btnRet);
            this.pnlMid.Controls.Add(this.btnPrintLastOrder);
            this.pnlMid.Controls.Add(this.btnSetup);
            this.pnlMid.Controls.Add(this.btnClose);
            this.pnlMid.Controls.Add(this.btnDealNow);
            this.pnlMid.CornerRadius = 8;
            this.pnlMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMid.DockStyleBottom = false;
            this.pnlMid.DockStyleLeft = false;
            this.pnlMid.DockStyleRight = false;
            this.pnlMid.DockStyleTop = false;
            this.pnlMid.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlMid.Grp = 1;
            this.pnlMid.Location = new System.Drawing.Point(0, 36);
            this.pnlMid.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            this.pnlMid.Name = "pnlMid";
            this.pnlMid.Size = new System.Drawing.Size(714, 331);
            this.pnlMid.TabIndex = 9;
            // 
            // btnPrintLastOrder
            // 
            this.btnPrintLastOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnPrintLastOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintLastOrder.BtnStyle = MILELOR.Cloud.POS.ControlEx.ButtonEx.ButtonStyle.Style9;
            this.btnPrintLastOrder.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.btnPrintLastOrder.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnPrintLastOrder.ButtonText = "重打上单";
            this.btnPrintLastOrder.buttonValue = null;
            this.btnPrintLastOrder.CornerRadius = 8;
            this.btnPrintLastOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintLastOrder.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintLastOrder.FunckeyHeight = 15;
            this.btnPrintLastOrder.FuncKeyText = "";
            this.btnPrintLastOrder.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintLastOrder.Grp = 2;
            this.btnPrintLastOrder.Location = new System.Drawing.Point(112, 6);
            this.btnPrintLastOrder.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrintLastOrder.Name = "btnPrintLastOrder";
            this.btnPrintLastOrder.Size = new System.Drawing.Size(95, 52);
            this.btnPrintLastOrder.TabIndex = 10;
            this.btnPrintLastOrder.TabStop = false;
            this.btnPrintLastOrder.Text = "重打上单";
            this.btnPrintLastOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintLastOrder.UseVisualStyleBackColor = false;
            this.btnPrintLastOrder.Click += new System.EventHandler(this.btnPrintLastOrder_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSetup.BtnStyle = MILELOR.Cloud.POS.ControlEx.ButtonEx.ButtonStyle.Style9;
            this.btnSetup.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.btnSetup.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnSetup.ButtonText = "参数设置";
            this.btnSetup.buttonValue = null;
            this.btnSetup.CornerRadius = 8;
            this.btnSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSetup.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetup.FunckeyHeight = 15;
            this.btnSetup.FuncKeyText = "";
            this.btnSetup.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetup.Grp = 2;
            this.btnSetup.Location = new System.Drawing.Point(219, 6);
            this.btnSetup.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(95, 52);
            this.btnSetup.TabIndex = 9;
            this.btnSetup.TabStop = false;
            this.btnSetup.Text = "参数设置";
            this.btnSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSetup.UseVisualStyleBackColor = false;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnRet
            // 
            this.btnRet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnRet.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRet.BtnStyle = MILELOR.Cloud.POS.ControlEx.ButtonEx.ButtonStyle.Style9;
            this.btnRet.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(150)))), ((int)(((byte)(255)))));
            this.btnRet.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(162)))), ((int)(((byte)(255)))));
            this.btnRet.ButtonText = "按单退货";
            this.btnRet.buttonValue = null;
            this.btnRet.CornerRadius = 8;
            this.btnRet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRet.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRet.FunckeyHeight = 15;
            this.btnRet.FuncKeyText = "";
            this.btnRet.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRet.Grp = 2;
            this.btnRet.Location = new System.Drawing.Point(328, 6);
            this.btnRet.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnRet.Name = "btnRet";
            this.btnRet.Size = new System.Drawing.Size(95, 52);
            this.btnRet.TabIndex = 11;
            this.btnRet.TabStop = false;
            this.btnRet.Text = "按单退货";
            this.btnRet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRet.UseVisualStyleBackColor = false;
            this.btnRet.Click += new System.EventHandler(this.btnRet_Click);
            // 
            // FrmMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(714, 367);
            this.Controls.Add(this.pnlMid);
            this.Controls.Add(this.pnlTop);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(157)))), ((int)(((byte)(224)))));
            this.Name = "FrmMore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMore";
            this.Load += new System.EventHandler(this.FrmMore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMore_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnDealNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlMid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintLastOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Its caption is set from SysPara.DealNo in FrmMore_Load, replacing the designer text.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.ButtonEx btnDealNow;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlTop;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx pnlMid;
        private MILELOR.Cloud.POS.ControlEx.ButtonEx btnClose;
        private MILELOR.Cloud.POS.ControlEx.ButtonEx btnSetup;
        private MILELOR.Cloud.POS.ControlEx.ButtonEx btnPrintLastOrder;
        private MILELOR.Cloud.POS.ControlEx.ButtonEx btnRet;
        #endregion
    }
}
