/*
 * Builds and submits the end-of-shift handover for this register. On load it copies print flags
 * from the shared PosConfig into fields and checkboxes, fetches pay-way settings and the shift
 * statistics into `result`, then writes a text summary into `strDealInfo` and the rich text box
 * and fills the category and item grids. The checkbox handlers write their choice back into
 * `posConfig.setupOpSet` and rebuild only the part they affect, and closing the form saves that
 * config to Config.xml. The handover button collects ticked item rows, submits `result` through
 * BizDeal.DealOff, optionally opens the cash box and prints, and then exits the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.POS.Device;
namespace MILELOR.Food.POS
{
    public partial class FrmDealOff : FormBase
    {
        /// <summary>
        /// 交班详细数据字符串
        /// </summary>
        private StringBuilder strDealInfo = new StringBuilder();
        /// <summary>
        /// 交班业务类
        /// </summary>
        private BizDeal bizDeal = new BizDeal();
        /// <summary>
        /// 是否打印交班数据
        /// </summary>
        private bool IsPrintDealOff = true;
        /// <summary>
        /// 是否打印会员充值数据
        /// </summary>
        private bool IsPrintVipDealOff = true;
        /// <summary>
        /// 是否按出品明细打印
        /// </summary>
        private bool IsItem = false;
        /// <summary>
        /// 是否按出品小类打印
        /// </summary>
        private bool IsItemCls = false;
        /// <summary>
        /// 是否按出品大类打印
        /// </summary>
        private bool IsItemBigCls = false;
        /// <summary>
        /// When true, every amount in the summary and both grids is shown as "******"; it is set on
        /// load only when the system value "IsNotPrintDealAmt" is exactly "1".
        /// </summary>
        private bool isNotPrintAmt = false;
        /// <summary>
        /// Set on load only when "ISUpAmt" is exactly "1"; when true the shift's workAmt is folded
        /// into the payWay "100" amount, both in the displayed summary and in what is submitted.
        /// </summary>
        private bool isUpAmt = false;
        /// <summary>
        /// Shared configuration taken on load, or a new one if none exists; the checkbox handlers
        /// write into its setupOpSet, and SaveConfig persists it when the form closes.
        /// </summary>
        PosConfig posConfig = null;
        /// <summary>
        /// Pay-way settings loaded with is_All; a payment line whose payWay matches an entry with
        /// pay_flag "0" is left out of the summary.
        /// </summary>
        private List<bi_payinfoParam> Lstpayinfo = new List<bi_payinfoParam>();
        /// <summary>
        /// Shift statistics returned by GetDealOff; it stays null if that call fails, and it is the
        /// object the handover button submits and prints.
        /// </summary>
        pos_dealStaticParam result = null;
        BizDesk bizDesk = new BizDesk();

        public FrmDealOff()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The checkboxes must be set before dealOffData runs, because dealPayData reads
        /// chkPrintVip.Checked and dealItemData reads chkshowunit.Checked rather than the fields.
        /// </summary>
        private void FrmDealOff_Load(object sender, EventArgs e)
        {
            // Falling back to new objects lets the later reads of setupOpSet and the click
            // handlers' writes proceed without null checks.
            posConfig = PosConfig.PosInstance;
            if (posConfig == null)
                posConfig = new PosConfig();
            if (posConfig.setupOpSet == null)
                posConfig.setupOpSet = new SetupOpSet();
            IsPrintDealOff = posConfig.setupOpSet.IsPrintDealOff;
            IsPrintVipDealOff = posConfig.setupOpSet.IsPrintVipDealOff;
            IsItem = posConfig.setupOpSet.IsItem;
            IsItemCls = posConfig.setupOpSet.IsItemCls;
            IsItemBigCls = posConfig.setupOpSet.IsItemBigCls;
            chkPrint.Checked = IsPrintDealOff;
            chkPrintVip.Checked = IsPrintVipDealOff;
            cbxItem.Checked = IsItem;
            cbxCls.Checked = IsItemCls;
            cbxBigCls.Checked = IsItemBigCls;
            chkshowunit.Checked = posConfig.setupOpSet.IsShowUnit;
            if (BizSystem.GetValue("IsNotPrintDealAmt", false) == "1")
                isNotPrintAmt = true;
            if (BizSystem.GetValue("ISUpAmt", false) == "1")
                isUpAmt = true;
            // Requests every pay-way setting for this softid; Lstpayinfo keeps its empty list when
            // the query returns nothing.
            bi_payinfoParam payinfoParam = new bi_payinfoParam();
            payinfoParam.softid = SysParam.softId;
        

            payinfoParam.is_All = true;

            PageQueryResult<bi_payinfoParam> payinfo = BizPay.GetPayInfoValue(payinfoParam);
            if (payinfo != null && payinfo.LstResult != null && payinfo.LstResult.Count > 0)
                Lstpayinfo = payinfo.LstResult;

            // Rows are filled first, then the name, quantity and amount columns are locked,
            // leaving the ColSeleded tick column as the editable one.
            dealOffData();
            SetColReadOnly();
        }

        /// <summary>
        /// Marks the name, quantity and amount columns of the item grid read-only by matching
        /// column names, so users can only change the selection tick.
        /// </summary>
        private void SetColReadOnly()
        {
            List<string> lstColName = new List<string>();
            lstColName.Add("colItemName");
            lstColName.Add("colItemQty");
            lstColName.Add("colItemAmt");
            foreach (DataGridViewColumn col in dgvDealItem.Columns)
            {
                if (lstColName.Contains(col.Name))
                {
                    col.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 交班统计数据初始化
        /// </summary>
        private void dealOffData()
        {
            // Writes the header lines, then fetches the statistics; on success the pay summary,
            // both grids and the footer follow, and on failure only a message is shown and
            // `result` remains null.
            strDealInfo.AppendLine();
            strDealInfo.AppendLine("交班单号：" + SysParam.DealNo);
            strDealInfo.AppendLine("       机号：" + SysParam.Jh + "  收银员：" + SysParam.operId);

            PageQueryResult<pos_dealStaticParam> pageResult = bizDeal.GetDealOff("");
            if (pageResult.bResult)
            {
                result = pageResult.Result;
                // dealPayData iterates dealVipLst unconditionally, so a null list is replaced with
                // an empty one here before that call.
                if (result.dealVipLst == null)
                    result.dealVipLst = new List<dealNowOfVip>();
                // The pay summary must be appended between the header and the footer; the two grid
                // fillers do not touch strDealInfo.
                dealPayData();
                dealClsData();
                dealItemData();
                strDealInfo.AppendLine("打印时间：" + DateTimeEx.GetNowLongDate);
                strDealInfo.AppendLine("收银员签字：       财务签字：");
                // AppendText adds to whatever the box already holds; on load the box starts empty.
                rtxtDealDetail.AppendText(strDealInfo.ToStringEx());
            }
            else
            {
                MessageBoxEx.Show(this,"获取交班信息，错误原因：" + pageResult.errMsg);
            }
        }

        /// <summary>
        /// 交班数据统计
        /// </summary>
        private void dealPayData()
        {
            // Appends the shift period, counts and amount lines, then the per-pay-way lines and
            // the vip recharge section. It also stamps result.endDate with the current time, which
            // is the value later submitted.
            strDealInfo.AppendLine("    当班从：" + result.dealBegin.ToDateTimeEx().ToString());
            result.endDate = DateTime.Now;
            strDealInfo.AppendLine("           到：" + DateTimeEx.GetNowLongDate);
            strDealInfo.AppendLine("结账单数：" + result.orderQty.ToString());
            strDealInfo.AppendLine("来客人数：" + result.peopleNum.ToString());
            strDealInfo.AppendLine("当班金额：" + (isNotPrintAmt ? "******" : result.workAmt.ToString("0.00")));
            strDealInfo.AppendLine("========================");
            strDealInfo.AppendLine("     实销金额：" + (isNotPrintAmt ? "******" : result.saleAmt.ToString("0.00")));
            // The vip recharge amount line appears only while the vip checkbox is ticked, and the
            // same checkbox gates the vip section further down.
            if (chkPrintVip.Checked)
            {
                strDealInfo.AppendLine(" (+)会员充值金额 ：" + (isNotPrintAmt ? "******" : result.vipPayAmt.ToString("0.00")));
            }
            strDealInfo.AppendLine("     免单金额：" + (isNotPrintAmt ? "******" : result.freeAmt.ToString("0.00")));
            strDealInfo.AppendLine("     抹零金额：" + (isNotPrintAmt ? "******" : result.mlAmt.ToString("0.00")));
            strDealInfo.AppendLine("     满额减现：" + (isNotPrintAmt ? "******" : result.spec_amtfree.ToString("0.00")));
            strDealInfo.AppendLine("     礼券抵扣：" + (isNotPrintAmt ? "******" : result.cp_value.ToString("0.00")));
            strDealInfo.AppendLine("     赠送金额：" + (isNotPrintAmt ? "******" : result.saleGiveAmt.ToString("0.00")));
            // Sales total = saleAmt + saleGiveAmt + vipPayAmt − mlAmt, with vipPayAmt included
            // even when the vip line above is hidden; e.g. 100 + 10 + 50 − 0.50 = 159.50.
            strDealInfo.AppendLine("     销售总额：" + (isNotPrintAmt ? "******" : (result.saleAmt + result.saleGiveAmt + result.vipPayAmt-result.mlAmt).ToString("0.00")));
            // Sums spareCash over vip recharge entries whose payWay is "100"; e.g. recharges of 50
            // and 30 under "100" and 20 under another pay way give discash = 80.
            decimal discash = 0;
            foreach (dealNowOfVip item in result.dealVipLst)
            {
                if (item.payWay=="100")
                {
                    discash += item.spareCash.ToDecimal();
                }
            }
         
            
            if (result != null)
            {

                // The discount line prints for any non-zero disAmt, negative values included, and
                // is not masked by isNotPrintAmt.
                if (result.disAmt != 0)
                {
                    strDealInfo.AppendLine("========================");
                    strDealInfo.AppendLine(string.Format("折让金额:{0}", BizCommon.FormatPrice(result.disAmt)));
                }
                if (result.dealPayLst!= null)
                {
                    strDealInfo.AppendLine("========================");
                    strDealInfo.AppendLine("实际应交金额：");
                    bool isAddWorkAmt = false;
                    List<dealNowOfPay> dealpayList = result.dealPayLst.CopyList();
                    dealNowOfPay payobj=  dealpayList.Find(x => x.payWay == "100");
                   
                    // With no payWay "100" entry and isUpAmt on, workAmt gets its own line,
                    // printed once just before the first payment line and only if workAmt > 0; an
                    // empty payment list prints nothing here.
                    if (payobj == null && isUpAmt)
                    {
                        isAddWorkAmt = true;
                    }
                    foreach (dealNowOfPay dealPay in dealpayList)
                    {
                        if (isAddWorkAmt && result.workAmt>0)
                        {
                            strDealInfo.AppendLine(string.Format("现金：{0}", result.workAmt.ToString("0.00")));
                            isAddWorkAmt = false;
                        }
                        // Only the payWay "100" entry is adjusted: with vip shown and discash > 0
                        // it gains workAmt + discash when isUpAmt, or discash alone otherwise;
                        // without vip it gains workAmt only when isUpAmt. E.g. 200 with workAmt 30
                        // and discash 80 shows 310, or 230 with vip unticked.
                        if (chkPrintVip.Checked && discash> 0 && isUpAmt && dealPay.payWay == "100")
                        {
                            dealPay.payAmt += result.workAmt + discash;
                        }
                        else if (chkPrintVip.Checked && discash> 0 && !isUpAmt && dealPay.payWay == "100")
                        {
                            dealPay.payAmt += discash;
                        }
                        else if (dealPay.payWay == "100" && isUpAmt)
                        {
                            dealPay.payAmt += result.workAmt;

                        }
                        
                        // The skip happens after the adjustment above, so a hidden pay way still
                        // has its amount changed.
                        if (Lstpayinfo != null && Lstpayinfo.Count > 0 )
                        {
                            if (Lstpayinfo.Exists(x => x.pay_flag == "0" && x.pay_way == dealPay.payWay))
                            {
                                continue;
                            }
                        }
                        string text = string.Format("{0}：{1}", BizCommon.GetPos_PayWayName(dealPay.payWay), dealPay.payAmt.ToString("0.00"));
                        strDealInfo.AppendLine(string.Format("{0}：{1}", BizCommon.GetPos_PayWayName(dealPay.payWay), dealPay.payAmt.ToString("0.00")));
                    }
                    // With no payment entries at all, vip cash still produces one line: workAmt +
                    // discash when isUpAmt, or discash alone otherwise.
                    if (dealpayList.Count == 0 && chkPrintVip.Checked && discash> 0 && isUpAmt)
                    {
                        //没有收款记录，但添加金额
                        strDealInfo.AppendLine(string.Format("现金：{0}", (result.workAmt + discash).ToString("0.00")));
                    }
                    else if (dealpayList.Count == 0 && chkPrintVip.Checked && discash> 0 && !isUpAmt)
                    {
                        //不添加金额
                        strDealInfo.AppendLine(string.Format("现金：{0}", discash.ToString("0.00")));
                    }
                    strDealInfo.AppendLine("========================");
                }
                // The recharge count and give amount are printed unmasked, even when isNotPrintAmt
                // hides the other amounts.
                if (chkPrintVip.Checked)
                {
                    strDealInfo.AppendLine("会员充值笔数：" + result.vipPayQty.ToString());
                    strDealInfo.AppendLine("会员充值赠送金额：" + result.vipGiveAmt.ToString());
                    strDealInfo.AppendLine("会员充值明细：");
                    if (result.dealVipLst != null)
                    {
                        strDealInfo.AppendLine("========================");
                        foreach (dealNowOfVip item in result.dealVipLst)
                            strDealInfo.AppendLine(string.Format("(+){0}：{1}", BizCommon.GetPos_PayWayName(item.payWay), item.spareCash.ToString("0.00")));
                        strDealInfo.AppendLine("========================");
                    }
                }
            }
        }

        /// <summary>
        /// 类别统计数据
        /// </summary>
        private void dealClsData()
        {
            // Chooses the small-class list when IsItemCls is set, otherwise the big-class list
            // when IsItemBigCls is set, otherwise an empty list, and redraws the category grid
            // from it.
            if (result != null)
            {
                List<dealNowOfCls> lstDeal = new List<dealNowOfCls>();
                if (IsItemCls)
                {
                    lstDeal = result.dealClsLst;
                }
                else if (IsItemBigCls)
                {
                    lstDeal = result.dealBigClsLst;
                }
                // Clearing first lets the checkbox handlers call this repeatedly without
                // duplicating rows; with neither class option set the grid ends up empty.
                dgvDealCls.Rows.Clear();
                if (lstDeal != null && lstDeal.Count > 0)
                {
                    foreach (dealNowOfCls item in lstDeal)
                    {
                        int row = dgvDealCls.Rows.Add();
                        dgvDealCls.Rows[row].Cells["colClsName"].Value = item.clsName;
                        dgvDealCls.Rows[row].Cells["colclsQty"].Value = item.saleQty.ToString("0.00");
                        // Quantity is always shown with two decimals, while the amount follows the
                        // isNotPrintAmt mask.
                        dgvDealCls.Rows[row].Cells["colclsAmt"].Value = (isNotPrintAmt ? "******" : item.saleAmt.ToString("0.00"));
                    }
                }
            }
        }

        /// <summary>
        /// 品项统计数据
        /// </summary>
        private void dealItemData()
        {
            // Fills the item grid only when IsItem is set. Every rebuild resets each row's tick to
            // false, so toggling cbxItem or chkshowunit discards earlier selections.
            if (result != null)
            {
                List<dealNowOfItem> lstDeal = new List<dealNowOfItem>();
                if (IsItem)
                {
                    lstDeal = result.dealItemLst;
                }
                dgvDealItem.Rows.Clear();
                if (lstDeal != null && lstDeal.Count > 0)
                {
                    foreach (dealNowOfItem item in lstDeal)
                    {
                        int row = dgvDealItem.Rows.Add();
                        dgvDealItem.Rows[row].Cells["ColSeleded"].Value = false;
                        // The item number goes into the hidden itemNo column so SelectedPrintItem
                        // can read it back for ticked rows.
                        dgvDealItem.Rows[row].Cells["itemNo"].Value = item.itemNo;
                        dgvDealItem.Rows[row].Cells["colItemName"].Value = item.itemName;
                        // The unit is appended only when the item has a Unit_no and the checkbox
                        // is ticked; e.g. 2.5 with unit "kg" shows "2.50(kg)", and without a unit
                        // just "2.50".
                        if (string.IsNullOrEmpty(item.Unit_no) || !chkshowunit.Checked)
                        {
                            dgvDealItem.Rows[row].Cells["colItemQty"].Value = item.saleQty.ToString("0.00");
                        }
                        else if (chkshowunit.Checked)
                        {
                            dgvDealItem.Rows[row].Cells["colItemQty"].Value = item.saleQty.ToString("0.00") + "(" + item.Unit_no + ")";
                        }
                        dgvDealItem.Rows[row].Cells["colItemAmt"].Value = (isNotPrintAmt ? "******" : item.saleAmt.ToString("0.00"));
                    }
                }
            }
        }

        /// <summary>
        /// 交班按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeal_Click(object sender, EventArgs e)
        {
            // Ticked item rows are collected before the confirmation prompt, and only an OK answer
            // continues.
            List<pos_deal_item> deal_item = SelectedPrintItem();
            if (MessageBoxEx.ShowQuestion("是否确定交班？") == DialogResult.OK)
            {
                string errMsg = string.Empty;
                // workAmtAdded records that workAmt was added to the payment list so the failure
                // paths can subtract it again; dealDone records that the server accepted the
                // handover.
                bool workAmtAdded = false;
                bool dealDone = false;
                try
                {  
                    //加账现金控制
                    if (isUpAmt && result.workAmt > 0)
                    {
                        // Adds workAmt to the payWay "100" entry of result.dealPayLst before
                        // submission, only when that entry exists; e.g. 200 with workAmt 30 is
                        // submitted as 230.
                        if (result.dealPayLst.Find(x=>x.payWay=="100")!=null)
                        {
                            result.dealPayLst.Find(x => x.payWay == "100").payAmt += result.workAmt;
                            workAmtAdded = true;
                        }
                    }
                    // LstdealPrintItem is assigned only when at least one row is ticked; otherwise
                    // it keeps whatever value it had.
                    if (deal_item != null && deal_item.Count > 0)
                        result.LstdealPrintItem = deal_item.CopyList();

                    BizResult br = bizDeal.DealOff(result);
                    if (br.bResult)
                    {
                        // Set right after success, so an exception thrown later by logging, the
                        // cash box or printing still ends in the success message and exit rather
                        // than the rollback.
                        dealDone = true;
                        BizLog.AddOperLog(new pos_log() { oper_type = ((int)OperTypes.DealOff).ToStringEx(), oper_txt = "交班单号为:" + SysParam.DealNo });
                        if (chkPrint.Checked)
                        {
                            if (!chkPrintVip.Checked)
                            {
                                // vipPayAmt is zeroed only after submission, so this affects
                                // printing and the realAtm value below, not what the server
                                // received.
                                result.vipPayAmt = 0;
                            }
                            if (isUpAmt && result.workAmt > 0)
                            {
                                if (result.dealPayLst.Find(x => x.payWay == "100") != null)
                                {
                                    // Reverses the addition made before submission, so the object
                                    // handed to PrintDeal carries the original payAmt; isUpAmt is
                                    // passed to PrintDeal separately.
                                    result.dealPayLst.Find(x => x.payWay == "100").payAmt -= result.workAmt;
                                }
                            }
                            // The vip choice is written to PrintSetup of PosConfig.PosInstance,
                            // which SaveConfig does not receive through setupOpSet.
                            PosConfig.PosInstance.PrintSetup.IsPrintVipDealOff = chkPrintVip.Checked;
                            List<dealNowOfCls> lstCls = new List<dealNowOfCls>();
                            List<dealNowOfItem> lstItem = new List<dealNowOfItem>();
                            // Same selection rule as dealClsData: small classes win over big
                            // classes, and the item list is used only when IsItem is set.
                            if (IsItemCls)
                            {
                                lstCls = result.dealClsLst;
                            }
                            else if (IsItemBigCls)
                            {
                                lstCls = result.dealBigClsLst;
                            }
                            if (IsItem)
                            {
                                lstItem = result.dealItemLst;
                            }
                            // realAtm = saleAmt + vipPayAmt + |workAmt| − |freeAmt|; e.g. 500 + 80
                            // + |−30| − |20| = 590, with vipPayAmt already 0 when vip is unticked.
                            result.realAtm = result.saleAmt + result.vipPayAmt + Math.Abs(result.workAmt) - Math.Abs(result.freeAmt);
                            string authreason = string.Empty;                           
                            // The cash box is opened only when the operator is authorized for
                            // "CashBox"; the returned reason is not used.
                            if (AuthOper.Authorized("CashBox", ref authreason))
                            {
                                // With a connected-printer setup, the box opens only if
                                // IsConPrinter is set, by sending a print job; the command string
                                // is only logged here. Other print types call Cashbox.Open, whose
                                // failure is shown without stopping the handover.
                                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.ConnectedPrinter)//连接打印机开钱箱
                                {
                                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                                    {
                                        string cmdstring = string.Empty;

                                        cmdstring = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                  

                                        Log.WriteDebug("开钱箱指令：" + cmdstring);

                                        List<PrintText> list_Cash = new List<PrintText>();
                                        list_Cash.Add(new PrintText() { isBig = false, isCenter = false, text = "打开钱箱" });
                                        // The print job runs on a background thread so the form
                                        // does not wait on the printer, and IsBackground keeps
                                        // that thread from holding the process open after
                                        // Application.Exit.
                                        Thread thread = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                                        thread.IsBackground = true;
                                        thread.Start(list_Cash);
                                    }
                                }
                                else if (!Cashbox.Open(ref errMsg))
                                {
                                    MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errMsg);
                                }
                            }
                            // A print failure is only reported; the success message and the exit
                            // still follow.
                            if(!bizDeal.PrintDeal(result, isNotPrintAmt, isUpAmt, lstCls, lstItem, ref errMsg,"",chkshowunit.Checked))
                            {
                                if (string.IsNullOrWhiteSpace(errMsg))
                                    MessageBoxEx.Show(this, "交班打印失败");
                                else
                                    MessageBoxEx.Show(this, "交班打印失败，失败原因:" + errMsg);
                            }
                            
                        }
                        MessageBoxEx.Show(this, "交班成功！");
                        // The whole application exits after a successful handover, whether or not
                        // printing worked.
                        Application.Exit();
                    }
                    else
                    {
                        BizLog.AddOperLog(new pos_log() { oper_type = ((int)OperTypes.DealOff).ToStringEx(), oper_txt = "交班失败交班单号为:" + SysParam.DealNo });
                        // Subtracting the added workAmt on failure keeps a second attempt from
                        // adding it twice.
                        if (workAmtAdded)
                            result.dealPayLst.Find(x => x.payWay == "100").payAmt -= result.workAmt;
                        MessageBoxEx.Show(this, "交班失败:" + br.errMsg);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and shown. If the server already accepted the
                    // close, the application exits; otherwise the cash addition is undone.
                    Log.WriteLog(this.GetType(), ex);
                    if (dealDone)
                    {
                        MessageBoxEx.Show(this, "交班成功！");
                        Application.Exit();
                    }
                    else
                    {
                        if (workAmtAdded)
                            result.dealPayLst.Find(x => x.payWay == "100").payAmt -= result.workAmt;
                        MessageBoxEx.Show(this, "交班失败:" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 退出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.CloseFrm();
        }

        /// <summary>
        /// 监听快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDealOff_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 goes through btnDeal_Click, so the keyboard path shows the same confirmation
            // prompt as the button.
            switch (e.KeyCode)
            {
                case Keys.F10:
                    btnDeal_Click(sender, e);
                    break;
                case Keys.Escape:
                    this.btnExit_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 关闭保存配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDealOff_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Config is saved on every close, including after cancel, so checkbox choices persist
            // either way.
            this.SaveConfig();
        }

        /// <summary>
        /// 本地保存配置
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                if (posConfig != null)
                {
                    // Any exception from saving is logged and swallowed, so closing the form
                    // continues.
                    Xml.SaveConfig(posConfig, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// 选择交班是否打印大类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxBigCls_Click(object sender, EventArgs e)
        {
            // Big and small class printing exclude each other: ticking one clears the other's
            // field, config flag and checkbox. Unticking both leaves the category grid empty.
            try
            {
                IsItemBigCls = cbxBigCls.Checked;
                posConfig.setupOpSet.IsItemBigCls = IsItemBigCls;
                if (IsItemBigCls && IsItemCls)
                {
                    posConfig.setupOpSet.IsItemCls = IsItemCls = cbxCls.Checked = false;
                }
                this.dealClsData();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// 选择交班是否打印小类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxCls_Click(object sender, EventArgs e)
        {
            try
            {
                IsItemCls = cbxCls.Checked;
                posConfig.setupOpSet.IsItemCls = IsItemCls;
                if (IsItemCls && IsItemBigCls)
                {
                    posConfig.setupOpSet.IsItemBigCls = IsItemBigCls = cbxBigCls.Checked = false;
                }
                this.dealClsData();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// 选择交班是否按出品明细打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxItem_Click(object sender, EventArgs e)
        {
            try
            {
                IsItem = cbxItem.Checked;
                posConfig.setupOpSet.IsItem = IsItem;
                // Rebuilding the item grid also resets every selection tick to false.
                this.dealItemData();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// 选择交班是否打印小票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the field and config change here; btnDeal_Click reads chkPrint.Checked
                // directly when deciding whether to print.
                IsPrintDealOff = chkPrint.Checked;
                posConfig.setupOpSet.IsPrintDealOff = IsPrintDealOff;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }

        /// <summary>
        /// 选择交班时是否打印会员充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrintVip_Click(object sender, EventArgs e)
        {
            try
            {
                IsPrintVipDealOff = chkPrintVip.Checked;
                posConfig.setupOpSet.IsPrintVipDealOff = IsPrintVipDealOff;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }

            // Rebuilds only the text summary, because vip inclusion changes the pay lines; the
            // grids stay as they are. It returns early when loading the statistics failed.
            if (result == null)
                return;
            // The box is cleared and a fresh builder started because AppendText appends and the
            // old builder already holds the previous summary.
            rtxtDealDetail.Text = "";
            strDealInfo = new StringBuilder();
            strDealInfo.AppendLine();
            strDealInfo.AppendLine("交班单号：" + SysParam.DealNo);
            strDealInfo.AppendLine("       机号：" + SysParam.Jh + "  收银员：" + SysParam.operId);
            dealPayData();
            strDealInfo.AppendLine("打印时间：" + DateTimeEx.GetNowLongDate);
            strDealInfo.AppendLine("收银员签字：       财务签字：");
            rtxtDealDetail.AppendText(strDealInfo.ToStringEx());
        }

        private void chkNewSelAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets every row's tick to the header checkbox's state, overwriting individual
                // ticks in both directions.
                bool bl = chkNewSelAll.Checked;
                for (int i = 0; i < this.dgvDealItem.Rows.Count; i++)
                {
                    dgvDealItem["ColSeleded", i].Value = bl;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Builds one pos_deal_item per ticked row; deal_no comes from result.dealNo when it is
        /// non-blank, otherwise from SysParam.DealNo. bool.Parse depends on dealItemData giving
        /// each row a boolean tick value.
        /// </summary>
        private List<pos_deal_item> SelectedPrintItem()
        {
            List<pos_deal_item> selectitem = new List<pos_deal_item>();
            pos_deal_item obj = new pos_deal_item();
            foreach (DataGridViewRow r in dgvDealItem.Rows)
            {
                if (bool.Parse(r.Cells["ColSeleded"].Value.ToString()))
                {
                    // A new instance per ticked row keeps the list entries distinct objects.
                    obj = new pos_deal_item();
                    obj.softid = SysParam.softId;
                    if (result != null && !string.IsNullOrWhiteSpace(result.dealNo))
                        obj.deal_no = result.dealNo;
                    else
                        obj.deal_no = SysParam.DealNo;
                    obj.jh_no = SysParam.Jh;
                    // itemNo must hold a value Convert.ToInt32 accepts; it is filled from
                    // item.itemNo when the row is created.
                    obj.item_id = Convert.ToInt32(r.Cells["itemNo"].Value);
                    obj.item_name = Convert.ToString(r.Cells["colItemName"].Value);

                    selectitem.Add(obj);
                }
            }
            return selectitem; 
        }

        /// <summary>
        /// A click on any cell flips the current row's tick; it returns without change when there
        /// is no current row or no selected row.
        /// </summary>
        private void dgvDealItem_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvDealItem.CurrentRow == null)
                    return;
                if (dgvDealItem.SelectedRows == null || dgvDealItem.SelectedRows.Count <= 0)
                    return;
                // Convert.ToBoolean treats a null tick value as false, so an empty cell becomes
                // ticked.
                bool espective = Convert.ToBoolean(dgvDealItem.CurrentRow.Cells["ColSeleded"].Value);
                dgvDealItem.CurrentRow.Cells["ColSeleded"].Value = !(espective);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void chkshowunit_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the unit-display choice and rebuilds the item grid, which also clears
                // every selection tick.
                posConfig.setupOpSet.IsShowUnit = chkshowunit.Checked;
                this.dealItemData();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOff), ex);
            }
        }
    }
}
