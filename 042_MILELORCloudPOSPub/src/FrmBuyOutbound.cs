/*
 * Drives a purchase-return screen with two ways to build a return: load an approved receipt sheet
 * and return against its lines, or key in item codes by hand. On Shown, LoadVar reads the settings
 * and the supplier-branch rules load in the background; then the branch combo fills, and after it
 * the supplier combo, filtered by the branch shown. Entering a receipt number runs LoadMaster,
 * which checks approval, locks the header combos and collects earlier returns, then LoadDetail
 * fills the grid with the quantity still returnable. While editing, DGV_CellEndEdit fills rows and
 * recomputes amounts, the TextChanged validators check typed numbers, and ChangeUnitIndex reprices
 * on a unit switch. btnOK_Click turns the rows into detail records through GetDetail and submits
 * them; txtOrderNo.Enabled doubles as the shared "no receipt loaded" flag.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmBuyOutbound : FrmBaseNew
    {
        /// <summary>
        /// Each constant must equal the Name of a designer column, because every cell is reached
        /// through Cells[name]; a name with no matching column makes that lookup throw instead of
        /// returning null.
        /// </summary>
        private const string itemSubNo_ColName = "col_item_subno";//货号
        private const string itemBarcode_ColName = "col_item_barcode";//条码
        private const string itemName_ColName = "col_item_name";//商品名称
        private const string itemSize_ColName = "col_item_size";//规格
        /// <summary>
        /// Holds the unit factor for the row's current unit: 1 for the small unit, the item's
        /// unit_factor for the big unit. GetDetail multiplies the quantity by it when the row shows
        /// the big barcode.
        /// </summary>
        private const string maxPack_ColName = "col_unit_factor";//最大单位
        private const string inQty_ColName = "col_in_qty";//数量
        /// <summary>
        /// Hidden upper bound for the return quantity. Receipt lines store the quantity still
        /// returnable, while hand-entered rows store 999999. Both txtQty_TextChanged and
        /// btnSellRowChgNum_Click refuse any quantity above it.
        /// </summary>
        private const string OrgInQty_ColName = "col_in_orgqty";//原数量
        private const string giveQty_ColName = "col_give_qty";//赠送数量
        private const string unitNo_ColName = "col_unit_no";//单位
        private const string orgPrc_ColName = "col_org_prc";//原价
        private const string salePri_ColName = "col_sale_prc";//零售价
        private const string realPrc_ColName = "col_real_prc";//实价
        private const string saleAmt_ColName = "col_sale_amt";//零售金额
        private const string orgAmt_ColName = "col_org_amt";//原价金额
        private const string zkRate_ColName = "col_zk_rate";//折扣
        private const string subAmt_ColName = "col_sub_amt";//实价金额
        private const string birthDate_ColName = "col_birth_date";//生产日期
        private const string validDate_ColName = "col_valid_date";//有效日期
        private const string stockQty_ColName = "col_stock_qty";//库存
        private const string memo_ColName = "col_m_memo";//备注
        /// <summary>
        /// Filled only for rows loaded from a receipt. btnValidDate_Click refuses rows where it is
        /// non-empty, and GetDetail sends it as the line's voucher number.
        /// </summary>
        private const string voucherNo_ColName = "col_voucher_no";//单号
        private const string voucherNoSort_ColName = "col_voucher_sort";//单序号
        private const string itemArea_ColName = "col_item_area";//产地
        private const string validDays_ColName = "col_valid_days";//保质期
        private const string maxunitQty_ColName = "col_maxunit_qty";//最大单位数量



        /// <summary>
        /// GetDetail skips any row where this cell is null or converts to 0, so a row counts as a
        /// real item only after a lookup has stored the item id here. isExisit also compares it
        /// when looking for duplicates.
        /// </summary>
        private const string itemId_ColName = "col_itemId";//商品ID
        /// <summary>
        /// Holds the bi_item object itself, not text. GetDetail, ChangeUnitIndex, the date picker
        /// and CellClick all cast this value back to bi_item, so a row without it cannot be
        /// submitted, repriced or given dates.
        /// </summary>
        private const string iteminfo_ColName = "col_iteminfo";//商品信息
        /// <summary>
        /// Keeps the barcode exactly as it was typed or stored on the receipt line, which can
        /// differ from the barcode shown in the visible barcode column.
        /// </summary>
        private const string inputBar_ColName = "col_input_bar";//输入的条码
        /// <summary>
        /// A null value starts as "0"; any other value is turned to text first. Either way the text
        /// then goes through ToStringAmt with decimals_length. All grid quantities pass through
        /// here, so they follow that setting.
        /// </summary>
        private string ConvertQty(object o)
        {
            string result = "0";
            if (o != null)
                result = MILELOR.Utility.Utils.ToStringEx(o, false);
            result = MILELOR.Utility.Utils.ToStringAmt(result, decimals_length);
            return result;
        }
        /// <summary>
        /// Same as ConvertQty, except that the precision is price_length. All price cells use it.
        /// </summary>
        private string ConvertPrc(object o)
        {
            string result = "0";
            if (o != null)
                result = MILELOR.Utility.Utils.ToStringEx(o, false);
            result = MILELOR.Utility.Utils.ToStringAmt(result, price_length);
            return result;
        }
        /// <summary>
        /// Same shape, using other_length; it is applied to the unit factor and the discount rate.
        /// </summary>
        private string ConvertOther(object o)
        {
            string result = "0";
            if (o != null)
                result = MILELOR.Utility.Utils.ToStringEx(o, false);
            result = MILELOR.Utility.Utils.ToStringAmt(result, other_length);
            return result;
        }
        /// <summary>
        /// Amounts are always formatted with a fixed precision of 2, which does not depend on any
        /// setting that LoadVar reads.
        /// </summary>
        private string ConvertAmt(object o)
        {
            string result = "0";
            if (o != null)
                result = MILELOR.Utility.Utils.ToStringEx(o, false);
            result = MILELOR.Utility.Utils.ToStringAmt(result, 2);
            return result;
        }

        /// <summary>
        /// Service objects owned by the form for its whole life. bizCaiGou handles receipt, return
        /// and price queries, bizBrand the supplier list, bizBranchInfo the branches and
        /// bizItemInfo the item lookups.
        /// </summary>
        BizCaiGou bizCaiGou = new BizCaiGou();
        BizBranchInfo bizBranchInfo = new BizBranchInfo();
        BizBrand bizBrand = new BizBrand();
        BizStock bizStock = new BizStock();
        BizItemInfo bizItemInfo = new BizItemInfo();
        /// <summary>
        /// 条码有效小数点
        /// </summary>
        public int decimals_length { get; private set; } = 2;
        /// <summary>
        /// 价格有效小数点
        /// </summary>
        public int price_length { get; private set; } = 2;
        /// <summary>
        /// 其他有效小数点
        /// </summary>
        public int other_length { get; private set; } = 2;

        /// <summary>
        /// 是否超过1万提示
        /// </summary>
        public bool IsNoMsgOverNum { get; private set; } = false;

        /// <summary>
        /// 判断是否允许零售实价
        /// 0不允许 1允许提醒 2弹框决定  3不提示
        /// </summary>
        public string SheetItemCanSell { get; private set; } = "0";
        /// <summary>
        /// 单据商品重复选择
        /// </summary>
        public string SheetItemCanRepeat { get; private set; } = "0";

        /// <summary>
        /// 不是主供应商出库
        /// </summary>
        public string NotItemSupOutStock { get; private set; } = "0";
        /// <summary>
        /// 是否按入库单退货
        /// </summary>
        public string IsByInSheetRet { get; private set; } = "0";

        /// <summary>
        /// sups caches the last full supplier fetch so cboBranchNo_SelectionChangeCommitted can
        /// refilter it without calling the service again. supbranch holds the supplier-to-branch
        /// rules that the Shown task loads off the UI thread.
        /// </summary>
        List<bi_sup> sups = new List<bi_sup>();
        List<bi_sup_branch> supbranch = new List<bi_sup_branch>();
        //原入库单信息
        List<ro_detailResult> rodetails = new List<ro_detailResult>();

        /// <summary>
        /// One shared DateTimePicker that FrmBuyOutbound_Load adds to the form and SelectedDate
        /// lays over a date cell. Its Tag points at the cell being edited, and CloseUp writes the
        /// chosen date back to that cell.
        /// </summary>
        private DateTimePicker _dtptime = new DateTimePicker();
        /// <summary>
        /// InitializeComponent must run first because it creates DGV; only after that can the grid
        /// property be set.
        /// </summary>
        public FrmBuyOutbound()
        {
            InitializeComponent();
            DGV.IsKeyEscFromClose = true;
        }
        /// <summary>
        /// Reads the settings that control this screen. A precision setting that is blank keeps its
        /// default of 2. The four string settings are stored exactly as read, so a blank or
        /// unexpected value matches none of the codes the handlers compare against. For example,
        /// SheetItemCanRepeat blank means duplicates are refused, NotItemSupOutStock blank means
        /// other suppliers' items are accepted, and IsByInSheetRet blank means manual entry is
        /// allowed.
        /// </summary>
        private void LoadVar()
        {
            string value = BizSystem.GetValue(SysIds.decimals_length, false);
            if (value.ToStringEx(true) != "")
            {
                this.decimals_length = value.ToIntEx();
            }
            string str2 = BizSystem.GetValue(SysIds.price_length, false);
            if (str2.ToStringEx(true) != "")
            {
                this.price_length = str2.ToIntEx();
            }
            string str3 = BizSystem.GetValue(SysIds.other_length, false);
            if (str3.ToStringEx(true) != "")
            {
                this.other_length = str3.ToIntEx();
            }
            // The flag is true for any value other than "1", blank included. While it is true, the
            // quantity and gift-quantity handlers and the batch change ask for confirmation above
            // 10000.
            this.IsNoMsgOverNum = BizSystem.GetValue(SysIds.IsNoMsgOverNum, false) != "1";
            this.SheetItemCanSell = BizSystem.GetValue(SysIds.SheetItemCanSell, false);
            this.SheetItemCanRepeat = BizSystem.GetValue(SysIds.SheetItemCanRepeat, false);
            this.NotItemSupOutStock = BizSystem.GetValue(SysIds.NotItemSupOutStock, false);
            this.IsByInSheetRet = BizSystem.GetValue(SysIds.IsByInSheetRet, false);
        }
        /// <summary>
        /// LoadVar must run before anything else, because every validator and the manual-entry
        /// check read the settings it fills in.
        /// </summary>
        private void FrmBuyOutbound_Shown(object sender, EventArgs e)
        {
            LoadVar();

            // The quantity column is forced editable here, so the screen does not depend on the
            // designer's ReadOnly state for it.
            DGV.Columns[inQty_ColName].ReadOnly = false;
            // The supplier-branch rules load off the UI thread. Both loaders then run on the UI
            // thread, because they read and select combo entries.
            Task.Factory.StartNew(() =>
            {
                //加载简单品牌
                supbranch = BizSup.GetSupBranch();
            }).ContinueWith(ep =>
            {
                // Branches must be loaded before suppliers, because LoadSup filters suppliers by
                // the branch code currently shown in cboBranchNo.
                LoadBranchNo();
                LoadSup();
            }, TaskScheduler.FromCurrentSynchronizationContext());
            // The grid's placeholder new row makes the count at least 1 here, so the first cell is
            // normally focused for typing. This runs before the background continuation fills the
            // combos.
            if (DGV.Rows?.Count > 0)
            {
                this.ActiveControl = DGV;
                this.DGV.CurrentCell = this.DGV[0, 0];
                this.DGV.BeginEdit(true);
            }
        }
        /// <summary>
        /// Fetches up to 9999 suppliers in one page, then keeps those allowed for the shown branch.
        /// The branch rule key is the first 4 characters of the branch code. A supplier is kept
        /// when it has no rule at all, or when it has a rule for "*" or for that key. Example:
        /// branch "[000101]Main" gives key "0001". A supplier with only a "0002" rule is dropped,
        /// and one with a "*" rule is kept.
        /// </summary>
        private void LoadSup()
        {
            try
            {
                CboClear(cboSup);
                MILELOR.Cloud.POS.Model.bi_supParam param = new MILELOR.Cloud.POS.Model.bi_supParam();
                param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                param.pageIndex = 1;
                param.pageSize = 9999;
                sups?.Clear();
                sups = null;
                sups = bizBrand.GetSupListNew(param);
                if (sups?.Count > 0)
                {
                    List<bi_sup> LST = new List<bi_sup>();
                    LST.Clear();
                    if (supbranch?.Count > 0)
                    {
                        var bNo = cboBranchNo.Text;
                        if (bNo.ToStringEx(true) != "")
                        {
                            // Takes the code between the leading '[' and the first ']'. For
                            // "[000101]Main", IndexOf gives 7, so Substring(1, 6) returns
                            // "000101". Text without that bracket form makes Substring throw, and
                            // the catch below logs it.
                            var _b = bNo.Substring(1, bNo.IndexOf(']') - 1);
                            string b_jg = _b;
                            if (_b.Length > 4)
                                b_jg = _b.Substring(0, 4);

                            foreach (var item in sups)
                            {
                                // The first Find looks for a matching rule; the fallback finds any
                                // rule for the supplier. A fallback hit can only be a non-matching
                                // rule, so the test below drops it. A null result means the
                                // supplier has no rules and is kept.
                                var _f = supbranch.Find(p => p.sup_no == item.sup_no && (p.branch_jg == "*" || p.branch_jg == b_jg)) ?? supbranch.Find(p => p.sup_no == item.sup_no);
                                if (_f == null)
                                {
                                    LST.Add(item);
                                    continue;
                                }
                                if (_f.branch_jg == "*" || _f.branch_jg == b_jg)
                                {
                                    LST.Add(item);
                                }
                            }
                        }
                        else
                        {
                            LST.AddRange(sups);
                        }
                    }
                    else
                    {
                        LST.AddRange(sups);
                    }
                    // Entries use the "[code]name" form that every other parser in this form
                    // relies on.
                    foreach (var item in LST)
                    {
                        string sup = "[" + item.sup_no + "]" + item.sup_name;
                        SetCboValue(cboSup, sup);
                    }
                    cboSup.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Loads every supplier with no branch filter. LoadMaster calls it so that the supplier on
        /// a receipt can be found and selected, even when the branch rules would hide it.
        /// </summary>
        private void LoadSup2()
        {
            try
            {
                CboClear(cboSup);
                MILELOR.Cloud.POS.Model.bi_supParam param = new MILELOR.Cloud.POS.Model.bi_supParam();
                param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                param.pageIndex = 1;
                param.pageSize = 9999;
                sups?.Clear();
                sups = null;
                sups = bizBrand.GetSupListNew(param);

                if (sups?.Count > 0)
                {
                    foreach (var item in sups)
                    {
                        string sup = "[" + item.sup_no + "]" + item.sup_name;
                        SetCboValue(cboSup, sup);
                    }
                    cboSup.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Lists only branches whose code is 6 characters long. A logged-in branch of "0000" sees
        /// all of them; any other branch sees only codes starting with its own. Example: BranchNo
        /// "0001" keeps "000101" and "000102" but not "000201". The first entry is selected, and
        /// LoadSup then filters suppliers by it.
        /// </summary>
        private void LoadBranchNo()
        {
            try
            {
                CboClear(cboBranchNo);
                var lst = bizBranchInfo.GetLst(SysPara.softid);
                if (lst?.Count > 0)
                {
                    lst = lst.FindAll(p => p.branch_no.Length == 6);
                    if (lst?.Count > 0)
                    {
                        if (SysPara.BranchNo == "0000")
                        {
                            foreach (var item in lst)
                            {
                                string sUp = "[" + item.branch_no + "]" + item.branch_name;
                                SetCboValue(cboBranchNo, sUp);
                            }
                            cboBranchNo.SelectedIndex = 0;
                        }
                        else
                        {
                            lst = lst.FindAll(p => p.branch_no.StartsWith(SysPara.BranchNo));
                            if (lst?.Count > 0)
                            {
                                foreach (var item in lst)
                                {
                                    string sUp = "[" + item.branch_no + "]" + item.branch_name;
                                    SetCboValue(cboBranchNo, sUp);
                                }
                                cboBranchNo.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// When called off the UI thread, it re-runs itself through Invoke; the re-entered call
        /// finds InvokeRequired false and clears the items directly.
        /// </summary>
        private void CboClear(ComboBox cbo)
        {
            if (cbo.InvokeRequired)
            {
                cbo.Invoke(new ThreadStart(() =>
                  {
                      CboClear(cbo);
                  }));
            }
            else
            {
                cbo.Items.Clear();
            }
        }
        /// <summary>
        /// Adds one entry, marshalled to the UI thread the same way CboClear is.
        /// </summary>
        private void SetCboValue(ComboBox cbo, string value)
        {
            if (cbo.InvokeRequired)
            {
                cbo.Invoke(new ThreadStart(() =>
                {
                    SetCboValue(cbo, value);
                }));
            }
            else
            {
                cbo.Items.Add(value);
            }
        }
        /// <summary>
        /// Pressing Enter loads the typed receipt; a blank box does nothing. A successful load
        /// locks the grid to the receipt lines: no added rows and no changes to item codes.
        /// Disabling txtOrderNo is the signal that DGV_CellEndEdit, btnOK_Click and btnNew_Click
        /// read back.
        /// </summary>
        private void txtOrderNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string SheetNo = (string.IsNullOrEmpty(txtOrderNo.Text) ? "" : txtOrderNo.Text.Trim());//获取订单号
                if (SheetNo == "")
                    return;
                try
                {
                    PosOrderParam param = new PosOrderParam();
                    param.softid = SysPara.softid;
                    param.sheetNo = SheetNo;
                    param.appFlag = "1";
                    // A branch other than head office "0000" can only fetch receipts of its own
                    // branch.
                    if (SysPara.BranchNo != "0000")
                    {
                        param.branchNo = SysPara.BranchNo;
                    }
                    // LoadMaster returns false, after showing its own message, when the receipt is
                    // unapproved or not found. Service errors come back as exceptions, and the
                    // catch here shows them.
                    bool retsult = LoadMaster(param);
                    if (retsult)
                    {
                        LoadDetail(param);
                        //不能添加和删除行
                        this.btnNewRow.Visible = false;
                        this.DGV.Columns[itemSubNo_ColName].ReadOnly = true;
                        this.DGV.AllowUserToAddRows = false;
                        this.txtOrderNo.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                    MessageBoxEx.Show(this, ex.Message, "", false);
                }
            }
        }
        /// <summary>
        /// Clears the earlier-return cache, reloads suppliers without the branch filter, and
        /// fetches the receipt header. Only the first header returned is used, and it must have
        /// approve_flag "1". The branch and supplier combos are then pointed at the receipt's codes
        /// and disabled, so the return header cannot differ from the receipt. When ret_flag is "1",
        /// the earlier return lines are fetched for LoadDetail.
        /// </summary>
        private bool LoadMaster(PosOrderParam param)
        {
            bool result = true;
            try
            {
                rodetails?.Clear();
                rodetails = null;

                LoadSup2();
                System.Threading.Thread.Sleep(500);

                MILELOR.Cloud.POS.Model.Result r = bizCaiGou.SelectMaster(param);
                if (r.bResult)
                {
                    var temp = Utility.JsonHelp.ToObject<List<pi_masterResult>>(r.oResult.ToStringEx(false));
                    var dt = temp?.FirstOrDefault();
                    if (dt != null)
                    {
                        if (dt.approve_flag != "1")
                        {
                            MessageBoxEx.Show(this, "入库单未审核，无法退货", "", false);
                            return false;
                        }
                        //供应商
                        string sUp = "[" + dt.sup_no.ToStringEx(true) + "]";
                        var index = 0;
                        // The match prefix includes the closing bracket, so "[0001]" does not
                        // match "[000101]Main". Only an exact code between the brackets counts.
                        if (cboBranchNo.Items?.Count > 0)
                        {
                            sUp = "[" + dt.branch_no.ToStringEx(true) + "]";
                            index = 0;
                            var flag = false;
                            foreach (var item in cboBranchNo.Items)
                            {
                                if (item.ToString().StartsWith(sUp))
                                {
                                    flag = true;
                                    break;
                                }
                                index++;
                            }
                            if (!flag)
                            {
                                // With no match the index is -1, which clears the selection, and
                                // the combo is still disabled.
                                index = -1;
                            }
                            cboBranchNo.SelectedIndex = index;
                            cboBranchNo.Enabled = false;
                        }
                        if (cboSup.Items?.Count > 0)
                        {
                            sUp = "[" + dt.sup_no.ToStringEx(true) + "]";
                            index = 0;
                            var flag = false;
                            foreach (var item in cboSup.Items)
                            {
                                if (item.ToString().StartsWith(sUp))
                                {
                                    flag = true;
                                    break;
                                }
                                index++;
                            }
                            if (!flag)
                            {
                                index = -1;
                            }
                            cboSup.SelectedIndex = index;
                            cboSup.Enabled = false;
                        }

                        // The receipt's memo is copied into the remark box. btnOK_Click later
                        // sends that box's text, prefixed with "[PC]", as the return's memo.
                        txtRemark.Text = dt.m_memo;


                        //查询已退货信息
                        if (dt.ret_flag == "1")
                        {
                            // Filled only when ret_flag is "1". It stays null otherwise, and
                            // LoadDetail's null-conditional check then treats the full received
                            // quantity as returnable.
                            rodetails =bizCaiGou.GetRODetail(dt.sheet_no);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "找不到入库单", "", false);
                        return false;
                    }
                }
                else
                {
                    // A failed service result is raised as an exception carrying errMsg, so
                    // txtOrderNo_KeyDown shows that text to the user.
                    throw new Exception(r.errMsg);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// Replaces all rows with the receipt's lines, asking for item version "1". Each row starts
        /// at the quantity still returnable. The item master supplies the current code, name,
        /// barcode and units, while prices come from the receipt line. The remaining quantity is
        /// also written to the hidden bound column, so the user can lower the return quantity but
        /// never raise it past what is left.
        /// </summary>
        private void LoadDetail(PosOrderParam param)
        {
            try
            {
                this.DGV.Rows.Clear();
                param.item_ver = "1";//商品版本
                var r = bizCaiGou.SelectDetail(param);
                if (r.bResult)
                {
                    var temp = Utility.JsonHelp.ToObject<List<pi_detailResult>>(r.oResult.ToStringEx(false));
                    if (temp?.Count > 0)
                    {
                        var icount = 1;
                        foreach (pi_detailResult item in temp)
                        {


                            // Defaults to the full received quantities; they are reduced only when
                            // earlier returns exist for this line.
                            decimal? _qty = item.in_qty;
                            decimal? _gqty = item.give_qty;
                            //预估退货数量和已退的数量计算出可以退货的数量
                            if (rodetails?.Count > 0)
                            {
                                // Earlier returns are matched to a line by receipt number, item id
                                // and line sort together, so two lines of the same item stay
                                // separate. Example: received 10, two earlier returns of 3 and 2,
                                // leaves 5.
                                var _roret = rodetails.FindAll(p => p.voucher_no == item.sheet_no && p.item_id == item.item_id && p.voucher_sort == item.sheet_sort);
                                if (_roret?.Count > 0)
                                {
                                    _qty = item.in_qty - _roret.Sum(p => p.in_qty);
                                    _gqty = item.give_qty - _roret.Sum(p => p.give_qty);
                                    // Only the gift quantity is clamped at zero here.
                                    if (_gqty < 0)
                                        _gqty = 0;
                                }
                            }
                            int rIndex = this.DGV.Rows.Add();
                            //相应商品信息
                            /*
                             * 在采购入库的时候，第一次使用的是大单位 *
                             * 可是退货的时候 无论什么单位 10 条码都会显示成小单位
                             * EG: 1盒10条 先录入 1*10 ，只会显示 10条；同理，退货的时候(因为除了第一次先录入1*10 ，别的都是10*1 所以会按首次录入单位显示 所以出现退货单位显示错误问题)
                             */
                            var info = bizItemInfo.GetItemInfo(item.item_id.ToStringEx(false));
                            bool isbig = false;
                            if (info != null)
                            {
                                // The code and name come from the current item master, not from
                                // the receipt line, whenever the item is still found.
                                item.item_subno = info.item_subno;
                                item.item_name = info.item_name;
                                // && binds tighter than ||, so there are two separate tests. The
                                // row counts as big-unit if the stored input barcode equals the
                                // big barcode, or if the line unit equals the item's big unit.
                                if (item.input_bar.ToStringEx(true) != "" && item.input_bar == info?.big_barcode
                                    || item.unit_no.ToStringEx(true) != "" && item.unit_no == info?.maxunit_no)
                                {
                                    isbig = true;
                                }
                            }
                            this.DGV.Rows[rIndex].Cells[itemSubNo_ColName].Value = item.item_subno;//商品编码

                            if (isbig)
                            {
                                #region 大条码
                                this.DGV.Rows[rIndex].Cells[itemBarcode_ColName].Value = info?.big_barcode;//条码
                                #endregion
                            }
                            else
                            {
                                #region 小条码
                                this.DGV.Rows[rIndex].Cells[itemBarcode_ColName].Value = info?.item_barcode;//条码
                                #endregion
                            }
                            this.DGV.Rows[rIndex].Cells[itemName_ColName].Value = item.item_name;//商品名称

                            this.DGV.Rows[rIndex].Cells[itemSize_ColName].Value = info?.item_size;//规格


                            // The unit factor comes from the receipt line's max_pack, not from the
                            // item master.
                            this.DGV.Rows[rIndex].Cells[maxPack_ColName].Value = ConvertOther(item.max_pack);//最大单位的内转换数量
                            this.DGV.Rows[rIndex].Cells[inQty_ColName].Value = ConvertQty(_qty);//数量
                            this.DGV.Rows[rIndex].Cells[OrgInQty_ColName].Value = ConvertQty(_qty);//数量

                            this.DGV.Rows[rIndex].Cells[giveQty_ColName].Value = ConvertQty(_gqty);//赠散数
                            this.DGV.Rows[rIndex].Cells[unitNo_ColName].ReadOnly = false;
                            //是否有大小单位
                            if (!string.IsNullOrWhiteSpace(info?.maxunit_no))
                            {
                                //有大小单位才改成下拉列表
                                DataGridViewComboBoxCell cellDrop = new DataGridViewComboBoxCell();


                                // Blank units become a single space. The combo cell then always
                                // holds two entries: small unit at index 0 and big unit at index
                                // 1. SelectedIndexChanged and ChangeUnitIndex depend on that
                                // order.
                                string sUnit = " ";
                                string sUnit2 = string.IsNullOrEmpty(item.unit_no) ? " " : item.unit_no;
                                string sMaxunit = " ";
                                if (info != null)
                                {
                                    sUnit = string.IsNullOrEmpty(info.unit_no) ? " " : info.unit_no;
                                    sMaxunit = string.IsNullOrEmpty(info.maxunit_no) ? " " : info.maxunit_no;
                                }
                                cellDrop.Items.Add(sUnit);
                                cellDrop.Items.Add(sMaxunit);

                                // The column's default cell is replaced per row, so only items
                                // with two units get a drop-down.
                                this.DGV.Rows[rIndex].Cells[unitNo_ColName] = cellDrop;

                                this.DGV.Rows[rIndex].Cells[unitNo_ColName].Value = sUnit2;
                            }
                            else if (!string.IsNullOrWhiteSpace(info?.unit_no) && string.IsNullOrWhiteSpace(info?.maxunit_no))
                            {
                                string sUnit = " ";
                                string sUnit2 = string.IsNullOrEmpty(item.unit_no) ? " " : item.unit_no;
                                string sMaxunit = " ";
                                if (info != null)
                                {
                                    sUnit = string.IsNullOrEmpty(info.unit_no) ? " " : info.unit_no;
                                    sMaxunit = string.IsNullOrEmpty(info.maxunit_no) ? " " : info.maxunit_no;
                                }
                                // An item with only a small unit gets a read-only text cell
                                // showing the line's unit, so no unit switch is possible.
                                DataGridViewTextBoxCell cellDrop = new DataGridViewTextBoxCell();
                                this.DGV.Rows[rIndex].Cells[unitNo_ColName] = cellDrop;
                                this.DGV.Rows[rIndex].Cells[unitNo_ColName].Value = sUnit2;
                                this.DGV.Rows[rIndex].Cells[unitNo_ColName].ReadOnly = true;
                            }
                            else
                            {
                                // An item with no unit at all, or not found, gets an empty
                                // read-only cell.
                                DataGridViewTextBoxCell cellDrop = new DataGridViewTextBoxCell();
                                this.DGV.Rows[rIndex].Cells[unitNo_ColName] = cellDrop;
                                this.DGV.Rows[rIndex].Cells[unitNo_ColName].ReadOnly = true;
                            }

                            this.DGV.Rows[rIndex].Cells[orgPrc_ColName].Value = ConvertPrc(item.org_prc);//原价
                            this.DGV.Rows[rIndex].Cells[salePri_ColName].Value = ConvertPrc(item.sale_prc);//零售价
                            this.DGV.Rows[rIndex].Cells[realPrc_ColName].Value = ConvertPrc(item.real_prc);//实价
                            // Amounts use the remaining quantity, not the received one. Example: 5
                            // left at a real price of 2.00 gives a sub amount of 10.00.
                            this.DGV.Rows[rIndex].Cells[saleAmt_ColName].Value = ConvertAmt(_qty * item.sale_prc);
                            this.DGV.Rows[rIndex].Cells[orgAmt_ColName].Value = ConvertAmt(_qty * item.org_prc);
                            // The discount rate is real price over original price; a zero original
                            // price leaves it at 1. Example: real 8, original 10 gives 0.8.
                            decimal? _zkRate = 1;
                            if (item.org_prc != 0)
                            {
                                _zkRate = item.real_prc / item.org_prc;
                            }
                            this.DGV.Rows[rIndex].Cells[zkRate_ColName].Value = ConvertOther(_zkRate);
                            this.DGV.Rows[rIndex].Cells[subAmt_ColName].Value = ConvertAmt(_qty * item.real_prc); //金额
                            this.DGV.Rows[rIndex].Cells[validDays_ColName].Value = info?.valid_days;//保质期
                            this.DGV.Rows[rIndex].Cells[birthDate_ColName].Value = item.birth_date;//生产日期
                            this.DGV.Rows[rIndex].Cells[validDate_ColName].Value = item.valid_date;//有效日期

                            this.DGV.Rows[rIndex].Cells[memo_ColName].Value = item.m_memo;
                            // Every loaded row takes the receipt number from the text box, which
                            // btnValidDate_Click later uses to recognise receipt lines.
                            this.DGV.Rows[rIndex].Cells[voucherNo_ColName].Value = this.txtOrderNo.Text;
                            // Voucher sort is the receipt line's own sheet sort, the same value
                            // earlier returns are matched on. GetDetail sends it as voucher_sort.
                            this.DGV.Rows[rIndex].Cells[voucherNoSort_ColName].Value = item.sheet_sort;

                            this.DGV.Rows[rIndex].Cells[itemArea_ColName].Value = info?.item_area;
                            this.DGV.Rows[rIndex].Cells[validDays_ColName].Value = info?.valid_days;
                            this.DGV.Rows[rIndex].Cells[itemId_ColName].Value = item.item_id;
                            // The bi_item object is stored so that unit changes, dates and
                            // GetDetail can use it without another lookup; a null info here makes
                            // GetDetail skip the row.
                            this.DGV.Rows[rIndex].Cells[iteminfo_ColName].Value = info;
                            this.DGV.Rows[rIndex].Cells[inputBar_ColName].Value = item.input_bar;


                            icount++;
                        }//END FOREACH
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Double-clicking the receipt box resets the whole screen, exactly as the New button does.
        /// </summary>
        private void txtOrderNo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.btnNew_Click(null, null);
        }
        /// <summary>
        /// 新建操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Reloads the branch-filtered supplier list, replacing the unfiltered one that
            // LoadMaster put in place. The steps below undo every lock set after a receipt load.
            // With row adding back on, the placeholder row exists, so the first item-code cell can
            // take focus.
            LoadSup();
            this.txtSaleMan.Text = "";
            this.txtSaleMan.Tag = null;
            this.txtOrderNo.Text = "";
            this.txtRemark.Text = "";

            this.txtOrderNo.Enabled = true;
            this.cboSup.Enabled = true;
            this.cboBranchNo.Enabled = true;

            this.btnNewRow.Visible = true;
            this.DGV.Columns[itemSubNo_ColName].ReadOnly = false;
            this.DGV.AllowUserToAddRows = true;
            this.DGV.Rows.Clear();
            this.ActiveControl = DGV;
            if (DGV.Rows?.Count > 0)
                this.DGV.CurrentCell = this.DGV.Rows[0].Cells[itemSubNo_ColName];
            this.DGV.BeginEdit(true);
        }

        private void DGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 2 || e.ColumnIndex == 5)
            {
                this.DGV.Columns[e.ColumnIndex].ReadOnly = false;
            }

        }
        //判断是否列表中是否已存在,并且只有不能相同时返回True
        private bool isExisit(DataGridView dataGrid, int itemId)
        {
            // Looks for the item id in any row other than the current one, then applies
            // SheetItemCanRepeat: "1" allows the duplicate, and "2" asks the user. The result is
            // true only when a duplicate was found and was not allowed. A row with an empty id
            // cell reads as -1, which never matches. Any exception is logged, and the value
            // reached so far is returned.
            bool isExisit = false;
            try
            {
                if (dataGrid?.Rows?.Count > 0)
                {
                    foreach (DataGridViewRow row in dataGrid.Rows)
                    {
                        int ItemId = -1;
                        if (row.Cells[itemId_ColName].Value != null)
                        {
                            ItemId = MILELOR.Utility.Utils.ToIntEx(row.Cells[itemId_ColName].Value);
                        }
                        // The current row is excluded, so typing the same code again on the row
                        // being edited is not a duplicate.
                        if (itemId == ItemId && dataGrid.CurrentCell?.RowIndex != row.Cells[itemId_ColName].RowIndex)
                        {
                            isExisit = true;
                            break;
                        }
                    }
                    // 商品重复 1允许 2提示
                    if (isExisit)
                    {
                        if (this.SheetItemCanRepeat == "1")
                            isExisit = false;
                        else if (this.SheetItemCanRepeat == "2")
                        {
                            if (MessageBoxEx.ShowQuestion(this, "商品重复，是否继续添加？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                isExisit = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return isExisit;
        }
        /// <summary>
        /// 跨线程删除行
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="rowIndex"></param>
        private void DGVRemoveRow(DataGridView dataGrid, int rowIndex)
        {
            // Marshals to the UI thread through the form's Invoke when needed, then removes the
            // row on that thread.
            if (dataGrid == null)
                return;
            if (dataGrid.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    this.DGVRemoveRow(dataGrid, rowIndex);
                }));
            }
            else
            {
                if (dataGrid?.Rows?.Count > 0)
                    dataGrid.Rows.Remove(this.DGV.Rows[rowIndex]);
            }
        }

        /// <summary>
        /// Used for row 0 instead of removing it. Every cell, hidden columns included, is set to
        /// null, so the row looks empty and GetDetail skips it.
        /// </summary>
        private void DGVDataRowClear(DataGridView dataGrid, int rowIndex)
        {
            if (dataGrid == null)
                return;
            if (dataGrid.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    this.DGVDataRowClear(dataGrid, rowIndex);
                }));
            }
            else
            {
                if (dataGrid?.Rows?.Count > 0 && dataGrid?.Columns?.Count > 0)
                {
                    foreach (DataGridViewColumn item in dataGrid.Columns)
                    {
                        dataGrid.Rows[rowIndex].Cells[item.Name].Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after each cell edit, in two parts. The first part applies only while no receipt is
        /// loaded and the item-code column was edited: it looks up the item, validates it, and
        /// fills the row. The second part runs for any row with a code: it reformats the edited
        /// number and recomputes every amount. The finally block then moves the cursor through
        /// code, quantity, gift quantity and real price.
        /// </summary>
        private void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var iRow = e.RowIndex;
            var iCol = e.ColumnIndex;
            bool changeQty = false;
            bool isInput = false;//是否录入
            DataGridView dataGridView = sender as DataGridView;
            if (iRow < 0)
                return;

            try
            {
                #region 条码事件
                if (txtOrderNo.Enabled)
                {
                    if (iCol == dataGridView.Rows[iRow].Cells[itemSubNo_ColName].ColumnIndex)
                    {
                        // With IsByInSheetRet at "1", manual entry is refused, and the typed row
                        // is removed at once.
                        if (this.IsByInSheetRet == "1")
                        {
                            MessageBoxEx.Show(this, "退货时必须单退货", "", false);
                            dataGridView.AllowUserToAddRows = false;
                            DGVRemoveRow(dataGridView, iRow);
                            return;
                        }
                        string barcode = dataGridView.Rows[iRow].Cells[e.ColumnIndex].Value.ToStringEx(false);
                        if (barcode.ToStringEx(true) == "")
                        {
                            return;
                        }

                        MILELOR.Cloud.POS.Model.bi_item info = bizItemInfo.QueryItemInfoNew(barcode);
                        if (info != null)
                        {
                            //库存管理
                            if (info.stock_flag != "1")
                            {
                                // Items whose stock flag is not "1" are refused. Every refusal
                                // below handles the row the same way. Row 0 is cleared rather than
                                // removed, and isInput is set so the finally block puts the cursor
                                // back on that code cell. Any later row is removed.
                                MessageBoxEx.Show(this, "不管库存的商品,无法退货", "", false);
                                dataGridView.AllowUserToAddRows = false;
                                this.ActiveControl = dataGridView;
                                if (iRow > 0)
                                {
                                    DGVRemoveRow(dataGridView, iRow);
                                }
                                else
                                {
                                    DGVDataRowClear(dataGridView, iRow);
                                    isInput = true;
                                }
                                return;
                            }
                            //是否停售
                            if (info.item_status == "00")
                            {
                                // Status "00" is refused with the stopped-item message; the row is
                                // cleared or removed as above.
                                dataGridView.Rows[iRow].Cells[itemSubNo_ColName].Value = "";
                                MessageBoxEx.Show(this, "商品[" + info.item_name + "]已停用，无法做单", "", false);
                                dataGridView.AllowUserToAddRows = false;
                                this.ActiveControl = dataGridView;
                                if (iRow > 0)
                                {
                                    DGVRemoveRow(dataGridView, iRow);
                                }
                                else
                                {
                                    DGVDataRowClear(dataGridView, iRow);
                                    isInput = true;
                                }
                                return;
                            }
                            //是否只销
                            if (info.item_status == "02")
                            {
                                // Status "02" is refused with the sale-only message, handled the
                                // same way.
                                dataGridView.Rows[iRow].Cells[itemSubNo_ColName].Value = "";
                                MessageBoxEx.Show(this, "只销商品[" + info.item_name + "]，无法做单", "", false);
                                dataGridView.AllowUserToAddRows = false;
                                this.ActiveControl = dataGridView;
                                if (iRow > 0)
                                {
                                    DGVRemoveRow(dataGridView, iRow);
                                }
                                else
                                {
                                    DGVDataRowClear(dataGridView, iRow);
                                    isInput = true;
                                }
                                return;
                            }
                            // A duplicate the settings do not allow is refused the same way.
                            if (isExisit(dataGridView, info.item_id))
                            {
                                dataGridView.Rows[e.RowIndex].Cells[itemSubNo_ColName].Value = "";
                                MessageBoxEx.Show(this, "列表中已有该商品，无法再添加", "", false);
                                dataGridView.AllowUserToAddRows = false;
                                this.ActiveControl = dataGridView;
                                if (iRow > 0)
                                {
                                    DGVRemoveRow(dataGridView, iRow);
                                }
                                else
                                {
                                    DGVDataRowClear(dataGridView, iRow);
                                    isInput = true;
                                }
                                return;
                            }
                            //主供应商
                            dataGridView.Rows[iRow].Cells[itemSubNo_ColName].Value = info.item_subno;//商品编码
                            // The item's main supplier is compared with the code in the supplier
                            // combo. NotItemSupOutStock "0" refuses a mismatch, "2" asks the user,
                            // and any other value accepts it. A refused row keeps its cell but
                            // loses its code, and the return skips the recomputation below.
                            var sup = cboSup.Text.ToStringEx(true);
                            if (sup != "")
                            {
                                var _sup = sup.Substring(1, sup.IndexOf(']') - 1);
                                if (info.sup_no != _sup)
                                {
                                    if (this.NotItemSupOutStock == "0")
                                    {
                                        dataGridView.Rows[iRow].Cells[itemSubNo_ColName].Value = "";
                                        MessageBoxEx.Show(this, "该商品主供应商不是[" + _sup + "]", "", false);
                                        dataGridView.AllowUserToAddRows = false;
                                        return;
                                    }
                                    else if (this.NotItemSupOutStock == "2")
                                    {
                                        if (MessageBoxEx.ShowQuestion(this, "该商品主供应商不是[" + _sup + "],是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            dataGridView.Rows[iRow].Cells[itemSubNo_ColName].Value = "";
                                            dataGridView.AllowUserToAddRows = false;
                                            return;
                                        }
                                    }
                                }
                            }

                            //更新列表
                            dataGridView.AllowUserToAddRows = false;
                            // cg_unit "A" or blank lets the scanned barcode decide the unit; any
                            // other cg_unit always uses the big unit. Example: scanning the small
                            // barcode of an item with cg_unit "B" still fills the row in the big
                            // unit.
                            bool isbig = barcode == info.big_barcode;

                            if (info.cg_unit == "A" || info.cg_unit.ToStringEx(true) == "")
                            {
                                if (barcode == info.big_barcode)
                                {
                                    isbig = true;
                                }
                                else
                                {
                                    isbig = false;
                                }
                            }
                            else
                            {
                                isbig = true;
                            }


                            if (isbig)
                            {
                                #region 条码大单位
                                dataGridView.Rows[iRow].Cells[itemBarcode_ColName].Value = info.big_barcode;//条码
                                #endregion
                            }
                            else
                            {
                                #region 条码小单位
                                dataGridView.Rows[iRow].Cells[itemBarcode_ColName].Value = info.item_barcode;//条码
                                #endregion
                            }
                            dataGridView.Rows[iRow].Cells[itemName_ColName].Value = info.item_name;//商品名称

                            dataGridView.Rows[iRow].Cells[itemSize_ColName].Value = info.item_size;//规格

                            #region 数量
                            // A new manual row starts at quantity 1 and gift 0. Its bound is
                            // 999999, so only the validators' other rules limit it.
                            string unitf = isbig ? ConvertOther(info.unit_factor) : ConvertOther(1);
                            dataGridView.Rows[iRow].Cells[maxPack_ColName].Value = unitf;//最大单位的内转换数量
                            dataGridView.Rows[iRow].Cells[inQty_ColName].Value = ConvertQty(1);//数量
                            dataGridView.Rows[iRow].Cells[OrgInQty_ColName].Value = ConvertQty(999999);//数量
                            dataGridView.Rows[iRow].Cells[giveQty_ColName].Value = ConvertQty(0);//赠散数
                            #endregion
                            dataGridView.Rows[iRow].Cells[unitNo_ColName].ReadOnly = false;
                            //是否有大小单位
                            if (!string.IsNullOrWhiteSpace(info.maxunit_no))
                            {
                                //有大小单位才改成下拉列表
                                DataGridViewComboBoxCell cellDrop = new DataGridViewComboBoxCell();
                                // Items are added small unit first, then big unit, which matches
                                // the index order ChangeUnitIndex expects.
                                cellDrop.Items.Add(info.unit_no);
                                cellDrop.Items.Add(info.maxunit_no);
                                dataGridView.Rows[iRow].Cells[unitNo_ColName] = cellDrop;
                                var _unit = isbig ? info.maxunit_no : info.unit_no;
                                dataGridView.Rows[iRow].Cells[unitNo_ColName].Value = _unit;
                            }
                            else if (!string.IsNullOrWhiteSpace(info.unit_no) && string.IsNullOrWhiteSpace(info.maxunit_no))
                            {
                                DataGridViewTextBoxCell cellDrop = new DataGridViewTextBoxCell();
                                dataGridView.Rows[iRow].Cells[unitNo_ColName] = cellDrop;
                                dataGridView.Rows[iRow].Cells[unitNo_ColName].Value = info.unit_no;
                                dataGridView.Rows[iRow].Cells[unitNo_ColName].ReadOnly = true;
                            }
                            else
                            {
                                DataGridViewTextBoxCell cellDrop = new DataGridViewTextBoxCell();
                                dataGridView.Rows[iRow].Cells[unitNo_ColName] = cellDrop;
                                dataGridView.Rows[iRow].Cells[unitNo_ColName].ReadOnly = true;
                            }

                            #region 原价
                            // Branch and supplier codes feed the price query. "0000" is the branch
                            // code used when the branch combo is empty.
                            string bNo = "0000";
                            string sNo = "0000";
                            var b = cboBranchNo.Text.ToStringEx(true);
                            if (b != "")
                            {
                                bNo = b.Substring(1, b.IndexOf(']') - 1);
                            }
                            sNo = cboSup.Text.ToStringEx(true);
                            if (sup != "")
                            {
                                sNo = sup.Substring(1, sup.IndexOf(']') - 1);
                            }
                            string unitNo = isbig ? info.maxunit_no : info.unit_no;
                            // Asks for the price previously recorded for this branch, item,
                            // supplier and unit. A positive result sets the original price, real
                            // price, original amount and sub amount. Otherwise the item master's
                            // in price for the chosen unit is used.
                            var orgPrc = bizCaiGou.GetPIRealPrc(SysPara.softid, bNo, info.item_id, sNo, unitNo, PriEnum.第一次录入价);
                            //数据库中的值
                            var iorgPrc = isbig ? info.big_inprc : info.in_prc;
                            if (orgPrc != null && orgPrc > 0)
                            {
                                dataGridView.Rows[iRow].Cells[orgPrc_ColName].Value = ConvertPrc(orgPrc);
                            }
                            else
                            {
                                dataGridView.Rows[iRow].Cells[orgPrc_ColName].Value = ConvertPrc(iorgPrc);//原价
                            }
                            #endregion
                            #region 实价
                            // The big-unit retail price is big_saleprc. When that is 0, it is
                            // sale_prc times the unit factor, with a factor of 0 read as 1.
                            // Example: sale_prc 2.50 and factor 10 give 25.00.
                            var isaleprc = info.big_saleprc == 0 ? info.sale_prc * (info.unit_factor == 0 ? 1 : info.unit_factor) : info.big_saleprc;
                            var salePri = isbig ? isaleprc : info.sale_prc;//零售价
                            dataGridView.Rows[iRow].Cells[salePri_ColName].Value = ConvertPrc(salePri);//零售价
                            var realPrc = isbig ? info.big_inprc : info.in_prc;
                            if (orgPrc != null && orgPrc > 0)
                            {
                                dataGridView.Rows[iRow].Cells[realPrc_ColName].Value = ConvertPrc(orgPrc);//实价
                            }
                            else
                            {
                                dataGridView.Rows[iRow].Cells[realPrc_ColName].Value = ConvertPrc(realPrc);//实价
                            }
                            #endregion
                            #region 金额
                            // With the starting quantity of 1, each amount simply equals its
                            // price.
                            dataGridView.Rows[iRow].Cells[saleAmt_ColName].Value = ConvertAmt(salePri);
                            if (orgPrc != null && orgPrc > 0)
                            {
                                dataGridView.Rows[iRow].Cells[orgAmt_ColName].Value = ConvertAmt(orgPrc);//原价金额
                            }
                            else
                            {
                                dataGridView.Rows[iRow].Cells[orgAmt_ColName].Value = ConvertAmt(iorgPrc);//原价金额
                            }
                            // A new row starts with a discount rate of 1.
                            decimal zkRate = 1;
                            dataGridView.Rows[iRow].Cells[zkRate_ColName].Value = ConvertOther(zkRate);//折扣
                            if (orgPrc != null && orgPrc > 0)
                            {
                                dataGridView.Rows[iRow].Cells[subAmt_ColName].Value = ConvertAmt(orgPrc); //金额
                            }
                            else
                            {
                                dataGridView.Rows[iRow].Cells[subAmt_ColName].Value = ConvertAmt(realPrc); //金额
                            }
                            #endregion
                            dataGridView.Rows[iRow].Cells[itemArea_ColName].Value = info.item_area;
                            dataGridView.Rows[iRow].Cells[validDays_ColName].Value = info.valid_days;
                            dataGridView.Rows[iRow].Cells[itemId_ColName].Value = info.item_id;
                            dataGridView.Rows[iRow].Cells[iteminfo_ColName].Value = info;
                            // The typed barcode is kept separately; GetDetail sends it as
                            // input_bar, next to the barcode shown.
                            dataGridView.Rows[iRow].Cells[inputBar_ColName].Value = barcode;

                            // The birth-date cell is editable only for items with valid_flag "1".
                            if (info.valid_flag == "1")
                            {
                                dataGridView.Rows[iRow].Cells[birthDate_ColName].ReadOnly = false;
                                dataGridView.Rows[iRow].Cells[validDate_ColName].ReadOnly = false;
                            }
                            else
                            {
                                dataGridView.Rows[iRow].Cells[birthDate_ColName].ReadOnly = true;
                                dataGridView.Rows[iRow].Cells[validDate_ColName].ReadOnly = false;
                            }
                            // Setting changeQty makes the finally block move the cursor to the
                            // quantity cell.
                            changeQty = true;
                        }
                        else
                        {
                            // An unknown code is handled like a refusal: row 0 is cleared, and any
                            // other row is removed.
                            dataGridView.AllowUserToAddRows = false;
                            if (iRow > 0)
                            {
                                DGVRemoveRow(dataGridView, iRow);
                            }
                            else
                            {
                                DGVDataRowClear(dataGridView, iRow);
                                isInput = true;
                            }
                        }
                    }
                }
                #endregion
                #region 按键移动

                // From here on, the code applies to every edited column. Rows with a blank item
                // code stop here, so the placeholder row is never recalculated.
                var barCode = MILELOR.Utility.Utils.ToStringEx(dataGridView.Rows[iRow].Cells[itemSubNo_ColName].Value, false);

                if (MILELOR.Utility.Utils.ToStringEx(barCode, true) == "")
                    return;
                // The row's amounts are rebuilt from the current cells: sub = qty × real, original
                // = qty × original price, retail = qty × retail price. The rate is real price over
                // original price, or 1 when the original price is 0. Example: qty 3, original 10,
                // real 8, retail 12 give 24, 30, 36 and 0.8. The edited numeric cell is
                // reformatted first.
                decimal invalue = MILELOR.Utility.Utils.ToDecimal(dataGridView.Rows[iRow].Cells[inQty_ColName].Value);
                if (iCol == dataGridView.Rows[iRow].Cells[inQty_ColName].ColumnIndex)
                {
                    dataGridView.Rows[iRow].Cells[inQty_ColName].Value = ConvertQty(invalue);
                    changeQty = true;
                }
                decimal inGivenvalue = MILELOR.Utility.Utils.ToDecimal(dataGridView.Rows[iRow].Cells[giveQty_ColName].Value);
                if (iCol == dataGridView.Rows[iRow].Cells[giveQty_ColName].ColumnIndex)
                {
                    dataGridView.Rows[iRow].Cells[giveQty_ColName].Value = ConvertQty(inGivenvalue);
                    changeQty = true;
                }
                decimal realvalue = MILELOR.Utility.Utils.ToDecimal(dataGridView.Rows[iRow].Cells[realPrc_ColName].Value);
                if (iCol == dataGridView.Rows[iRow].Cells[realPrc_ColName].ColumnIndex)
                {
                    dataGridView.Rows[iRow].Cells[realPrc_ColName].Value = ConvertPrc(realvalue);
                    changeQty = true;
                }
                var subamt = invalue * realvalue;
                dataGridView.Rows[iRow].Cells[subAmt_ColName].Value = ConvertAmt(subamt);//总金额 11
                decimal inprice = MILELOR.Utility.Utils.ToDecimal(dataGridView.Rows[iRow].Cells[orgPrc_ColName].Value);//原价 价格
                if (e.ColumnIndex == dataGridView.Rows[iRow].Cells[orgPrc_ColName].ColumnIndex)
                {
                    dataGridView.Rows[iRow].Cells[orgPrc_ColName].Value = ConvertPrc(inprice);
                    changeQty = true;
                }
                var amt = invalue * inprice;
                dataGridView.Rows[iRow].Cells[orgAmt_ColName].Value = ConvertAmt(amt);//原价金额


                decimal saleprice = MILELOR.Utility.Utils.ToDecimal(dataGridView.Rows[iRow].Cells[salePri_ColName].Value);
                if (iCol == dataGridView.Rows[iRow].Cells[salePri_ColName].ColumnIndex)
                {
                    dataGridView.Rows[iRow].Cells[salePri_ColName].Value = ConvertPrc(saleprice);
                    changeQty = true;
                }
                var saleamt = invalue * saleprice;
                dataGridView.Rows[iRow].Cells[saleAmt_ColName].Value = ConvertAmt(saleamt);//零售金额
                decimal? prc_Rate = 1.00M;
                if (inprice != 0)
                {
                    prc_Rate = realvalue / inprice;
                }
                dataGridView.Rows[iRow].Cells[zkRate_ColName].Value = ConvertOther(prc_Rate);//折扣



                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                System.Threading.Thread.Sleep(10);
                try
                {
                    // isInput sends the cursor back to the same code cell. Otherwise, after a code
                    // entry the cursor moves to quantity, then to gift quantity, then to real
                    // price. Any error while moving focus is ignored.
                    if (isInput)
                    {
                        if (iCol == dataGridView.Rows[iRow].Cells[itemSubNo_ColName].ColumnIndex)
                        {
                            dataGridView.CurrentCell = dataGridView.Rows[iRow].Cells[itemSubNo_ColName];
                            dataGridView.BeginEdit(true);
                        }
                    }
                    else if (changeQty)
                    {
                        if (iCol == dataGridView.Rows[iRow].Cells[itemSubNo_ColName].ColumnIndex)
                        {
                            dataGridView.CurrentCell = dataGridView.Rows[iRow].Cells[inQty_ColName];
                            dataGridView.BeginEdit(true);
                        }
                        else if (iCol == dataGridView.Rows[iRow].Cells[inQty_ColName].ColumnIndex)
                        {
                            dataGridView.CurrentCell = dataGridView.Rows[iRow].Cells[giveQty_ColName];
                            dataGridView.BeginEdit(true);
                        }
                        else if (iCol == dataGridView.Rows[iRow].Cells[giveQty_ColName].ColumnIndex)
                        {
                            dataGridView.CurrentCell = dataGridView.Rows[iRow].Cells[realPrc_ColName];
                            dataGridView.BeginEdit(true);
                        }
                    }
                }
                catch
                {

                }
                isInput = false;
                changeQty = false;
            }
        }

        /// <summary>
        /// Removes only the first selected row; with nothing selected, nothing happens.
        /// </summary>
        private void btnDelRow_Click(object sender, EventArgs e)
        {
            if (this.DGV.SelectedRows?.Count > 0)
            {
                this.DGV.Rows.Remove(this.DGV.SelectedRows[0]);
            }

        }

        /// <summary>
        /// Refused when IsByInSheetRet is "1". When the last row's code is still blank, a
        /// placeholder is already waiting, so no new row is offered. Otherwise row adding is turned
        /// on, and the last row is selected and opened for code entry.
        /// </summary>
        private void btnNewRow_Click(object sender, EventArgs e)
        {
            if (this.IsByInSheetRet == "1")
            {
                MessageBoxEx.Show(this, "退货时必须单退货", "", false);
                return;
            }

            if (this.DGV.Rows?.Count > 0)
            {
                if (MILELOR.Utility.Utils.ToStringEx(this.DGV.Rows[this.DGV.Rows.Count - 1].Cells[itemSubNo_ColName].Value, true) == "")
                    return;
            }
            this.DGV.AllowUserToAddRows = true;
            if (DGV.Rows?.Count > 0)
            {
                foreach (DataGridViewRow dr in DGV.Rows)
                {
                    // Only the last row is selected and edited, and all the others are deselected,
                    // so the delete buttons act on the new row alone.
                    if (dr.Index == this.DGV.Rows.Count - 1)
                    {
                        this.ActiveControl = DGV;
                        dr.Selected = true;
                        this.DGV.CurrentCell = dr.Cells[itemSubNo_ColName];
                        this.DGV.BeginEdit(true);
                    }
                    else
                    {
                        dr.Selected = false;
                    }
                }
            }

        }
        /// <summary>
        /// 查询明细
        /// </summary>
        /// <returns></returns>
        private List<ro_detailResult> GetDetail()
        {
            // EndEdit commits any cell still being typed, so the values read below are the ones on
            // screen.
            this.DGV.EndEdit();
            List<ro_detailResult> lst = new List<ro_detailResult>();
            if (this.DGV.Rows?.Count > 0)
            {
                var _r = 1;
                foreach (DataGridViewRow row in this.DGV.Rows)
                {
                    if (row.Cells[itemSubNo_ColName].Value == null)
                    {
                        //如果最后一行为空时，忽略该行
                    }
                    else
                    {
                        //货号
                        string item_subno = MILELOR.Utility.Utils.ToStringEx(row.Cells[itemSubNo_ColName].Value, true);
                        //小条码
                        string barCode = MILELOR.Utility.Utils.ToStringEx(row.Cells[itemBarcode_ColName].Value, true);
                        //商品名称
                        string item_name = MILELOR.Utility.Utils.ToStringEx(row.Cells[itemName_ColName].Value, true);
                        // 规格
                        string item_size = MILELOR.Utility.Utils.ToStringEx(row.Cells[itemSize_ColName].Value, true);
                        //最大单位内转换数量
                        decimal? unit_factor = row.Cells[maxPack_ColName].Value == null ? 1M : MILELOR.Utility.Utils.ToDecimal(row.Cells[maxPack_ColName].Value);
                        //数量
                        decimal? qty = MILELOR.Utility.Utils.ToDecimal(row.Cells[inQty_ColName].Value);
                        //赠散数量
                        decimal? give_qty = MILELOR.Utility.Utils.ToDecimal(row.Cells[giveQty_ColName].Value);
                        //单位
                        string unit = MILELOR.Utility.Utils.ToStringEx(row.Cells[unitNo_ColName].Value, true);
                        //原价
                        decimal? prc = MILELOR.Utility.Utils.ToDecimal(row.Cells[orgPrc_ColName].Value);
                        //零售价
                        decimal? sale_prc = MILELOR.Utility.Utils.ToDecimal(row.Cells[salePri_ColName].Value);
                        //实价
                        decimal? real_prc = MILELOR.Utility.Utils.ToDecimal(row.Cells[realPrc_ColName].Value);// 实价
                        //零售金额
                        decimal? sale_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells[saleAmt_ColName].Value);// 零售金额
                        //原价金额
                        decimal? orgAmt = MILELOR.Utility.Utils.ToDecimal(row.Cells[orgAmt_ColName].Value);
                        //折扣
                        decimal? zk_rate = MILELOR.Utility.Utils.ToDecimal(row.Cells[zkRate_ColName].Value);
                        //金额
                        decimal? sub_amt = MILELOR.Utility.Utils.ToDecimal(row.Cells[subAmt_ColName].Value); //金额
                        //生产日期
                        string birth_date = MILELOR.Utility.Utils.ToStringEx(row.Cells[birthDate_ColName].Value, true);
                        //有效日期
                        string valid_date = MILELOR.Utility.Utils.ToStringEx(row.Cells[validDate_ColName].Value, true);
                        //备注
                        string memo = MILELOR.Utility.Utils.ToStringEx(row.Cells[memo_ColName].Value, true);

                        //原入库单号
                        string voucher_no = MILELOR.Utility.Utils.ToStringEx(row.Cells[voucherNo_ColName].Value, true);
                        //单序号
                        int voucher_sort = MILELOR.Utility.Utils.ToIntEx(row.Cells[voucherNoSort_ColName].Value);
                        //商品产地
                        string item_area = MILELOR.Utility.Utils.ToStringEx(row.Cells[itemArea_ColName].Value, true);
                        //保质期     
                        string valid_days = MILELOR.Utility.Utils.ToStringEx(row.Cells[validDays_ColName].Value, true);
                        //录入的条码
                        string inputbar = MILELOR.Utility.Utils.ToStringEx(row.Cells[inputBar_ColName].Value, false);


                        // Rows whose lookup never stored an id are dropped; so are rows missing
                        // the stored bi_item.
                        int item_id = row.Cells[itemId_ColName].Value == null ? 0 : MILELOR.Utility.Utils.ToIntEx(row.Cells[itemId_ColName].Value);
                        if (item_id == 0)//没找到商品
                        {
                            continue;
                        }
                        MILELOR.Cloud.POS.Model.bi_item info = row.Cells[iteminfo_ColName].Value == null ? null : row.Cells[iteminfo_ColName].Value as MILELOR.Cloud.POS.Model.bi_item;
                        if (info == null)
                        {
                            continue;
                        }


                        // Returns are counted in small units. When the row shows the big barcode,
                        // the quantity is multiplied by the unit factor. Example: 2 cases with a
                        // factor of 12 give ret_qty 24, while in_qty stays 2.
                        decimal? ret_qty = qty;
                        if (barCode == info.big_barcode)
                        {
                            ret_qty = qty * unit_factor;
                        }
                        try
                        {
                            sale_amt = qty * real_prc;
                        }
                        catch
                        {

                        }

                        // A date that cannot be parsed is left null instead of failing the whole
                        // submission.
                        DateTime? birthDate = null;
                        if (MILELOR.Utility.Utils.ToStringEx(birth_date, true) != "")
                        {
                            try
                            {
                                birthDate = MILELOR.Utility.Utils.ToDateTimeEx(birth_date);
                            }
                            catch
                            {

                            }
                        }
                        DateTime? validdate = null;
                        if (MILELOR.Utility.Utils.ToStringEx(valid_date, true) != "")
                        {
                            try
                            {
                                validdate = MILELOR.Utility.Utils.ToDateTimeEx(valid_date);
                            }
                            catch
                            {

                            }
                        }


                        // sheet_sort numbers only the kept rows, starting at 1. Manual rows have
                        // no voucher sort, which reads as 0, so they fall back to their
                        // sheet_sort. Receipt rows keep the receipt's line sort.
                        lst.Add(new ro_detailResult
                        {
                            softid = SysPara.softid,
                            sheet_sort = _r,
                            item_id = item_id,
                            item_subno = item_subno,
                            item_name = item_name,
                            input_bar = inputbar,
                            item_barcode = barCode,
                            voucher_no = voucher_no,
                            in_qty = qty,
                            ret_qty = ret_qty,
                            sub_qty = ret_qty,
                            org_prc = prc,
                            real_prc = real_prc,
                            sale_prc = sale_prc,
                            sub_amt = sub_amt,
                            unit_no = unit,
                            sale_amt = sale_amt,
                            voucher_sort = voucher_sort == 0 ? _r : voucher_sort,
                            birth_date = birthDate,
                            valid_date = validdate,
                            item_size = item_size,
                            give_qty = give_qty,
                            org_amt = orgAmt,
                            max_pack = unit_factor,
                            zk_rate = zk_rate,
                            m_memo = memo //备注
                        });
                        _r++;
                    }
                }
            }
            return lst;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {

                // With IsByInSheetRet at "1", this screen refuses submission until a receipt is
                // loaded.
                if (this.IsByInSheetRet == "1" && this.txtOrderNo.Enabled)
                {
                    MessageBoxEx.Show(this, "退货时必须单退货", "", false);
                    return;
                }


                // An empty list means no row passed GetDetail's checks, and the user is told that
                // no return items were found.
                var detail = GetDetail();
                if (detail?.Count > 0)
                {

                    MILELOR.Cloud.POS.Model.roInfo info = new roInfo();
                    info.softid = SysPara.softid;
                    info.branch_jg = SysPara.BranchNo;
                    info.Trade = (int)SysPara.Trade;
                    info.Master = new ro_masterResult();
                    info.Master.softid = SysPara.softid;
                    // txtSaleMan.Tag holds "id_name"; only the id before the first '_' is sent.
                    // "0" is sent when no handler was chosen.
                    string manNo = "0";
                    if (txtSaleMan.Tag != null)
                    {
                        var _tag = txtSaleMan.Tag.ToStringEx(false);
                        if (_tag.ToStringEx(true) != "")
                        {
                            manNo = _tag.Split('_')[0];
                        }
                    }
                    info.Master.deal_man = manNo;//经手人
                    info.Master.oper_id = SysPara.operId;
                    info.Master.voucher_no = this.txtOrderNo.Text;
                    // The sheet total is the sum of the rows' sub amounts.
                    info.Master.sheet_amt = detail.Sum(p => p.sub_amt);
                    info.Master.oper_date = this.dptOperDate.Value;

                    info.Master.pay_date = this.dateTimePicker1.Value;
                    // The remark is always sent with a "[PC]" prefix.
                    info.Master.m_memo = "[PC]" + this.txtRemark.Text;
                    var sup = cboSup.Text.ToStringEx(true);
                    if (sup != "")
                    {
                        var _sup = sup.Substring(1, sup.IndexOf(']') - 1);
                        // The name is everything after the first ']'. Example: "[S01]Fresh" gives
                        // code "S01" and name "Fresh".
                        var supname = sup.Substring(sup.IndexOf(']') + 1);
                        info.Master.sup_name = supname;
                        info.Master.sup_no = _sup;
                    }
                    var b = cboBranchNo.Text.ToStringEx(true);
                    if (b != "")
                    {
                        var _b = b.Substring(1, b.IndexOf(']') - 1);
                        var _bname = b.Substring(b.IndexOf(']') + 1);
                        info.Master.branch_no = _b;
                        info.Master.branch_name = _bname;

                    }

                    info.Details = detail;
                    // The sheet is submitted with the logged-in branch as branch_jg. Success tells
                    // the user to approve it in the back office and resets the screen; failure
                    // shows the service's errMsg.
                    MILELOR.Cloud.POS.Model.Result r = bizCaiGou.AddRO(info);
                    if (r.bResult)
                    {
                        MessageBoxEx.Show(this, "退货成功,请在后台审核", "", false);
                        btnNew_Click(sender, e);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, r.errMsg, "", false);
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "没有找到退货的商品", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, ex.Message, "", false);
            }
        }

        /// <summary>
        /// Maps F2 to F10 and Esc onto the buttons. The handlers are called with null sender and
        /// arguments, so none of them may read those parameters.
        /// </summary>
        private void FrmBuyOutbound_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    this.btnNew_Click(null, null);
                    break;
                case Keys.F3:
                    this.btnNewRow_Click(null, null);
                    break;
                case Keys.F4:
                    this.btnDelRow_Click(null, null);
                    break;
                case Keys.F5:
                    this.btnOK_Click(null, null);
                    break;
                case Keys.F6:
                    this.btnDelSelRow_Click(null, null);
                    break;
                case Keys.F7:
                    this.btnSellRowChgNum_Click(null, null);
                    break;
                case Keys.F8:
                    this.btnGetOrder_Click(null, null);
                    break;
                case Keys.F9:
                    this.btnSaleMan_Click(null, null);
                    break;
                case Keys.F10:
                    this.btnValidDate_Click(null, null);
                    break;
                case Keys.Escape:
                    this.btnCancel_Click(null, null);
                    break;
            }
        }
        /// <summary>
        /// 删除选中的行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelSelRow_Click(object sender, EventArgs e)
        {
            // Removes every selected row, then confirms; with no selection, it says so.
            try
            {
                if (this.DGV.SelectedRows?.Count > 0)
                {
                    foreach (DataGridViewRow row in this.DGV.SelectedRows)
                    {
                        this.DGV.Rows.Remove(row);
                    }
                    MessageBoxEx.Show(this, "删除成功", "", false);
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择要删除的行", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 改选中的数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellRowChgNum_Click(object sender, EventArgs e)
        {
            // Opens an edit dialog and applies its Result, when the dialog returns Yes, as the new
            // quantity of every selected row. It asks for confirmation above 10000 when the flag
            // is set. Every selected row is checked against its bound before any is changed, so
            // one bad row leaves all of them untouched. Amounts are then rebuilt from the new
            // quantity and each row's prices.
            try
            {
                if (this.DGV.SelectedRows?.Count > 0)
                {
                    using (FrmItemEdit frm = new FrmItemEdit(OperType.Modify, null, ""))
                    {
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            if (this.IsNoMsgOverNum && frm.Result > 10000)
                            {
                                if (MessageBoxEx.ShowQuestion(this, "数据过大，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                            bool result = false;
                            foreach (DataGridViewRow dr in this.DGV.SelectedRows)
                            {
                                var _qty = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[dr.Index].Cells[OrgInQty_ColName].Value);
                                if (frm.Result > _qty)
                                {
                                    MessageBoxEx.Show(this, $"退货数量不能大于{_qty}", "", false);
                                    result = true;
                                    break;
                                }
                            }
                            if (result)
                                return;
                            foreach (DataGridViewRow dr in this.DGV.SelectedRows)
                            {
                                this.DGV.Rows[dr.Index].Cells[inQty_ColName].Value = ConvertQty(frm.Result);
                                decimal prc = 0;
                                if (this.DGV.Rows[dr.Index].Cells[orgPrc_ColName].Value != null)
                                {
                                    prc = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[dr.Index].Cells[orgPrc_ColName].Value);
                                }
                                decimal pri = 0;
                                if (this.DGV.Rows[dr.Index].Cells[realPrc_ColName].Value != null)
                                {
                                    pri = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[dr.Index].Cells[realPrc_ColName].Value);
                                }
                                var amt = frm.Result * prc;
                                this.DGV.Rows[dr.Index].Cells[orgAmt_ColName].Value = ConvertAmt(amt);
                                var subamt = frm.Result * pri;
                                this.DGV.Rows[dr.Index].Cells[subAmt_ColName].Value = ConvertAmt(subamt);

                                decimal salepri = 0;
                                if (this.DGV.Rows[dr.Index].Cells[salePri_ColName].Value != null)
                                {
                                    salepri = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[dr.Index].Cells[salePri_ColName].Value);
                                }
                                var saleamt = frm.Result * salepri;
                                this.DGV.Rows[dr.Index].Cells[saleAmt_ColName].Value = ConvertAmt(saleamt);
                                // Here the rate is sub amount over original amount, which equals
                                // real price over original price. Example: qty 4, original 10,
                                // real 9 give 40 and 36, so 0.9; a zero original amount keeps 1.
                                var prcRate = 1M;
                                if (amt != 0)
                                    prcRate = subamt / amt;
                                this.DGV.Rows[dr.Index].Cells[zkRate_ColName].Value = prcRate;

                            }
                            this.DGV.EndEdit();
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择要改数量的行", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// The grid reuses one editing control for cells of the same type, so each handler is
        /// removed before it is added, which keeps it from piling up. For the same reason, every
        /// TextChanged handler re-checks the current column before validating.
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (this.DGV.CurrentCell.RowIndex == -1)
                    return;
                if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[unitNo_ColName].Index)
                {
                    // The unit column holds a combo only for items with two units, so the edit
                    // type is checked before the control is cast.
                    if (this.DGV.CurrentCell.EditType.Name == "DataGridViewComboBoxEditingControl")
                    {
                        ((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted -= new EventHandler(SelectedIndexChanged);
                        ((DataGridViewComboBoxEditingControl)e.Control).SelectionChangeCommitted += new EventHandler(SelectedIndexChanged);
                    }
                }
                else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[inQty_ColName].Index)
                {
                    if (e.Control as TextBox != null)
                    {
                        TextBox tbex = (TextBox)e.Control;
                        tbex.Name = "txtQty";
                        tbex.TextChanged -= new EventHandler(txtQty_TextChanged);
                        tbex.TextChanged += new EventHandler(txtQty_TextChanged);
                    }
                }
                else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[giveQty_ColName].Index)
                {
                    if (e.Control as TextBox != null)
                    {
                        TextBox tbex = (TextBox)e.Control;
                        tbex.TextChanged -= new EventHandler(txtGiveinQty_TextChanged);
                        tbex.TextChanged += new EventHandler(txtGiveinQty_TextChanged);
                    }
                }
                else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[orgPrc_ColName].Index)
                {
                    if (e.Control as TextBox != null)
                    {
                        TextBox tbex = (TextBox)e.Control;
                        tbex.TextChanged -= new EventHandler(txtOrgPrc_TextChanged);
                        tbex.TextChanged += new EventHandler(txtOrgPrc_TextChanged);
                    }
                }
                else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[salePri_ColName].Index)
                {
                    if (e.Control as TextBox != null)
                    {
                        TextBox tbex = (TextBox)e.Control;
                        tbex.TextChanged -= new EventHandler(txtSalePrc_TextChanged);
                        tbex.TextChanged += new EventHandler(txtSalePrc_TextChanged);
                    }
                }
                else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[realPrc_ColName].Index)
                {
                    if (e.Control as TextBox != null)
                    {
                        TextBox tbex = (TextBox)e.Control;
                        tbex.TextChanged -= new EventHandler(txtRealPrc_TextChanged);
                        tbex.TextChanged += new EventHandler(txtRealPrc_TextChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Validates the quantity on every keystroke. While the user types, the cell's Value still
        /// holds the last committed number, and any rejected text reverts to it. Rejected:
        /// negative, zero, above the row's bound, or not a number, which includes a box cleared to
        /// empty. Example: with a bound of 5, typing 6 shows the limit message and restores the old
        /// value.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tx = sender as TextBox;
                if (tx != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[inQty_ColName].Index)
                        return;
                    decimal _v = 0;
                    int iRow = this.DGV.CurrentCell.RowIndex;
                    decimal oldVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[inQty_ColName].Value);
                    decimal _qty = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[OrgInQty_ColName].Value);

                    if (decimal.TryParse(tx.Text, out _v))
                    {
                        Log.WriteDebug($"出库 录入数量过大(超过10000)是否提示：{this.IsNoMsgOverNum} 录入数量:{_v} ");
                        if (this.IsNoMsgOverNum && _v > 10000)
                        {
                            if (MessageBoxEx.ShowQuestion(this, "数据过大，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                Log.WriteDebug("数据过大，是否继续？选择否");
                                tx.Text = ConvertQty(oldVal);
                                tx.SelectAll();//文本框中的全部文字内容处于选中状态
                                return;
                            }
                            else
                            {
                                Log.WriteDebug("数据过大，是否继续？选择是");
                            }
                        }


                        if (_v < 0)
                        {
                            MessageBoxEx.Show(this, "数量必须是正数字", "", false);
                            tx.Text = ConvertQty(oldVal);
                            tx.SelectAll();
                            return;
                        }
                        if (_v == 0)
                        {
                            MessageBoxEx.Show(this, "数量必须是大于0的数字", "", false);
                            tx.Text = ConvertQty(oldVal);
                            tx.SelectAll();
                            return;
                        }
                        if (_v > _qty)
                        {
                            MessageBoxEx.Show(this, $"退货数量不能大于{_qty}", "", false);
                            tx.Text = ConvertQty(oldVal);
                            tx.SelectAll();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "数量必须是数字", "", false);
                        tx.Text = ConvertQty(oldVal);
                        tx.SelectAll();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// The gift quantity has no upper bound, and 0 is allowed; only negative and non-numeric
        /// text is rejected.
        /// </summary>
        private void txtGiveinQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tx = sender as TextBox;
                if (tx != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[giveQty_ColName].Index)
                        return;
                    decimal _v = 0;
                    int iRow = this.DGV.CurrentCell.RowIndex;
                    decimal oldVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[giveQty_ColName].Value);
                    if (decimal.TryParse(tx.Text, out _v))
                    {
                        if (this.IsNoMsgOverNum && _v > 10000)
                        {
                            if (MessageBoxEx.ShowQuestion(this, "数据过大，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                tx.Text = ConvertQty(oldVal);
                                tx.SelectAll();
                                return;
                            }
                        }
                        if (_v < 0)
                        {
                            MessageBoxEx.Show(this, "赠散数必须是正数字", "", false);
                            tx.Text = ConvertQty(oldVal);
                            tx.SelectAll();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "赠散数必须是数字", "", false);
                        tx.Text = ConvertQty(oldVal);
                        tx.SelectAll();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// The original price may be 0; only negative and non-numeric text reverts to the committed
        /// price.
        /// </summary>
        private void txtOrgPrc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tx = sender as TextBox;
                if (tx != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[orgPrc_ColName].Index)
                        return;
                    decimal _v = 0;
                    int iRow = this.DGV.CurrentCell.RowIndex;
                    decimal oldVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[orgPrc_ColName].Value);
                    if (decimal.TryParse(tx.Text, out _v))
                    {
                        if (_v < 0)
                        {
                            MessageBoxEx.Show(this, "原价必须是正数字", "", false);
                            tx.Text = ConvertPrc(oldVal);
                            tx.SelectAll();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "原价必须是数字", "", false);
                        tx.Text = ConvertPrc(oldVal);
                        tx.SelectAll();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// SheetItemCanSell "0" refuses a retail price below the row's real price; "2" asks the
        /// user; any other value skips the comparison. Example: real price 12 with 10 typed reports
        /// a difference of 2 and, under "0", restores the old price.
        /// </summary>
        private void txtSalePrc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tx = sender as TextBox;
                if (tx != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[salePri_ColName].Index)
                        return;
                    decimal _v = 0;
                    int iRow = this.DGV.CurrentCell.RowIndex;
                    decimal oldVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[salePri_ColName].Value);
                    decimal realVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[realPrc_ColName].Value);
                    if (decimal.TryParse(tx.Text, out _v))
                    {
                        if (_v < 0)
                        {
                            MessageBoxEx.Show(this, "零售价必须是正数字", "", false);
                            tx.Text = ConvertPrc(oldVal);
                            tx.SelectAll();
                            return;
                        }
                        if (this.SheetItemCanSell == "0")
                        {
                            if (realVal > _v)
                            {
                                MessageBoxEx.Show(this, $"实价比零售价{realVal - _v}高!", "", false);
                                tx.Text = ConvertPrc(oldVal);
                                tx.SelectAll();
                                return;
                            }
                        }
                        else if (this.SheetItemCanSell == "2")
                        {
                            if (realVal > _v)
                            {
                                if (MessageBoxEx.ShowQuestion(this, $"实价比零售价{realVal - _v}高!是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    tx.Text = ConvertPrc(oldVal);
                                    tx.SelectAll();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "零售价必须是数字", "", false);
                        tx.Text = ConvertPrc(oldVal);
                        tx.SelectAll();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Applies the same SheetItemCanSell rule from the other side: the typed real price is
        /// compared with the row's retail price.
        /// </summary>
        private void txtRealPrc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tx = sender as TextBox;
                if (tx != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[realPrc_ColName].Index)
                        return;
                    decimal _v = 0;
                    int iRow = this.DGV.CurrentCell.RowIndex;
                    decimal oldVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[realPrc_ColName].Value);
                    if (decimal.TryParse(tx.Text, out _v))
                    {
                        decimal saleVal = MILELOR.Utility.Utils.ToDecimal(this.DGV.Rows[iRow].Cells[salePri_ColName].Value);
                        if (this.SheetItemCanSell == "0")
                        {
                            if (_v > saleVal)
                            {
                                MessageBoxEx.Show(this, $"实价比零售价{_v - saleVal}高!", "", false);
                                tx.Text = ConvertPrc(oldVal);
                                tx.SelectAll();
                                return;
                            }
                        }
                        else if (this.SheetItemCanSell == "2")
                        {
                            if (_v > saleVal)
                            {
                                if (MessageBoxEx.ShowQuestion(this, $"实价比零售价{_v - saleVal}高!是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    tx.Text = ConvertPrc(oldVal);
                                    tx.SelectAll();
                                    return;
                                }
                            }
                        }
                        if (_v < 0)
                        {
                            MessageBoxEx.Show(this, "实价必须是正数字", "", false);
                            tx.Text = ConvertPrc(oldVal);
                            tx.SelectAll();
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "实价必须是数字", "", false);
                        tx.Text = ConvertPrc(oldVal);
                        tx.SelectAll();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Handles a committed choice in the unit drop-down. The selected index is 0 for the small
        /// unit and 1 for the big unit, following the order in which the cell items were added. The
        /// Leave handler detaches this handler once the control loses focus.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox _cmb = sender as ComboBox;
            int iRow = ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex;
            ChangeUnitIndex(iRow, _cmb.SelectedIndex);
            _cmb.Leave -= new EventHandler(Combox_Leave);
            _cmb.Leave += new EventHandler(Combox_Leave);
        }
        /// <summary>
        /// Reprices a row for the unit chosen in the drop-down. The quantity and the current
        /// discount rate are kept. The barcode and unit factor are switched, and the original price
        /// comes from the recorded price for that unit, or from the master in price when none
        /// exists. The real price becomes original price × rate, and the amounts are rebuilt.
        /// Example, big unit: in price 24, rate 0.9, qty 2 give real 21.6, original amount 48 and
        /// sub amount 43.2.
        /// </summary>
        private void ChangeUnitIndex(int iRow, int num)
        {

            try
            {
                DataGridViewRow dgvRow = this.DGV.Rows[iRow];
                MILELOR.Cloud.POS.Model.bi_item info = dgvRow.Cells[iteminfo_ColName].Value as MILELOR.Cloud.POS.Model.bi_item;

                // "0000" is used for either code when its combo is empty.
                string bNo = "0000";
                string sNo = "0000";
                var b = cboBranchNo.Text.ToStringEx(true);
                if (b != "")
                {
                    bNo = b.Substring(1, b.IndexOf(']') - 1);
                }
                var s = cboSup.Text.ToStringEx(true);
                if (s != "")
                {
                    sNo = s.Substring(1, s.IndexOf(']') - 1);
                }
                if (num == 0)
                {
                    if (info != null)
                    {
                        #region 拿大单位转换到小单位
                        decimal qty = 0;
                        if (dgvRow.Cells[inQty_ColName].Value != null)
                        {
                            qty = MILELOR.Utility.Utils.ToDecimal(dgvRow.Cells[inQty_ColName].Value);
                        }

                        dgvRow.Cells[itemBarcode_ColName].Value = info.item_barcode;
                        dgvRow.Cells[maxPack_ColName].Value = ConvertOther(1);


                        //根据情况读取实时采购入库价
                        var orgPrc = bizCaiGou.GetPIRealPrc(SysPara.softid, bNo, info.item_id, sNo, info.unit_no, PriEnum.第一次录入价);

                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[orgPrc_ColName].Value = ConvertPrc(info.in_prc);//原价
                        }
                        else
                        {
                            dgvRow.Cells[orgPrc_ColName].Value = ConvertPrc(orgPrc);
                        }




                        //折扣
                        decimal zkRate = MILELOR.Utility.Utils.ToDecimal(dgvRow.Cells[zkRate_ColName].Value);
                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[realPrc_ColName].Value = ConvertPrc(info.in_prc * zkRate);
                        }
                        else
                        {
                            dgvRow.Cells[realPrc_ColName].Value = ConvertPrc(orgPrc * zkRate);
                        }
                        dgvRow.Cells[salePri_ColName].Value = ConvertPrc(info.sale_prc);

                        //金额
                        dgvRow.Cells[saleAmt_ColName].Value = ConvertPrc(qty * info.sale_prc);
                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[orgAmt_ColName].Value = ConvertAmt(qty * info.in_prc);//原价金额
                        }
                        else
                        {
                            dgvRow.Cells[orgAmt_ColName].Value = ConvertAmt(qty * orgPrc);//原价金额
                        }

                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[subAmt_ColName].Value = ConvertAmt(qty * info.in_prc * zkRate); //金额
                        }
                        else
                        {
                            dgvRow.Cells[subAmt_ColName].Value = ConvertAmt(qty * orgPrc * zkRate); //金额
                        }
                        #endregion
                    }
                }
                else if (num == 1)
                {
                    if (info != null)
                    {
                        #region 拿小单位转换到大单位
                        decimal qty = 0;
                        if (dgvRow.Cells[inQty_ColName].Value != null)
                        {
                            qty = MILELOR.Utility.Utils.ToDecimal(dgvRow.Cells[inQty_ColName].Value);
                        }

                        dgvRow.Cells[itemBarcode_ColName].Value = info.big_barcode;
                        dgvRow.Cells[maxPack_ColName].Value = ConvertOther(info.unit_factor);

                        var orgPrc = bizCaiGou.GetPIRealPrc(SysPara.softid, bNo, info.item_id, sNo, info.maxunit_no, PriEnum.第一次录入价);

                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[orgPrc_ColName].Value = ConvertPrc(info.big_inprc);//原价
                        }
                        else
                        {
                            dgvRow.Cells[orgPrc_ColName].Value = ConvertPrc(orgPrc);
                        }

                        decimal zkRate = MILELOR.Utility.Utils.ToDecimal(dgvRow.Cells[zkRate_ColName].Value);

                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[realPrc_ColName].Value = ConvertPrc(info.big_inprc * zkRate);
                        }
                        else
                        {
                            dgvRow.Cells[realPrc_ColName].Value = ConvertPrc(orgPrc * zkRate);
                        }

                        dgvRow.Cells[salePri_ColName].Value = ConvertPrc(info.big_saleprc);
                        dgvRow.Cells[saleAmt_ColName].Value = ConvertPrc(qty * info.big_saleprc);

                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[orgAmt_ColName].Value = ConvertAmt(qty * info.big_inprc);//原价金额
                        }
                        else
                        {
                            dgvRow.Cells[orgAmt_ColName].Value = ConvertAmt(qty * orgPrc);//原价金额
                        }
                        if (orgPrc == null || orgPrc == 0)
                        {
                            dgvRow.Cells[subAmt_ColName].Value = ConvertAmt(qty * info.big_inprc * zkRate); //金额
                        }
                        else
                        {
                            dgvRow.Cells[subAmt_ColName].Value = ConvertAmt(qty * orgPrc * zkRate); //金额
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Removes the unit handler from the reused combo control when it loses focus.
        /// </summary>
        private void Combox_Leave(object sender, System.EventArgs e)
        {
            ComboBox s = sender as ComboBox;
            s.SelectionChangeCommitted -= new EventHandler(SelectedIndexChanged);
        }

        /// <summary>
        /// Refilters the cached supplier list for the newly chosen branch, with the same rule
        /// LoadSup uses, and does not call the service again. The first supplier is selected only
        /// if any remain. The current row is then selected alone, and its code cell is opened for
        /// editing. Nothing happens when no supplier list is cached.
        /// </summary>
        private void cboBranchNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CboClear(cboSup);
            if (sups?.Count > 0)
            {
                List<bi_sup> LST = new List<bi_sup>();
                LST.Clear();
                if (supbranch?.Count > 0)
                {
                    var bNo = cboBranchNo.Text;
                    if (bNo.ToStringEx(true) != "")
                    {
                        var _b = bNo.Substring(1, bNo.IndexOf(']') - 1);
                        string b_jg = _b;
                        if (_b.Length > 4)
                            b_jg = _b.Substring(0, 4);

                        foreach (var item in sups)
                        {
                            var _f = supbranch.Find(p => p.sup_no == item.sup_no && (p.branch_jg == "*" || p.branch_jg == b_jg)) ?? supbranch.Find(p => p.sup_no == item.sup_no);
                            if (_f == null)
                            {
                                LST.Add(item);
                                continue;
                            }
                            if (_f.branch_jg == "*" || _f.branch_jg == b_jg)
                            {
                                LST.Add(item);
                            }
                        }
                    }
                    else
                    {
                        LST.AddRange(sups);
                    }
                }
                else
                {
                    LST.AddRange(sups);
                }
                foreach (var item in LST)
                {
                    string sup = "[" + item.sup_no + "]" + item.sup_name;
                    SetCboValue(cboSup, sup);
                }
                if (LST.Count > 0)
                    cboSup.SelectedIndex = 0;
                if (this.DGV.CurrentCell != null)
                {
                    var _i = this.DGV.CurrentCell.RowIndex;
                    foreach (DataGridViewRow row in this.DGV.Rows)
                    {
                        row.Selected = false;
                    }
                    this.DGV.Rows[_i].Selected = true;
                    this.DGV.CurrentCell = this.DGV.Rows[_i].Cells[itemSubNo_ColName];
                    this.DGV.BeginEdit(true);
                }
            }


        }

        /// <summary>
        /// Opens the receipt picker, seeded with the current text. On OK, it writes the chosen
        /// number and calls the Enter handler directly, so a picked receipt loads along the same
        /// path as a typed one.
        /// </summary>
        private void btnGetOrder_Click(object sender, EventArgs e)
        {
            var _s = this.txtOrderNo.Text;
            using (FrmSelPI frm = new FrmSelPI(_s))
            {
                frm.TopMost = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.txtOrderNo.Text = frm.sheetNo;
                    KeyEventArgs ex = new KeyEventArgs(Keys.Enter);
                    this.txtOrderNo_KeyDown(this.txtOrderNo, ex);
                }
            }


        }

        /// <summary>
        /// Sets up the shared date picker. It hides on scroll, because its position would no longer
        /// match the cell. It matches the grid font and shows yyyy-MM-dd. After the grid scrolls,
        /// the picker stays hidden until a date cell is clicked again.
        /// </summary>
        private void FrmBuyOutbound_Load(object sender, EventArgs e)
        {
            this.DGV.Scroll += (s, e2) =>
            {
                _dtptime.Visible = false;
            };
            this.Controls.Add(this._dtptime);
            _dtptime.Visible = false;
            _dtptime.Font = new Font(this.DGV.Font.FontFamily, this.DGV.Font.Size, DGV.Font.Style);

            _dtptime.Format = DateTimePickerFormat.Custom;
            _dtptime.CustomFormat = "yyyy-MM-dd";

            try
            {
                // When the calendar closes, the date goes into the cell stored in Tag as
                // yyyy-MM-dd text, and the edit ends. For items with valid_flag "1", the other
                // date is derived using valid_days as a number of days: birth date D with 180
                // gives a valid date of D plus 180 days, and the reverse subtracts.
                _dtptime.CloseUp += (o, e45) =>
                {
                    var dtp = o as DateTimePicker;
                    var cell = dtp.Tag as DataGridViewCell;
                    if (cell != null)
                    {
                        cell.Value = dtp.Value.ToString("yyyy-MM-dd");
                        cell.DataGridView.EndEdit();
                        dtp.Visible = false;

                        try
                        {
                            MILELOR.Cloud.POS.Model.bi_item info = cell.DataGridView.Rows[cell.RowIndex].Cells[iteminfo_ColName].Value as MILELOR.Cloud.POS.Model.bi_item;
                            if (info != null && info.valid_flag == "1")
                            {
                                int _month = MILELOR.Utility.Utils.ToIntEx(info.valid_days);
                                if (cell.DataGridView.Columns[cell.ColumnIndex].Name == birthDate_ColName)
                                {
                                    DateTime date = dtp.Value.AddDays(_month);
                                    cell.DataGridView.Rows[cell.RowIndex].Cells[validDate_ColName].Value = date.ToString("yyyy-MM-dd");
                                }
                                else if (cell.DataGridView.Columns[cell.ColumnIndex].Name == validDate_ColName)
                                {
                                    DateTime date = dtp.Value.AddDays(_month * -1);
                                    cell.DataGridView.Rows[cell.RowIndex].Cells[birthDate_ColName].Value = date.ToString("yyyy-MM-dd");
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                };
                //根据Datagridview表格内日期格获得日历

                this.DGV.CellClick += DGV_CellClick;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }


        }

        /// <summary>
        /// Only date columns react. The picker opens when the row has no stored item, or when the
        /// item has valid_flag "1".
        /// </summary>
        private void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            else if (dataGridView.Columns[e.ColumnIndex].Name == birthDate_ColName
                || dataGridView.Columns[e.ColumnIndex].Name == validDate_ColName)
            {
                MILELOR.Cloud.POS.Model.bi_item info = (MILELOR.Cloud.POS.Model.bi_item)this.DGV.Rows[e.RowIndex].Cells[iteminfo_ColName].Value;
                if (info == null || info.valid_flag == "1")
                {
                    SelectedDate(dataGridView.CurrentCell);
                }
            }
        }
        /// <summary>
        /// Tag is cleared first, so a CloseUp during setup finds no target cell. The cell rectangle
        /// is converted from grid coordinates to screen coordinates, then to form client
        /// coordinates, because the picker belongs to the form and not to the grid. Tag is set
        /// last, after the picker is shown.
        /// </summary>
        private void SelectedDate(DataGridViewCell currentCell)
        {
            try
            {
                _dtptime.Tag = null;
                _dtptime.Format = DateTimePickerFormat.Custom;
                _dtptime.CustomFormat = "yyyy-MM-dd";
                DataGridView dg = currentCell.DataGridView;
                Rectangle rect = this.RectangleToClient(dg.RectangleToScreen(dg.GetCellDisplayRectangle(currentCell.ColumnIndex, currentCell.RowIndex, true)));
                _dtptime.LostFocus -= Dtptime_LostFocus;
                _dtptime.LostFocus += Dtptime_LostFocus;
                _dtptime.Location = rect.Location;
                _dtptime.Size = rect.Size;
                _dtptime.BringToFront();
                //读取当前窗口日期格
                if (dg.Columns[currentCell.ColumnIndex].Name == birthDate_ColName)
                {
                    // An empty cell starts the picker at today. Text that Convert.ToDateTime
                    // cannot parse throws, the catch logs it, and the picker stays hidden.
                    _dtptime.Value = currentCell.OwningRow.Cells[birthDate_ColName].Value == null ? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")) : Convert.ToDateTime(currentCell.OwningRow.Cells[birthDate_ColName].Value);
                }
                else if (dg.Columns[currentCell.ColumnIndex].Name == validDate_ColName)
                {
                    _dtptime.Value = currentCell.OwningRow.Cells[validDate_ColName].Value == null ? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")) : Convert.ToDateTime(currentCell.OwningRow.Cells[validDate_ColName].Value);
                }
                _dtptime.Visible = true;
                _dtptime.BringToFront();
                _dtptime.Focus();
                _dtptime.Tag = currentCell;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// The picker hides when it loses focus, without writing a value; only CloseUp commits a
        /// date.
        /// </summary>
        private void Dtptime_LostFocus(object sender, EventArgs e)
        {
            _dtptime.Visible = false;
        }

        /// <summary>
        /// After a supplier choice, focus returns to the current row's code cell, and every other
        /// row is deselected.
        /// </summary>
        private void cboSup_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (this.DGV.CurrentCell != null)
                {
                    var _i = this.DGV.CurrentCell.RowIndex;
                    foreach (DataGridViewRow row in this.DGV.Rows)
                    {
                        row.Selected = false;
                    }
                    this.DGV.Rows[_i].Selected = true;
                    this.DGV.CurrentCell = this.DGV.Rows[_i].Cells[itemSubNo_ColName];
                    this.DGV.BeginEdit(true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 选择经手人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the handler back from the Tag's "id_name" form to preselect them. A Tag
                // split into more than two parts fills neither field.
                string manId = string.Empty;
                string manName = string.Empty;

                string bNo = "0000";

                var bName = cboBranchNo.Text.ToStringEx(true);
                if (bName != "")
                {
                    bNo = bName.Substring(1, bName.IndexOf(']') - 1);
                    // The handler list is asked for by the first 4 characters of the branch code.
                    // Example: "[000101]Main" gives "0001". With no branch shown, "0000" is used.
                    bNo = bNo.Substring(0, 4);//去掉店铺中的末位
                }
                if (txtSaleMan.Tag != null)
                {
                    var _tag = txtSaleMan.Tag.ToStringEx(false);
                    if (_tag.ToStringEx(true) != "")
                    {
                        var _tags = _tag.Split('_');
                        if (_tags != null && _tags.Length == 2)
                        {
                            manId = _tags[0];
                            manName = _tags[1];
                        }
                        else if (_tags != null && _tags.Length == 1)
                        {
                            manId = _tags[0];
                        }
                    }
                }
                using (FrmSaleMan frm = new FrmSaleMan(manName, manId, bNo))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        var model = frm.Sys_OperResult;
                        if (model != null)
                        {
                            this.txtSaleMan.Text = model.oper_name;
                            // The Tag is stored as "id_name", the form that btnOK_Click and this
                            // handler split back apart.
                            this.txtSaleMan.Tag = model.oper_id + "_" + model.oper_name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Applies to the first selected row. Receipt rows are refused, because their dates come
        /// from the receipt. The item must have valid_flag "1". A blank code, or an item that is
        /// not found, does nothing. The stock-validity dialog is opened for that item and branch
        /// ("000001" when no branch is shown), and its chosen dates fill both date cells.
        /// </summary>
        private void btnValidDate_Click(object sender, EventArgs e)
        {
            try
            {

                if (this.DGV.SelectedRows?.Count > 0)
                {
                    int index = this.DGV.SelectedRows[0].Index;
                    string inNo = MILELOR.Utility.Utils.ToStringEx(this.DGV.Rows[index].Cells[voucherNo_ColName].Value, false);
                    if (MILELOR.Utility.Utils.ToStringEx(inNo, true) != "")
                    {
                        MessageBoxEx.Show(this, "已选择入库单号，不允许选择有效期", "", false);
                        return;
                    }
                    string barCode = MILELOR.Utility.Utils.ToStringEx(this.DGV.Rows[index].Cells[itemSubNo_ColName].Value, false);
                    if (MILELOR.Utility.Utils.ToStringEx(barCode, true) == "")
                        return;
                    MILELOR.Cloud.POS.Model.bi_item info = bizItemInfo.QueryItemInfoNew(barCode);
                    if (info == null)
                        return;
                    if (info.valid_flag != "1")
                    {
                        MessageBoxEx.Show(this, "请选择有效期商品", "", false);
                        return;
                    }
                    string bNo = "000001";
                    var b = cboBranchNo.Text.ToStringEx(true);
                    if (b != "")
                    {
                        bNo = b.Substring(1, b.IndexOf(']') - 1);
                    }
                    using (FrmJxcStockValid frm = new FrmJxcStockValid(info.item_id, bNo))
                    {
                        frm.TopMost = true;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            this.DGV.Rows[index].Cells[validDate_ColName].Value = frm.Valid_Date;
                            this.DGV.Rows[index].Cells[birthDate_ColName].Value = frm.Birth_Date;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
    }
}
