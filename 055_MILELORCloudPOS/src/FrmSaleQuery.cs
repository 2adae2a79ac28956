/*
 * Shows one sale at a time, with its header, item lines and payments, read from the local database
 * or, when the online box is checked, from the server by sheet number. ShowDgvData calls
 * QueryMaster for the header, then QueryDetail and GetPayLst for that sheet, and hands the lists
 * to ShowData, which fills the two grids. The header and both lists stay in fields, and
 * btnPrint_Click reprints from them. Offline browsing steps through a newest-first list one sale
 * at a time through pageIndex. Online lookups need a sheet number and take no page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using System.Drawing.Imaging;
using MILELOR.Cloud.POS.ResourcesEx;
using System.Drawing.Printing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmSaleQuery : FrmBase
    {
        /// <summary>
        /// Offline page number in the newest-first sale list, one sale per page. btnNext_Click
        /// raises it and btnUp_Click lowers it, never below zero; online lookups ignore it.
        /// </summary>
        private int pageIndex = 0;
        /// <summary>
        /// Source fixed by the last query that passed validation. GetPayLst and QueryDetail read
        /// this field rather than a parameter, so it must match the flag passed to QueryMaster.
        /// </summary>
        private bool isOnline = false;
        /// <summary>
        /// Sale on screen. ShowDgvData sets it to null when a lookup finds nothing, and
        /// btnPrint_Click then does nothing.
        /// </summary>
        private pos_master master = null;
        private List<pos_detail> listdetail = null;
        private List<pos_pay> listpospay = null;
        /// <summary>
        /// Used only for printing; QueryMaster and QueryDetail create their own BizSale.
        /// </summary>
        BizSale bizSale = new BizSale();

        public FrmSaleQuery()
        {
            InitializeComponent();
            // Dragging the title label moves the borderless form.
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(LblTitle_MouseDown);
        }

        private void LblTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this, e);
        }

        /// <summary>
        /// Esc closes, F5 queries and F2 reprints, matching the button captions.
        /// </summary>
        private void FrmSaleQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;
                case Keys.F5:
                    this.btnQuery_Click(sender, e);
                    break;
                case Keys.F2:
                    this.btnPrint_Click(sender, e);
                    break;
            }
        }

        private void FrmSaleQuery_Load(object sender, EventArgs e)
        {
            this.btnkeybroadQuery.BackgroundImage = ResourcesEx.Properties.Resources.KeyBrod;
            // Splits the goods grid into sixths and offsets each column. At the designed width of
            // 729, a sixth is 121, giving 101 for each narrow column, 141 for the item number and
            // 181 for the name: 726 in all, with the hidden barcode column taking no space.
            int dgvWidth1 = this.dgvGoodsList.Width / 6;
            this.dgvGoodsList.Columns["rowNo"].Width = dgvWidth1 - 20;
            this.dgvGoodsList.Columns["sheet_type"].Width = dgvWidth1 - 20;
            this.dgvGoodsList.Columns["item_SubNo"].Width = dgvWidth1 + 20;
            this.dgvGoodsList.Columns["item_name"].Width = dgvWidth1 + 60;
            this.dgvGoodsList.Columns["item_qty"].Width = dgvWidth1 - 20;
            this.dgvGoodsList.Columns["item_price"].Width = dgvWidth1 - 20;

            // The same for payments: 729 / 5 = 145, so 145 for each of three columns, then 95 for
            // the amount and 195 for the time, 725 in all.
            int paywidth = this.dgvPaylist.Width / 5;
            this.dgvPaylist.Columns["rwno"].Width = paywidth;
            this.dgvPaylist.Columns["pay_way"].Width = paywidth;
            this.dgvPaylist.Columns["pay_type"].Width = paywidth;
            this.dgvPaylist.Columns["pay_amt"].Width = paywidth - 50;
            this.dgvPaylist.Columns["oper_date"].Width = paywidth + 50;

            // Opens on the newest local sale: page 0, offline, no key.
            ShowDgvData(pageIndex, isOnline);
        }

        private bool ShowDgvData(int iPageIndex, bool bOnline, string key = "")
        {
            this.master = this.QueryMaster(iPageIndex, bOnline, key);

            // Both grids are cleared after the lookup whatever it returns, so rows from the
            // previous sale never stay beside a "not found" message.
            this.dgvGoodsList.Rows.Clear();
            this.dgvPaylist.Rows.Clear();
            if (this.master != null && !string.IsNullOrEmpty(this.master.sheet_no))
            {
                // Puts the sheet number found into the query box, so a later reprint or query acts
                // on what is shown.
                this.txtQuery.Text = this.master.sheet_no;
                this.listdetail = this.QueryDetail(this.master.sheet_no);
                this.listpospay = this.GetPayLst(this.master.sheet_no);

                this.ShowData(this.listdetail, this.listpospay);
                return true;
            }
            else
            {
                this.txtQuery.Text = "";
                MessageBoxEx.Show("没有查询到销售单");
                // Nothing at this page, so further paging in btnNext's direction is blocked until
                // btnUp_Click enables it again.
                this.btnNext.Enabled = false;
                return false;
            }
        }

        void GetPayRoundAmt(List<pos_detail> details)
        {
        }

        /// <summary>
        /// 获取支付信息
        /// </summary>
        private List<pos_pay> GetPayLst(string sheetNo)
        {
            // Falls back to an empty list when the online request fails.
            List<pos_pay> payLst = new List<pos_pay>();
            if (isOnline)
            {
                SaleMasterParam param = new SaleMasterParam();
                param.softId = SysPara.softid;
                param.branchNo = SysPara.BranchNo;
                param.sheetNo = sheetNo;
                string parameter = JsonHelp.ToString(param);

                // The JSON is passed through IOEDString.Request with the first eight characters of
                // SysPara.Key, so the key must be at least eight characters long or Substring
                // throws. The MD5 of that string goes with it as the hash.
                string str = IOEDString.Request(parameter, SysPara.Key.Substring(0, 8));
                string hash = HashEncode.GetMD5(str);
                Result ret = PosProxy.NetRequest(Model.Condition.relatePayInfo, str, hash, SysPara.Key);
                if (ret.bResult)
                {
                    // The reply's oResult is itself a JSON Result whose own oResult holds the pay
                    // list, so it is parsed twice.
                    ret = JsonHelp.ToObject<Result>(UtilityHandler.ToStringEx(ret.oResult));
                    payLst = JsonHelp.ToObject<List<pos_pay>>(UtilityHandler.ToStringEx(ret.oResult));
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                }
            }
            else
            {
                // Offline reads the sheet number from this.master, not from sheetNo; it is the
                // same value when called from ShowDgvData, which sets master first.
                payLst = BizPay.Select(this.master.sheet_no);
            }
            return payLst;
        }


        /// <summary>
        /// Each grid is numbered from 1. An exception is logged and leaves whatever rows were added
        /// before it.
        /// </summary>
        private void ShowData(List<pos_detail> listPosDetail, List<pos_pay> listpay)
        {
            try
            {
                if (listPosDetail != null && listPosDetail.Count > 0)
                {
                    int i = 1;
                    foreach (pos_detail posDetail in listPosDetail)
                    {
                        dgvGoodsList.Rows.Add();
                        // Each cell goes to the row just added, which is the last one because both
                        // grids forbid user-added rows.
                        dgvGoodsList["rowNo", dgvGoodsList.Rows.Count - 1].Value = i;
                        dgvGoodsList["sheet_type", dgvGoodsList.Rows.Count - 1].Value = BizCommon.GetSheetDetailTyname(posDetail.sell_way);
                        dgvGoodsList["item_subNo", dgvGoodsList.Rows.Count - 1].Value = posDetail.item_subno;
                        dgvGoodsList["item_name", dgvGoodsList.Rows.Count - 1].Value = posDetail.item_name;
                        dgvGoodsList["item_qty", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatQty(UtilityHandler.ToDecimal(posDetail.sub_qty));
                        // The price column shows the line's real_amt, formatted as a price.
                        dgvGoodsList["item_price", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatPrice(UtilityHandler.ToDecimal(posDetail.real_amt));
                        dgvGoodsList["input_bar", dgvGoodsList.Rows.Count - 1].Value = posDetail.input_bar;
                        i++;
                    }
                }
                // With no payments the goods rows stay and the payment grid remains empty.
                if (listpay == null || !(listpay.Count > 0)) return;
                int j = 1;
                foreach (pos_pay posDetail in listpay)
                {
                    dgvPaylist.Rows.Add();
                    dgvPaylist["rwno", dgvPaylist.Rows.Count - 1].Value = j;
                    dgvPaylist["pay_way", dgvPaylist.Rows.Count - 1].Value = BizCommon.GetPos_PayWayName(posDetail.pay_way);
                    dgvPaylist["pay_type", dgvPaylist.Rows.Count - 1].Value = BizCommon.GetPayTypeName(posDetail.pay_type);
                    dgvPaylist["pay_amt", dgvPaylist.Rows.Count - 1].Value = BizCommon.FormatPrice(UtilityHandler.ToDecimal(posDetail.pay_amt));
                    dgvPaylist["oper_date", dgvPaylist.Rows.Count - 1].Value = posDetail.oper_date;
                    j++;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Returns the sale header, or null when nothing matches or an exception is logged;
        /// ShowDgvData treats both the same.
        /// </summary>
        private pos_master QueryMaster(int iPageIndex, bool bOnline, string key = "")
        {
            pos_master master = null;
            try
            {
                if (bOnline)
                {
                    SaleMasterParam param = new SaleMasterParam();
                    param.softId = SysPara.softid;
                    param.branchNo = SysPara.BranchNo;
                    param.sheetNo = key;
                    // Online always asks for page 1 with the sheet number as key, which is why the
                    // paging buttons are hidden in online mode.
                    param.iIndexPage = 1;
                    string parameter = JsonHelp.ToString(param);

                    string str = IOEDString.Request(parameter, SysPara.Key.Substring(0, 8));
                    string hash = HashEncode.GetMD5(str);
                    Result ret = PosProxy.NetRequest(Model.Condition.relateSaleMaster, str, hash, SysPara.Key);
                    if (ret.bResult)
                    {
                        ret = JsonHelp.ToObject<Result>(UtilityHandler.ToStringEx(ret.oResult));
                        master = JsonHelp.ToObject<pos_master>(UtilityHandler.ToStringEx(ret.oResult));
                    }
                    else
                    {
                        ret.errMsg = "网络连接失败！";
                    }
                }
                else
                {
                    BizSale bizSale = new BizSale();
                    pos_masterParam pm = new pos_masterParam();
                    pm.pageIndex = iPageIndex;
                    if (!string.IsNullOrEmpty(key))
                    {
                        pm.sheet_no = key;
                    }
                    // Newest first, one row per page, so pageIndex picks the nth most recent sale;
                    // a key narrows the list to that sheet number.
                    pm.orderby = "oper_date desc";
                    pm.pageSize = 1;

                    // Only sheet types 11 and 31 are browsed.
                    string where = @"(sheet_type='11' or sheet_type='31')";
                    var dr = bizSale.MasterQuery(pm, where);

                    // An empty result gives null, which ShowDgvData reports as no sale found.
                    master = dr.FirstOrDefault();

                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return master;
        }

        /// <summary>
        /// Online or offline by the isOnline field. Names and item numbers are then replaced from
        /// local item data; the result is null if the request fails or throws.
        /// </summary>
        private List<pos_detail> QueryDetail(string sheet_no)
        {
            List<pos_detail> dtblData = null;
            BizItemInfo bi_info = new BizItemInfo();
            try
            {
                if (isOnline)
                {
                    SaleMasterParam param = new SaleMasterParam();
                    param.softId = SysPara.softid;
                    param.sheetNo = sheet_no;
                    param.branchNo = SysPara.BranchNo;
                    string parameter = JsonHelp.ToString(param);

                    string str = IOEDString.Request(parameter, SysPara.Key.Substring(0, 8));
                    string hash = HashEncode.GetMD5(str);
                    Result ret = PosProxy.NetRequest(Model.Condition.relateSaleDelta, str, hash, SysPara.Key);
                    if (ret.bResult)
                    {
                        ret = JsonHelp.ToObject<Result>(UtilityHandler.ToStringEx(ret.oResult));
                        dtblData = JsonHelp.ToObject<List<pos_detail>>(UtilityHandler.ToStringEx(ret.oResult));
                        //补充商品名称
                        GetLocalPosDetail(dtblData, bi_info);
                    }
                    else
                    {
                        ret.errMsg = "网络连接失败！";
                    }
                }
                else
                {
                    BizSale bizSale = new BizSale();
                    pos_detailParam pdm = new pos_detailParam();
                    pdm.softid = SysPara.softid;
                    pdm.sheet_no = sheet_no;
                    dtblData = bizSale.DetailQuery(pdm);

                    GetLocalPosDetail(dtblData, bi_info);
                }
            }

            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return dtblData;
        }

        /// <summary>
        /// For each line whose item_id is found locally, replaces name, item number and brand with
        /// the local values. Lines not found keep what the source sent, and a null list is ignored.
        /// </summary>
        void GetLocalPosDetail(List<pos_detail> ret, BizItemInfo itemInfo)
        {
            if (ret == null || itemInfo == null) return;
            //本地补充信息
            for (int i = 0; i < ret.Count; i++)
            {
                var local = itemInfo.GetItemInfo(UtilityHandler.ToStringEx(ret[i].item_id));
                if (local == null) continue;
                ret[i].item_name = local.item_name;
                ret[i].item_subno = local.item_subno;
                ret[i].brand_no = local.brand_no;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Raises the page, moving to the next older sale in the newest-first offline list. A typed
        /// sheet number is not kept, so paging runs over all sales from the stored pageIndex.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            //后一单
            pageIndex += 1;
            this.ShowDgvData(pageIndex, isOnline);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            //前一单
            pageIndex -= 1;
            // At page 0 there is nothing newer: the page is reset to 0 and the grids keep the
            // current sale. Otherwise the sale is loaded and the other paging button is enabled
            // again.
            if (pageIndex < 0)
            {
                MessageBoxEx.Show(this, "已是最后一单了");
                pageIndex = 0;
            }
            else
            {
                this.ShowDgvData(pageIndex, isOnline);
                this.btnNext.Enabled = true;
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string strText = this.txtQuery.Text.Trim();
            // An online query needs a sheet number. Rejecting it here, before isOnline is set,
            // keeps the previous mode.
            if (cbkIsOnlineQuery.Checked && string.IsNullOrWhiteSpace(strText))
            {
                MessageBoxEx.Show(this, "在线查询单号不能为空！");
                return;
            }
            isOnline = this.cbkIsOnlineQuery.Checked;
            if (!string.IsNullOrEmpty(strText))
            {
                // Searches with page 0 but leaves the pageIndex field unchanged.
                ShowDgvData(0, isOnline, strText);
            }
            else
            {
                MessageBoxEx.Show("您没有输入单号!");
            }


        }

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            // Opens the numeric on-screen keyboard for the query box.
            ShowKeyBorard.ShowNum(this, this.txtQuery);
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// Reprints the sale on screen after authorization "A2". A refusal or a missing master
        /// returns with no message, and exceptions are only logged.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                BizPrintTD bizPrintTD = new BizPrintTD();
                //后管登录授权需要
                bool re = AuthOper.Authorized("A2");
                if (!re)
                {
                    return;
                }
                vip_infoResult vipResult = null;

                if (master == null || string.IsNullOrWhiteSpace(master.softid)) return;
                string msg = string.Empty;
                // Member data is added only when SysPara.VipNet is on and the sale has a member
                // number; the first match is used.
                if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                {
                    BizVipInfo bizVip = new BizVipInfo();
                    var retVipLst = bizVip.GetVipInfos(master.vip_no);
                    if (retVipLst != null && retVipLst.Count > 0)
                        vipResult = retVipLst[0];
                }

                // bRet holds the result of the last print call and bAllOk whether every call
                // succeeded. If printing is off or no printer is configured, bRet stays false and
                // the failure message is shown.
                bool bRet = false;
                bool bAllOk = true;
                //打印
                if (base.setupSet.setupPrintSet.IsPrint)
                {
                    // The normal printer prints once, in PrintType.Update mode, when it is named
                    // and enabled.
                    if (!string.IsNullOrWhiteSpace(base.setupSet.setupPrintSet.PrinterName) && base.setupSet.setupPrintSet.IsNormalPrint)
                    {
                        bRet = this.bizSale.PrintData(master, listdetail, listpospay, vipResult, null, null
                                                , ref msg, PrintType.Update);
                        bAllOk &= bRet;
                    }
                    if (!string.IsNullOrWhiteSpace(base.setupSet.setupPrintSet.TDPrintName) && base.setupSet.setupPrintSet.IsTDPrint)
                    {
                        // A copy count of zero or less is raised to 1 and written back to the
                        // settings, so e.g. 0 becomes one copy now and later.
                        if (base.setupSet.setupPrintSet.TDPrintNum <= 0)
                            base.setupSet.setupPrintSet.TDPrintNum = 1;
                        for (int i = 0; i < base.setupSet.setupPrintSet.TDPrintNum; i++)
                        {
                            bRet = bizPrintTD.TDPrintData(master, listdetail, listpospay, vipResult, ref msg);
                            bAllOk &= bRet;
                        }
                    }
                }
                // msg is shared by reference across every print call, so the failure text is
                // whatever the last call left.
                if (!bRet || !bAllOk)
                {
                    if (string.IsNullOrWhiteSpace(msg))
                        MessageBoxEx.Show(this, "重打小票失败");
                    else
                        MessageBoxEx.Show(this, "重打小票失败，失败原因：" + msg);
                }
                else
                {
                    MessageBoxEx.Show(this, "重打小票成功");

                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void cbkIsOnlineQuery_CheckedChanged(object sender, EventArgs e)
        {
            // Online lookups have no paging, so the paging buttons are shown only offline. The
            // query then runs at once, and with an empty box it only shows a message.
            btnNext.Visible = btnUp.Visible = !cbkIsOnlineQuery.Checked;
            btnQuery_Click(null, null);
        }


    }
}
