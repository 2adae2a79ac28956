/*
 * Runs a purchase-receipt screen whose grid of item lines is saved with the header fields through
 * BizCaiGou.AddPI. Lines come from one of two sources. A chosen purchase order goes through
 * txtOrderNo_KeyDown, LoadMaster and LoadDetail, which subtract quantities already received. Item
 * numbers typed into the grid are checked and filled with units and prices by DGV_CellEndEdit.
 * TextChanged handlers attached in DGV_EditingControlShowing reject bad numbers on each keystroke,
 * while DGV_CellEndEdit, ChangeUnitIndex and the batch quantity edit recompute a row's amounts and
 * discount. Settings read by LoadVar on Shown drive precision and the duplicate, supplier and
 * price rules, and hidden grid columns carry the item objects that later handlers read back before
 * GetDetail turns the grid into detail records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    ///   采购入库
    /// </summary>
    public partial class FrmBuyInbound : FrmBaseNew
    {
        /// <summary>
        /// Business-layer objects shared by all handlers. bizCaiGou loads orders and earlier
        /// receipts, prices lines and saves the receipt. bizBranchInfo lists warehouses, bizBrand
        /// lists suppliers, and bizItemInfo looks items up by id or by entered code.
        /// </summary>
        BizCaiGou bizCaiGou = new BizCaiGou();
        BizBranchInfo bizBranchInfo = new BizBranchInfo();
        BizBrand bizBrand = new BizBrand();
        BizItemInfo bizItemInfo = new BizItemInfo();

        /// <summary>
        /// Each constant must equal the Name given to a grid column in InitializeComponent. Every
        /// cell access in this class goes through these names, so renaming a column there needs the
        /// same change here, or the indexer throws at run time.
        /// </summary>
        private const string itemSubNo_ColName = "col_itemSubNo";      //货号
        private const string itemBarcode_ColName = "col_item_barcode";//条码
        private const string itemName_ColName = "col_itemName"; //名称
        private const string itemSize_ColName = "col_item_size";   //规格
        private const string maxPack_ColName = "col_max_pack";//内装数
        private const string inQty_ColName = "col_InQty";   //入库数
        private const string unitNo_ColName = "col_unit_no";//单位
        private const string giveQty_ColName = "col_give_qty"; //赠散数
        private const string orgPrc_ColName = "col_org_prc";//原价
        private const string realPrc_ColName = "col_real_prc";//実价

        private const string realPrc1_ColName = "col_real_prc1";//原実价

       

        private const string orgAmt_ColName = "col_org_amt";//原金额
        private const string subAmt_ColName = "col_sub_amt";//実金额
        private const string salePri_ColName = "col_SalePri";//零售价

        private const string zkRate_ColName = "col_zk_rate";//折扣
        private const string itemId_ColName = "col_itemId";//goodsId
        /// <summary>
        /// The itemInfo column holds the row's bi_item object and the item column holds the order
        /// line's po_detailResult. Both are hidden, and ChangeUnitIndex and the date picker read
        /// the bi_item back from the cell to re-price and re-date the row.
        /// </summary>
        private const string itemInfo_ColName = "col_iteminfo";
        /// <summary>
        /// voucher_sort keeps the order line's sheet_sort. Typed-in lines store 0, which GetDetail
        /// replaces with the line's own running number.
        /// </summary>
        private const string voucherSort_ColName = "col_voucher_sort";//单据序号
        private const string inputBar_ColName = "col_input_bar";   //输入码
        private const string memo_ColName = "col_m_memo";//备注
        private const string item_ColName = "item";
        private const string birthDate_ColName = "col_birth_date";//生产日期
        private const string validDays_ColName = "col_validDays";//保质期
        private const string validDate_ColName = "col_valid_date";//有效日期

        /// <summary>
        ///   数量小数位
        /// </summary>
        public int decimals_length { get; private set; } = 2;

        /// <summary>
        ///   单价小数位
        /// </summary>
        public int price_length { get; private set; } = 2;
        /// <summary>
        ///   其他小数位
        /// </summary>
        public int other_length { get; private set; } = 2;

        /// <summary>
        ///录入的数量大于1万时是否提示
        /// </summary>
        public bool IsNoMsgOverNum { get; private set; } = false;

        /// <summary>
        ///零售价列是否只读
        /// </summary>
        public bool IsPISalePric { get; private set; } = false;


        /// <summary>
        ///是否启用供应商入库进价不高于上次进价
        /// </summary>
        public bool is_inprclow { get; private set; } = false;

        /// <summary>
        /// 单据商品重复时的处理:1可以重复,2给提示,其他不可重复
        /// </summary>
        public string SheetItemCanRepeat { get; private set; } = "0";

        /// <summary>
        /// 不是商品的主供应商时的处理:0禁止入库，2提示，询问店员是否继续
        /// </summary>
        public string NotItemSupInStock { get; private set; } = "0";

        /// <summary>
        /// 进价大于零售价时的处理:0提示，禁止单据继续操作;2提示，店员选择是否继续操作
        /// </summary>
        public string SheetItemCanSell { get; private set; } = "0";

        /// <summary>
        /// 采购入库不存在采购订单时禁止入库，按照订单入库:1为是
        /// </summary>
        public string IsCGNoSellNotIn { get; private set; } = "0";

        /// <summary>
        /// 采购入库是否按照订单入库:1为是
        /// </summary>
        public string IsCGInBySellSheet { get; private set; } = "0";


        /// <summary>
        /// Full supplier list from the last load. It is kept so
        /// cboBranchNo_SelectionChangeCommitted can re-filter it without a new query, and so
        /// cboSup_SelectionChangeCommitted can read the chosen supplier's is_inprclow.
        /// </summary>
        List<bi_sup> sups = new List<bi_sup>();
        /// <summary>
        /// Supplier-to-warehouse link rows, loaded once on Shown. The filters in LoadSup and
        /// cboBranchNo_SelectionChangeCommitted treat a branch_jg of "*" as matching every
        /// warehouse.
        /// </summary>
        List<bi_sup_branch> supbranch = new List<bi_sup_branch>();


        /// <summary>
        /// Detail lines already received against the current order. LoadMaster fills this only when
        /// the order status is "01", and LoadDetail subtracts these lines from the ordered
        /// quantities; otherwise it stays null and nothing is subtracted.
        /// </summary>
        List<pi_detailResult> pidetailLst = new List<pi_detailResult>();

        /// <summary>
        /// One date picker shared by all birth-date and valid-date cells. SelectedDate lays it over
        /// the clicked cell, and its Tag holds the cell that receives the picked date.
        /// </summary>
        DateTimePicker _dtptime = new DateTimePicker();

        #region 构造函数
        /// <summary>
        ///   构造函数
        /// </summary>
        public FrmBuyInbound()
        {
            this.InitializeComponent();
            // KeyPreview lets FrmBuyInbound_KeyDown see the F2 to F9 and Esc shortcuts before the
            // focused control, including while a grid cell is being edited.
            this.KeyPreview = true;
            this.DGV.IsKeyEscFromClose = true;
        }

        #endregion

        #region 私有函数

        /// <summary>
        /// Formats a quantity for a cell. Null becomes "0", any other value goes through
        /// ToStringEx, and ToStringAmt applies decimals_length, so the places shown follow the
        /// setting read by LoadVar.
        /// </summary>
        private string ConvertQty(object o)
        {
            string ss = "0";
            if (o != null)
                ss = o.ToStringEx();
            ss = ss.ToStringAmt(this.decimals_length);
            return ss;
        }

        /// <summary>
        /// Same as ConvertQty but uses price_length. All unit prices (original, real, sale) pass
        /// through here.
        /// </summary>
        private string ConvertPrc(object o)
        {
            string ss = "0";
            if (o != null)
                ss = o.ToStringEx();
            ss = ss.ToStringAmt(this.price_length);
            return ss;
        }

        /// <summary>
        /// Same pattern with other_length, used for pack counts and discount rates.
        /// </summary>
        private string ConvertOther(object o)
        {
            string ss = "0";
            if (o != null)
                ss = o.ToStringEx();
            ss = ss.ToStringAmt(this.other_length);
            return ss;
        }

        /// <summary>
        /// Money amounts always use two places, whatever the settings say.
        /// </summary>
        private string ConvertAmt(object o)
        {
            string ss = "0";
            if (o != null)
                ss = o.ToStringEx();
            ss = ss.ToStringAmt(2);
            return ss;
        }

        /// <summary>
        /// Reads precision and rule settings. An empty precision setting keeps the default of 2.
        /// The rule strings are stored as read, so an empty value matches none of the "1" or "2"
        /// branches and each check falls to its last case: duplicates refused, foreign-supplier
        /// items accepted, no sale-price check.
        /// </summary>
        private void LoadVar()
        {
            string value = BizSystem.GetValue(SysIds.decimals_length);
            if (value.ToStringEx() != "")
            {
                this.decimals_length = value.ToIntEx();
            }
            string values = BizSystem.GetValue(SysIds.price_length);
            if (values.ToStringEx() != "")
            {
                this.price_length = values.ToIntEx();
            }
            string othervalue = BizSystem.GetValue(SysIds.other_length);
            if (othervalue.ToStringEx() != "")
            {
                this.other_length = othervalue.ToIntEx();
            }
            // Each flag is the negation of its setting equalling "1". IsNoMsgOverNum is true
            // unless the setting is "1", and when true the over-10000 prompts are shown.
            // IsPISalePric becomes the sale-price column's ReadOnly on Shown, so that column is
            // editable only when its setting is "1".
            this.IsNoMsgOverNum = !(BizSystem.GetValue(SysIds.IsNoMsgOverNum) == "1" ? true : false);
            this.IsPISalePric = !(BizSystem.GetValue(SysIds.IsPISalePric) == "1" ? true : false);
            this.SheetItemCanSell = BizSystem.GetValue(SysIds.SheetItemCanSell);
            this.SheetItemCanRepeat = BizSystem.GetValue(SysIds.SheetItemCanRepeat);
            this.NotItemSupInStock = BizSystem.GetValue(SysIds.NotItemSupInStock);
            this.IsCGNoSellNotIn = BizSystem.GetValue(SysIds.IsCGNoSellNotIn);
            this.IsCGInBySellSheet = BizSystem.GetValue(SysIds.IsCGInBySellSheet);
        }

        /// <summary>
        /// Runs once the form is visible. It loads the settings, applies column edit rights, then
        /// fetches warehouses and suppliers on a worker task so the window can paint while the
        /// lists arrive.
        /// </summary>
        private void FrmBuyInbound_Shown(object sender, EventArgs e)
        {
            this.LoadVar();
            this.DGV.Columns[inQty_ColName].ReadOnly = false;
            this.DGV.Columns[salePri_ColName].ReadOnly = this.IsPISalePric;

            // The link rows and warehouses load first and suppliers only in the continuation,
            // because LoadSup reads the selected warehouse to filter suppliers. Both parts run off
            // the UI thread, which is why the combo helpers and selections go through Invoke.
            Task.Factory.StartNew(() =>
            {
                this.supbranch = BizSup.GetSupBranch();
                LoadBranchNo();
            }).ContinueWith((ep) =>
            {
                LoadSup();
            });
            // This focus step runs at once and does not wait for the task. It applies whenever the
            // grid has any row, including the placeholder row for new entries, and opens the first
            // cell for typing.
            if (this.DGV.Rows?.Count > 0)
            {
                this.ActiveControl = this.DGV;
                this.DGV.BeginEdit(true);
                this.DGV.CurrentCell = this.DGV[0, 0];
            }
        }

        /// <summary>
        /// 加载供应商
        /// </summary>
        private void LoadSup()
        {
            // Called from the task continuation, so every control access here goes through Invoke
            // or the marshalling helpers.
            try
            {
                CboClear(this.cboSup);
                bi_supParam p = new bi_supParam();
                p.softid = SysPara.softid;
                p.pageIndex = 1;
                // Page 1 with pageSize 9999 fetches the whole supplier list in one call.
                p.pageSize = 9999;
                this.sups?.Clear();
                this.sups = null;
                this.sups = this.bizBrand.GetSupListNew(p);
                if (sups?.Count > 0)
                {
                    List<bi_sup> lstsup = new List<bi_sup>();
                    lstsup.Clear();
                    //1.得到供应商的集合
                    //2.得到供应商对应仓库的集合
        
                    //3.如果供应商对应仓库集合的仓库是* 则直接加入供应商的集合
                    //4.如果供应商对应仓库集合的仓库是选择的仓库，则加入供应商的集合 
                    //5.如果供应商对应仓库集合的仓库不是选择的仓库，则不加入供应商的集合 
                    if (this.supbranch?.Count > 0)
                    {
                        // The warehouse text is read on the UI thread through Invoke. LoadBranchNo
                        // fills it in the form "[branch_no]name".
                        string branch = (string)this.cboBranchNo.Invoke(new Func<string>(() => this.cboBranchNo.Text));
                        if (branch.ToStringEx() != "")
                        {
                            // Example: "[000101]Main" gives branchNo "000101" and branchNo1
                            // "0001". Link rows are compared against the four-character prefix,
                            // not the full warehouse number.
                            string branchNo = branch.Substring(1, branch.IndexOf(']') - 1);
                            string branchNo1 = branchNo;
                            if (branchNo.Length > 4)
                                branchNo1 = branchNo.Substring(0, 4);
                            foreach (var item in this.sups)
                            {
                                // Suppliers with no link row are always listed. A link row for
                                // this warehouse or "*" is taken first; otherwise the first link
                                // row of that supplier is used.
                                bi_sup_branch bsb = supbranch.Find(p => p.sup_no == item.sup_no && (p.branch_jg == "*" || p.branch_jg == branchNo1)) ?? supbranch.Find(p => p.sup_no == item.sup_no);
                                // With that lookup, a supplier is kept when it has no link rows at
                                // all, or when one of its rows is "*" or the warehouse prefix. A
                                // supplier whose rows all name other prefixes is dropped.
                                if (bsb == null)
                                {
                                    lstsup.Add(item);
                                }
                                else
                                {
                                    if (bsb.branch_jg == "*" || bsb.branch_jg == branchNo1)
                                    {
                                        lstsup.Add(item);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no warehouse selected, for example when the warehouse list came
                            // back empty, every supplier is shown.
                            lstsup.AddRange(this.sups);
                        }
                    }
                    else
                    {
                        lstsup.AddRange(this.sups);
                    }
                    foreach (var item in lstsup)
                    {
                        string t = "[" + item.sup_no + "]" + item.sup_name;
                        SetCboValue(this.cboSup, t);
                    }
                    // Selecting index 0 needs at least one entry. When filtering leaves none, this
                    // throws and the catch below only logs it, so the combo stays empty.
                    this.cboSup.Invoke(new ThreadStart(() => { this.cboSup.SelectedIndex = 0; }));

                    // The price-may-only-drop rule starts from the first supplier, matching the
                    // default selection. cboSup_SelectionChangeCommitted updates it when the user
                    // picks another supplier.
                    bi_sup lstsupFirst = lstsup[0];
                    if (lstsupFirst != null)
                    {
                        var attr = lstsupFirst.is_inprclow.ToStringEx() == "" ? "0" : lstsupFirst.is_inprclow.ToStringEx();

                        this.is_inprclow = attr == "1" ? true : false;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 加载供应商 不处理供应商对应门店id的信息
        /// </summary>
        private void LoadSup2()
        {
            // LoadMaster calls this before applying an order, so the order's supplier is in the
            // combo whatever the warehouse links say. The filtered list is not restored until the
            // warehouse changes.
            try
            {
                CboClear(this.cboSup);
                bi_supParam p = new bi_supParam();
                p.softid = SysPara.softid;
                p.pageIndex = 1;
                p.pageSize = 9999;
                this.sups?.Clear();
                this.sups = null;
                this.sups = this.bizBrand.GetSupListNew(p);
                if (this.sups?.Count > 0)
                {
                    foreach (var item in this.sups)
                    {
                        string t = "[" + item.sup_no + "]" + item.sup_name;
                        SetCboValue(this.cboSup, t);
                    }
                    // Called on the UI thread through LoadMaster, so the selection is set
                    // directly.
                    this.cboSup.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 加载仓库
        /// </summary>
        private void LoadBranchNo()
        {
            try
            {
                this.CboClear(this.cboBranchNo);
                List<bi_branch> bins = bizBranchInfo.GetLst(SysPara.softid);
                if (bins?.Count > 0)
                {
                    // Only six-character branch numbers are listed as warehouses.
                    bins = bins.FindAll(p => p.branch_no.Length == 6);
                    if (bins?.Count > 0)
                    {
                        // A login whose BranchNo is "0000" sees every warehouse. Any other login
                        // sees only numbers that start with its own, so login "0001" keeps
                        // "000101" and "000102" but not "000201".
                        if (SysPara.BranchNo == "0000")
                        {
                            foreach (var item in bins)
                            {
                                string t = "[" + item.branch_no + "]" + item.branch_name;
                                SetCboValue(this.cboBranchNo, t);
                            }
                            this.Invoke(new ThreadStart(() => { this.cboBranchNo.SelectedIndex = 0; }));
                        }
                        else
                        {
                            bins = bins.FindAll(p => p.branch_no.StartsWith(SysPara.BranchNo));
                            if (bins?.Count > 0)
                            {
                                foreach (var item in bins)
                                {
                                    string t = "[" + item.branch_no + "]" + item.branch_name;
                                    SetCboValue(this.cboBranchNo, t);
                                }
                                this.Invoke(new ThreadStart(() => { this.cboBranchNo.SelectedIndex = 0; }));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        //清除combox
        private void CboClear(ComboBox cbo)
        {
            // Re-enters itself on the UI thread when called from the worker task. SetCboValue
            // follows the same pattern, so LoadSup and LoadBranchNo can fill the combos from any
            // thread.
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
        /// 查询订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOrderNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter loads an order by number. LoadMaster refuses unknown or unapproved orders, and
            // only on success are the lines loaded and the screen switched to order mode.
            if (e.KeyCode == Keys.Return)
            {
                string keyInputText = string.IsNullOrEmpty(this.txtOrderNo.Text) ? "" : this.txtOrderNo.Text.Trim();
                if (keyInputText == "") return;
                try
                {
                    PosOrderParam poparam = new PosOrderParam();
                    poparam.softid = SysPara.softid;
                    poparam.sheetNo = keyInputText;
                    // For logins other than "0000", the order query is limited to the login's
                    // branch number.
                    if (SysPara.BranchNo != "0000")
                    {
                        poparam.branchNo = SysPara.BranchNo;
                    }
                    poparam.appFlag = "1";
                    poparam.PageSize = 9999999;
                    bool isOk = this.LoadMaster(poparam);
                    if (isOk)
                    {
                        this.LoadDetail(poparam);
                        // Order mode: no new-row button, item numbers locked, no placeholder row,
                        // and the order box disabled. btnNew_Click is the way back, and the
                        // disabled txtOrderNo is also what makes DGV_CellEndEdit skip the item
                        // lookup.
                        this.btnNewRow.Visible = false;
                        this.DGV.Columns[itemSubNo_ColName].ReadOnly = true;
                        this.DGV.AllowUserToAddRows = false;
                        this.txtOrderNo.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    // LoadMaster and LoadDetail rethrow their errors, so service failures surface
                    // here as a message box.
                    Log.WriteLog(GetType(), ex);
                    MessageBoxEx.Show(this, ex.Message, "");
                }
            }
        }

        /// <summary>
        /// 加载采购单头
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool LoadMaster(PosOrderParam param)
        {
            bool flag = true;
            try
            {
                // Drops any earlier order's received lines so they cannot be subtracted from this
                // order.
                this.pidetailLst?.Clear();
                this.pidetailLst = null;
                // Refills cboSup with every supplier, unfiltered, so the order's supplier can be
                // found and selected below.
                LoadSup2();
                Thread.Sleep(500);
                Result result = this.bizCaiGou.SelectPoMaster(param);
                // A failed call becomes an exception carrying the service message, which the catch
                // rethrows to txtOrderNo_KeyDown.
                if (result.bResult)
                {
                    // oResult is turned into text and parsed with ToObject. Only the first master
                    // record is used.
                    List<po_masterResult> Msts = Utils.ToStringEx(result.oResult).ToObject<List<po_masterResult>>();
                    po_masterResult mst = Msts?.FirstOrDefault();
                    if (mst != null)
                    {
                        // Only an order whose approve_flag is "1" can be received, and the screen
                        // stays in entry mode otherwise.
                        if (mst.approve_flag != "1")
                        {
                            MessageBoxEx.Show(this, "订货单未审核，无法入库", "");
                            return false;
                        }
                        // Under the strict by-order setting the whole grid becomes read-only, so
                        // order lines cannot be changed at all.
                        this.DGV.ReadOnly = this.IsCGInBySellSheet == "1";

                        string s = "[" + mst.sup_no.ToStringEx() + "]";
                        int selectedIndex = 0;
                        if (this.cboBranchNo.Items?.Count > 0)
                        {
                            // Looks for the combo entry that begins with "[branch_no]", for
                            // example "[000101]" matching "[000101]Main". When none matches,
                            // selectedIndex is set to -1 and the combo shows nothing. The supplier
                            // match below works the same way.
                            s = "[" + mst.branch_no.ToStringEx() + "]";
                            selectedIndex = 0;
                            bool flagb = false;
                            foreach (string st in this.cboBranchNo.Items)
                            {
                                if (st.StartsWith(s))
                                {
                                    flagb = true;
                                    break;
                                }
                                selectedIndex++;
                            }
                            if (!flagb)
                            {
                                selectedIndex = -1;
                            }
                            this.cboBranchNo.SelectedIndex = selectedIndex;
                            // Both combos are locked, so the receipt keeps the order's warehouse
                            // and supplier until btnNew_Click.
                            this.cboBranchNo.Enabled = false;
                        }
                        if (this.cboSup.Items?.Count > 0)
                        {
                            s = "[" + mst.sup_no.ToStringEx() + "]";
                            selectedIndex = 0;
                            bool flags = false;
                            foreach (string st in this.cboSup.Items)
                            {
                                if (st.StartsWith(s))
                                {
                                    flags = true;
                                    break;
                                }
                                selectedIndex++;
                            }
                            if (!flags)
                            {
                                selectedIndex = -1;
                            }
                            this.cboSup.SelectedIndex = selectedIndex;
                            this.cboSup.Enabled = false;
                        }
                        this.txtRemark.Text = mst.m_memo;
                        // Earlier receipts are fetched only for status "01", so only such an order
                        // shows remaining rather than full quantities in LoadDetail.
                        if (mst.order_status == "01")
                        {
                            pidetailLst = bizCaiGou.GetPIDetail(param.sheetNo);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "找不到订货单", "");
                        flag = false;
                    }
                }
                else
                {
                    throw (new Exception(result.errMsg));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// 加载订单单身
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private void LoadDetail(PosOrderParam param)
        {
            try
            {
                // Replaces every grid row with the order's open lines. It relies on LoadMaster
                // having set pidetailLst first.
                this.DGV.Rows.Clear();
                Result result = this.bizCaiGou.SelectPoDetail(param);
                if (result.bResult)
                {
                    List<po_detailResult> items = Utils.ToStringEx(result.oResult).ToObject<List<po_detailResult>>();
                    if (items?.Count > 0)
                    {
                        foreach (po_detailResult item in items)
                        {
                            decimal? qty = item.in_qty;//数量
                            decimal? giveQty = item.give_qty;  //赠散数量
                            // Remaining quantity is ordered minus already received, matched on
                            // order number, item and line number. Example: in_qty 10 with receipts
                            // of 3 and 4 leaves 3. A gift quantity of 2 with 3 already received
                            // would be -1 and is clamped to 0.
                            if (this.pidetailLst?.Count > 0)
                            {
                                List<pi_detailResult> pide = this.pidetailLst.FindAll(p => p.voucher_no == item.sheet_no && p.item_id == item.item_id && p.voucher_sort == item.sheet_sort);
                                if (pide?.Count > 0)
                                {
                                    qty = qty - pide.Sum(p => p.in_qty);
                                    giveQty = giveQty - pide.Sum(p => p.give_qty);
                                    if (giveQty < 0)
                                    {
                                        giveQty = 0;
                                    }
                                }
                            }
                            // Fully received lines are skipped. A null quantity is skipped too,
                            // since arithmetic on a null decimal? stays null.
                            if (qty == null || qty <= 0)
                            {
                                continue;
                            }
                            int iRow = this.DGV.Rows.Add();
                            // When the current item record is found, its item number and name
                            // replace the order's copies.
                            bi_item biitem = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                            bool isUnitFactor = false;
                            if (biitem != null)
                            {
                                item.item_subno = biitem.item_subno;
                                item.item_name = biitem.item_name;

                                // The line counts as big-unit when the order's input code is the
                                // item's big barcode, or its unit is the item's maxunit_no. This
                                // choice picks the barcode and sale price shown.
                                if ((item.input_bar.ToStringEx() != "" && item.input_bar == biitem?.big_barcode) || item.unit_no.ToStringEx() != "" && item.unit_no == biitem?.maxunit_no)
                                {
                                    isUnitFactor = true;
                                }
                            }
                            //1、先显示item_subno
                            //2、把其他数据紧跟着判断是1挨着展示item_subno查明细
                            this.DGV.Rows[iRow].Cells[itemSubNo_ColName].Value = item.item_subno;
                            if (isUnitFactor)
                            {
                                this.DGV.Rows[iRow].Cells[itemBarcode_ColName].Value = biitem?.big_barcode;
                            }
                            else
                            {
                                this.DGV.Rows[iRow].Cells[itemBarcode_ColName].Value = biitem?.item_barcode;
                            }
                            this.DGV.Rows[iRow].Cells[itemName_ColName].Value = item.item_name;
                            this.DGV.Rows[iRow].Cells[itemSize_ColName].Value = biitem?.item_size;
                            this.DGV.Rows[iRow].Cells[maxPack_ColName].Value = this.ConvertOther(item.max_pack);
                            this.DGV.Rows[iRow].Cells[inQty_ColName].Value = this.ConvertQty(qty);
                            this.DGV.Rows[iRow].Cells[unitNo_ColName].ReadOnly = false;

                            // A second unit makes the cell a two-entry combo, small unit first and
                            // big unit second, which SelectedIndexChanged reads as indexes 0 and
                            // 1. One unit gives a read-only text cell, and no unit leaves an empty
                            // read-only cell.
                            if (!string.IsNullOrWhiteSpace(biitem?.maxunit_no))// 换算关系不为空,有两个单位  小单位和大单位
                            {
                                var maxUnitCbx = new DataGridViewComboBoxCell();
                                var unitstr = " ";//小
                                var unitNostr = string.IsNullOrEmpty(item.unit_no) ? " " : item.unit_no;//默认选中单位
                                var maxunitNo = " ";//大
                                if (biitem != null)
                                {
                                    unitstr = string.IsNullOrEmpty(biitem.unit_no) ? " " : biitem.unit_no;//小
                                    maxunitNo = string.IsNullOrEmpty(biitem.maxunit_no) ? " " : biitem.maxunit_no;//大
                                }
                                maxUnitCbx.Items.Add(unitstr);
                                maxUnitCbx.Items.Add(maxunitNo);
                                this.DGV.Rows[iRow].Cells[unitNo_ColName] = maxUnitCbx;
                                this.DGV.Rows[iRow].Cells[unitNo_ColName].Value = unitNostr;//默认选中单位
                            }
                            else if (!string.IsNullOrWhiteSpace(biitem?.unit_no) && string.IsNullOrWhiteSpace(biitem?.maxunit_no))//仅有一个单位
                            {
                                var unitstr = " ";//小
                                var unitNostr = string.IsNullOrEmpty(item.unit_no) ? " " : item.unit_no;//默认选中单位
                                var maxunitNo = " ";//大
                                if (biitem != null)
                                {
                                    unitstr = string.IsNullOrEmpty(biitem.unit_no) ? " " : biitem.unit_no;//小
                                    maxunitNo = string.IsNullOrEmpty(biitem.maxunit_no) ? " " : biitem.maxunit_no;//大
                                }
                                var maxUnitCbx = new DataGridViewTextBoxCell();
                                this.DGV.Rows[iRow].Cells[unitNo_ColName] = maxUnitCbx;
                                this.DGV.Rows[iRow].Cells[unitNo_ColName].Value = unitNostr;//默认选中单位
                                this.DGV.Rows[iRow].Cells[unitNo_ColName].ReadOnly = true;
                            }
                            else
                            {
                                var maxUnitCbx = new DataGridViewTextBoxCell();
                                this.DGV.Rows[iRow].Cells[unitNo_ColName] = maxUnitCbx;
                                this.DGV.Rows[iRow].Cells[unitNo_ColName].ReadOnly = true;
                            }
                            // Prices come from the order, and amounts use the remaining quantity.
                            // Example: 3 left at org_prc 10 and real_prc 8 gives an original
                            // amount of 30, an amount of 24 and a discount of 0.8.
                            this.DGV.Rows[iRow].Cells[giveQty_ColName].Value = this.ConvertQty(giveQty);
                            this.DGV.Rows[iRow].Cells[orgPrc_ColName].Value = this.ConvertPrc(item.org_prc);
                            this.DGV.Rows[iRow].Cells[realPrc_ColName].Value = this.ConvertPrc(item.real_prc);
                            // realPrc1 keeps the starting real price. txtRealPrc_TextChanged
                            // compares new entries against it when the supplier's drop-only rule
                            // is on.
                            this.DGV.Rows[iRow].Cells[realPrc1_ColName].Value = this.ConvertPrc(item.real_prc);
                            decimal? qty_item_account = qty * item.org_prc;//原金额
                            this.DGV.Rows[iRow].Cells[orgAmt_ColName].Value = this.ConvertAmt(qty_item_account);
                            this.DGV.Rows[iRow].Cells[subAmt_ColName].Value = this.ConvertAmt(qty * item.real_prc);
                            // On big-unit lines biitem cannot be null, because isUnitFactor is
                            // only set inside the biitem check.
                            decimal? salePric = (isUnitFactor == true) ? biitem.big_saleprc : biitem?.sale_prc;
                            this.DGV.Rows[iRow].Cells[salePri_ColName].Value = this.ConvertPrc(salePric);
                            // A zero original price keeps the discount at 1 instead of dividing by
                            // zero.
                            decimal? discount_rate = Utils.ToDecimal(1);
                            if (item.org_prc != 0)
                            {
                                discount_rate = item.real_prc / item.org_prc; //折扣
                            }
                            this.DGV.Rows[iRow].Cells[zkRate_ColName].Value = this.ConvertOther(discount_rate);
                            this.DGV.Rows[iRow].Cells[itemId_ColName].Value = item.item_id;
                            // The raw order line and the item record are kept in hidden cells for
                            // later handlers.
                            this.DGV.Rows[iRow].Cells[item_ColName].Value = item;
                            this.DGV.Rows[iRow].Cells[itemInfo_ColName].Value = biitem;
                            this.DGV.Rows[iRow].Cells[voucherSort_ColName].Value = item.sheet_sort;
                            this.DGV.Rows[iRow].Cells[inputBar_ColName].Value = item.input_bar; //输入码

                            this.DGV.Rows[iRow].Cells[memo_ColName].Value = item.m_memo;
                            // For items with valid_flag "1", the birth date is worked back from
                            // the order's valid date. With valid_days 180 it lands 180 days
                            // earlier. Other items get all three date cells locked.
                            if (biitem?.valid_flag == "1")
                            {
                                if (item.valid_date != null)
                                {
                                    var sn2 = (-1) * biitem.valid_days.ToIntEx();
                                    this.DGV.Rows[iRow].Cells[birthDate_ColName].Value = ((DateTime)item.valid_date).AddDays(sn2).ToString("yyyy-MM-dd HH:mm:ss");
                                    this.DGV.Rows[iRow].Cells[validDate_ColName].Value = ((DateTime)item.valid_date).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                this.DGV.Rows[iRow].Cells[validDays_ColName].Value = biitem.valid_days;
                                this.DGV.Rows[iRow].Cells[birthDate_ColName].ReadOnly = false;
                                this.DGV.Rows[iRow].Cells[validDate_ColName].ReadOnly = false;
                                this.DGV.Rows[iRow].Cells[validDays_ColName].ReadOnly = false;
                            }
                            else
                            {
                                this.DGV.Rows[iRow].Cells[birthDate_ColName].ReadOnly = true;
                                this.DGV.Rows[iRow].Cells[validDate_ColName].ReadOnly = true;
                                this.DGV.Rows[iRow].Cells[validDays_ColName].ReadOnly = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go back to txtOrderNo_KeyDown, and any rows added before the failure stay
                // in the grid.
                throw ex;
            }
        }


        /// <summary>
        ///   关闭按扭
        /// </summary>
        /// <param name="sender"> 事件来源 </param>
        /// <param name="e"> 事件参数 </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Double-clicking the order box resets the whole form, as F2 does.
        /// </summary>
        private void txtOrderNo_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnNew_Click(null, null);
        }


        /// <summary>
        /// 新建订单
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Resets the header and returns the grid to free entry, undoing every lock set by
            // txtOrderNo_KeyDown and LoadMaster. It also runs after a successful save. The
            // supplier and warehouse lists and their selections are left as they are.
            this.txtSaleMan.Text = "";
            this.txtSaleMan.Tag = null;
            this.txtOrderNo.Text = "";
            this.txtRemark.Text = "";
            this.txtOrderNo.Enabled = true;
            this.cboSup.Enabled = true;
            this.cboBranchNo.Enabled = true;
            this.txtOrderNo.Enabled = true;
            this.btnNewRow.Visible = true;
            this.DGV.ReadOnly = false;
            this.DGV.Columns[itemSubNo_ColName].ReadOnly = false;
            this.DGV.AllowUserToAddRows = true;
            // With AllowUserToAddRows on, clearing leaves only the placeholder row, which becomes
            // the current cell and opens for typing.
            this.DGV.Rows.Clear();
            this.ActiveControl = this.DGV;
            if (this.DGV.Rows?.Count > 0)
                this.DGV.CurrentCell = this.DGV.Rows[0].Cells[itemSubNo_ColName];
            this.DGV.BeginEdit(true);
        }

        //开始编辑事件
        private void DGV_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }
        /// <summary>
        /// Returns true when the item must be refused as a duplicate. Another row with the same
        /// item id counts as a duplicate. Then SheetItemCanRepeat "1" allows it, "2" asks with No
        /// as the default, and any other value refuses it. Errors are logged and reported as no
        /// duplicate.
        /// </summary>
        private bool isExisit(DataGridView dataGrid, int itemId)
        {
            bool flag = false;
            try
            {
                if (dataGrid != null && dataGrid.Rows?.Count > 0)
                {
                    foreach (DataGridViewRow row in dataGrid.Rows)
                    {
                        int rowItemId = -1;
                        if (row.Cells[itemId_ColName].Value != null)
                        {
                            rowItemId = row.Cells[itemId_ColName].Value.ToIntEx();
                        }
                        // The current row is left out so an item entered again on its own row does
                        // not match itself.
                        if (itemId == rowItemId && dataGrid.CurrentCell?.RowIndex != row.Cells[itemId_ColName].RowIndex)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        if (this.SheetItemCanRepeat == "1")
                            flag = false;
                        else if (this.SheetItemCanRepeat == "2")
                        {
                            if (MessageBoxEx.ShowQuestion(this, "商品重复，是否继续添加？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                flag = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }

        /// <summary>
        /// Removes a row on the UI thread. The row is taken from DGV by index, so callers pass an
        /// index within DGV.
        /// </summary>
        private void DGVRemoveRow(DataGridView dataGrid, int rowIndex)
        {
            if (dataGrid == null) return;
            if (dataGrid.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    DGVRemoveRow(dataGrid, rowIndex);
                }));
            }
            else
            {
                if (dataGrid?.Rows?.Count > 0)
                    dataGrid.Rows.Remove(this.DGV.Rows[rowIndex]);
            }
        }

        /// <summary>
        /// Nulls every cell of a row instead of removing it. DGV_CellEndEdit does this for the
        /// first row so the grid keeps a line to type into, and its finally block then returns
        /// focus to that row's item-number cell.
        /// </summary>
        private void DGVDataRowClear(DataGridView dataGrid, int rowIndex)
        {
            if (dataGrid == null) return;
            if (dataGrid.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                {
                    DGVDataRowClear(dataGrid, rowIndex);
                }));
            }
            else
            {
                if (dataGrid?.Rows?.Count > 0 && dataGrid?.Columns?.Count > 0)
                {
                    foreach (DataGridViewColumn col in dataGrid.Columns)
                    {
                        dataGrid.Rows[rowIndex].Cells[col.Name].Value = null;
                    }
                }
            }
        }

        /// <summary>
        ///   录入条码结束后的处理
        /// </summary>
        /// <param name="sender"> 事件来源 </param>
        /// <param name="e"> 事件参数 </param>
        private void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Handles every committed cell edit. In free entry mode it first looks up a typed item
            // number; then, for any row with an item number, it reformats the edited cell and
            // recomputes the amounts and the discount.
            int iRowIndex = e.RowIndex;
            int iColIndex = e.ColumnIndex;
            bool status = false;//重新获取焦点标志
            bool isGotoInput = false;
            DataGridView dgv = sender as DataGridView;
            if (iRowIndex < 0)
            {//没有选中行
                return;
            }
            try
            {
                // A disabled order box means order mode, where item numbers are locked and no
                // lookup is done.
                if (this.txtOrderNo.Enabled)
                {//输入状态
                    if (iColIndex == dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].ColumnIndex)
                    {//录入条码
                        // Under the no-order-no-receipt setting, any typed line is removed at
                        // once.
                        if (this.IsCGNoSellNotIn == "1")//无订单是否入库
                        {
                            MessageBoxEx.Show(this, "无采购订货单时不能入库", "");
                            dgv.AllowUserToAddRows = false;
                            DGVRemoveRow(dgv, iRowIndex);
                            return;
                        }
                        string ctrNum = dgv.Rows[iRowIndex].Cells[e.ColumnIndex].Value.ToStringEx(); //当前输入商品货号
                        if (ctrNum.ToStringEx() == "")
                        {//货号为空不处理
                            return;
                        }
                        // The lookup uses the raw entered text, which is later compared with
                        // big_barcode to choose the unit.
                        bi_item item = this.bizItemInfo.QueryItemInfoNew(ctrNum);//根据商品货号  获取商品货号的信息
                        if (item != null)
                        {
                            // Each rejection below follows one pattern: a message, no new rows,
                            // then remove the row, or clear it when it is the first row. Clearing
                            // also sets isGotoInput so focus returns to that item-number cell.
                            if (item.stock_flag != "1")
                            {
                                MessageBoxEx.Show(this, "不管库存的商品,无法入库", "");
                                dgv.AllowUserToAddRows = false;//不增加行
                                this.ActiveControl = dgv;
                                if (e.RowIndex > 0)
                                {
                                    DGVRemoveRow(dgv, iRowIndex); //移除错误行
                                }
                                else
                                {
                                    DGVDataRowClear(dgv, iRowIndex); //清除错误行
                                    isGotoInput = true; //重新置焦点到货号
                                }
                                return;
                            }
                            if (item.item_status == "00")//商品已停用
                            {
                                dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value = "";
                                MessageBoxEx.Show(this, "商品[" + item.item_name + "]已停用，无法做单", "");
                                dgv.AllowUserToAddRows = false;//不增加行
                                this.ActiveControl = dgv;
                                if (iRowIndex > 0)
                                {
                                    DGVRemoveRow(dgv, iRowIndex);
                                }
                                else
                                {
                                    DGVDataRowClear(dgv, iRowIndex);
                                    isGotoInput = true;
                                }
                                return;
                            }
                            if (item.item_status == "02")//只售
                            {
                                dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value = "";
                                MessageBoxEx.Show(this, "只销商品[" + item.item_name + "]，无法做单", "");
                                dgv.AllowUserToAddRows = false;//不增加行
                                this.ActiveControl = dgv;
                                if (iRowIndex > 0)
                                {
                                    DGVRemoveRow(dgv, iRowIndex);
                                }
                                else
                                {
                                    DGVDataRowClear(dgv, iRowIndex);
                                    isGotoInput = true;
                                }
                                return;
                            }
                            // Duplicates are handled by SheetItemCanRepeat through isExisit, which
                            // may ask the user first.
                            if (isExisit(dgv, item.item_id))
                            {
                                dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value = "";
                                MessageBoxEx.Show(this, "列表中已有该商品，无法再添加", "");
                                dgv.AllowUserToAddRows = false;//不增加行
                                this.ActiveControl = dgv;
                                if (iRowIndex > 0)
                                {
                                    DGVRemoveRow(dgv, iRowIndex);
                                }
                                else
                                {
                                    DGVDataRowClear(dgv, iRowIndex);
                                    isGotoInput = true;
                                }
                                return;
                            }
                            dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value = item.item_subno;
                            // Supplier text "[S001]Name" yields "S001". An item whose main
                            // supplier differs is refused when NotItemSupInStock is "0", confirmed
                            // with the user when "2", and accepted for any other value. A refusal
                            // here blanks the item number but keeps the row.
                            var sup = this.cboSup.Text.ToStringEx();
                            if (sup != "")
                            {
                                var supNo = sup.Substring(1, sup.IndexOf(']') - 1);
                                if (item.sup_no != supNo) //选择的供应商只和商品的主供应商有关系，和是否可入库属性无关
                                {
                                    if (this.NotItemSupInStock == "0")
                                    {
                                        dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value = "";
                                        MessageBoxEx.Show(this, "该商品主供应商不是[" + supNo + "]", "");
                                        dgv.AllowUserToAddRows = false;
                                        return;
                                    }
                                    else if (this.NotItemSupInStock == "2")//2提示，店员选择是否继续操作
                                    {
                                        if (MessageBoxEx.ShowQuestion(this, "该商品主供应商不是[" + supNo + "],是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value = "";
                                            dgv.AllowUserToAddRows = false;
                                            return;
                                        }
                                    }
                                }
                            }
                            // Stops the grid adding a placeholder row; btnNewRow_Click turns it
                            // back on for the next line.
                            dgv.AllowUserToAddRows = false;//不增加行
                            bool isUnitFactor = true;
                            // A cg_unit of "A" or empty lets the entered code decide: the big
                            // barcode means the big unit and anything else the small unit. Any
                            // other cg_unit always takes the big unit.
                            if (item.cg_unit == "A" || item.cg_unit.ToStringEx() == "")
                            {
                                if (ctrNum == item.big_barcode)
                                {
                                    isUnitFactor = true;
                                }
                                else
                                {
                                    isUnitFactor = false;
                                }
                            }
                            else
                            {
                                isUnitFactor = true;
                            }


                            string barcode = isUnitFactor ? item.big_barcode : item.item_barcode;
                            dgv.Rows[iRowIndex].Cells[itemBarcode_ColName].Value = barcode;
                            dgv.Rows[iRowIndex].Cells[itemName_ColName].Value = item.item_name;
                            dgv.Rows[iRowIndex].Cells[itemSize_ColName].Value = item.item_size;
                            // The big unit shows unit_factor as the pack count and the small unit
                            // shows 1. The quantity starts at 1.
                            var unitFactor = isUnitFactor ? this.ConvertOther(item.unit_factor) : this.ConvertOther(1);
                            dgv.Rows[iRowIndex].Cells[maxPack_ColName].Value = unitFactor;
                            dgv.Rows[iRowIndex].Cells[inQty_ColName].Value = this.ConvertQty(1);
                                                                                                //如果多单位
                            dgv.Rows[iRowIndex].Cells[unitNo_ColName].ReadOnly = false;
                            // Same unit-cell layout as LoadDetail: a combo with small then big
                            // unit, a read-only text cell for one unit, and an empty read-only
                            // cell for none.
                            if (!string.IsNullOrWhiteSpace(item.maxunit_no))// 换算关系不为空,有两个单位  小单位和大单位
                            {
                                var maxUnitCbx = new DataGridViewComboBoxCell();
                                maxUnitCbx.Items.Add(item.unit_no);
                                maxUnitCbx.Items.Add(item.maxunit_no);
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName] = maxUnitCbx;
                                var unitNo = isUnitFactor ? item.maxunit_no : item.unit_no;
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName].Value = unitNo;
                            }
                            else if (!string.IsNullOrWhiteSpace(item.unit_no) && string.IsNullOrWhiteSpace(item.maxunit_no))//仅有一个单位
                            {
                                var unitCbx = new DataGridViewTextBoxCell();
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName] = unitCbx;
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName].Value = item.unit_no;
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName].ReadOnly = true;
                            }
                            else
                            {
                                var maxUnitCbx = new DataGridViewTextBoxCell();
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName] = maxUnitCbx;
                                dgv.Rows[iRowIndex].Cells[unitNo_ColName].ReadOnly = true;
                            }
                            dgv.Rows[iRowIndex].Cells[giveQty_ColName].Value = this.ConvertQty(0);

                            // Warehouse and supplier codes default to "0000" when a combo is
                            // empty; otherwise they are cut from the "[code]name" text.
                            var branch_No = "0000";
                            var sup_No = "0000";
                            string branch = cboBranchNo.Text.ToStringEx();
                            if (branch != "")
                            {
                                branch_No = branch.Substring(1, branch.IndexOf(']') - 1);
                            }

                            sup_No = this.cboSup.Text.ToStringEx();
                            if (sup != "")
                            {
                                sup_No = sup.Substring(1, sup.IndexOf(']') - 1);
                            }
                            var unitNo2 = isUnitFactor ? item.maxunit_no : item.unit_no;
                            // The last receipt price for this warehouse, item, supplier and unit
                            // wins when it is positive; otherwise the item's in_prc or big_inprc
                            // is used. Example: a last big-unit price of 11.5 replaces big_inprc
                            // 12 as both original and real price.
                            var price = bizCaiGou.GetPIRealPrc(SysPara.softid, branch_No, item.item_id, sup_No, unitNo2, PriEnum.入库价格);//当前供货商商品的上次采购入库价格
                            decimal inPrc = isUnitFactor == true ? item.big_inprc : item.in_prc;
                            if (price != null && price > 0)
                            {
                                dgv.Rows[iRowIndex].Cells[orgPrc_ColName].Value = this.ConvertPrc(price);
                            }
                            else dgv.Rows[iRowIndex].Cells[orgPrc_ColName].Value = this.ConvertPrc(inPrc);
                            decimal? decPrice = isUnitFactor == true ? item.big_inprc : item.in_prc;
                            if (price != null && price > 0)
                            {

                                dgv.Rows[iRowIndex].Cells[realPrc_ColName].Value = this.ConvertPrc(price);
                                dgv.Rows[iRowIndex].Cells[realPrc1_ColName].Value = this.ConvertPrc(price);
                            }
                            else
                            {
                                dgv.Rows[iRowIndex].Cells[realPrc_ColName].Value = this.ConvertPrc(decPrice);
                                dgv.Rows[iRowIndex].Cells[realPrc1_ColName].Value = this.ConvertPrc(decPrice);
                            }
                            // With a starting quantity of 1, both amounts equal the unit price, so
                            // the price is written as the amount.
                            decimal inAmt = isUnitFactor == true ? item.big_inprc : item.in_prc;
                            if (price != null && price > 0)
                            {

                                dgv.Rows[iRowIndex].Cells[orgAmt_ColName].Value = this.ConvertAmt(price);
                            }
                            else
                            {
                                dgv.Rows[iRowIndex].Cells[orgAmt_ColName].Value = this.ConvertAmt(inAmt);
                            }
                            decimal subAmt = isUnitFactor == true ? item.big_inprc : item.in_prc;
                            if (price != null && price > 0)
                            {

                                dgv.Rows[iRowIndex].Cells[subAmt_ColName].Value = this.ConvertAmt(price);
                            }
                            else
                            {
                                dgv.Rows[iRowIndex].Cells[subAmt_ColName].Value = this.ConvertAmt(subAmt);
                            }
                            // Big-unit sale price is big_saleprc, or sale_prc times unit_factor
                            // when big_saleprc is 0, with a factor of 0 counted as 1. Example:
                            // sale_prc 2.5 and unit_factor 12 give 30.
                            var itemSalePric = (isUnitFactor == true) ? (item.big_saleprc == 0 ? item.sale_prc * (item.unit_factor == 0 ? 1 : item.unit_factor) : item.big_saleprc) : item.sale_prc;
                            dgv.Rows[iRowIndex].Cells[salePri_ColName].Value = this.ConvertPrc(itemSalePric);
                            decimal? discount_rate = Utils.ToDecimal(1);
                            dgv.Rows[iRowIndex].Cells[zkRate_ColName].Value = this.ConvertOther(discount_rate);
                            dgv.Rows[iRowIndex].Cells[itemId_ColName].Value = item.item_id;
                            dgv.Rows[iRowIndex].Cells[itemInfo_ColName].Value = item;
                            // 0 marks a typed line that has no order line number.
                            dgv.Rows[iRowIndex].Cells[voucherSort_ColName].Value = 0;
                            dgv.Rows[iRowIndex].Cells[inputBar_ColName].Value = ctrNum; //输入码

                            // Birth-date and valid-date cells become editable only for items with
                            // valid_flag "1".
                            if (item.valid_flag == "1")
                            {
                                dgv.Rows[iRowIndex].Cells[validDays_ColName].Value = item.valid_days;
                                if (dgv.Rows[iRowIndex].Cells[birthDate_ColName] != null)
                                {
                                    dgv.Rows[iRowIndex].Cells[birthDate_ColName].ReadOnly = false;
                                }
                                if (dgv.Rows[iRowIndex].Cells[validDate_ColName] != null)
                                {
                                    dgv.Rows[iRowIndex].Cells[validDate_ColName].ReadOnly = false;
                                }
                            }
                            else
                            {
                                if (dgv.Rows[iRowIndex].Cells[birthDate_ColName] != null)
                                {
                                    dgv.Rows[iRowIndex].Cells[birthDate_ColName].ReadOnly = true;
                                }
                                if (dgv.Rows[iRowIndex].Cells[validDate_ColName] != null)
                                {
                                    dgv.Rows[iRowIndex].Cells[validDate_ColName].ReadOnly = true;
                                }
                            }

                            // status tells the finally block to move on to the quantity cell.
                            status = true;
                        }
                        else
                        {
                            // An unknown code gets the same remove-or-clear handling as the
                            // rejections above.
                            dgv.AllowUserToAddRows = false;//不增加行
                            if (iRowIndex > 0)
                            {
                                DGVRemoveRow(dgv, iRowIndex);
                            }
                            else
                            {
                                DGVDataRowClear(dgv, iRowIndex);
                                isGotoInput = true;
                            }
                        }
                    }
                }
                // From here on, every edit of a row with an item number reformats the edited cell
                // and recomputes both amounts and the discount from the current cell values.
                var goodsSubNo1 = dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].Value.ToStringEx(); //当前输入商品货号
                if (goodsSubNo1.ToStringEx() == "") return;
                decimal qty = Utils.ToDecimal(dgv.Rows[iRowIndex].Cells[inQty_ColName].Value); //当前输入商品数量
                #region 编辑数量
                if (iColIndex == dgv.Rows[iRowIndex].Cells[inQty_ColName].ColumnIndex)
                {
                    dgv.Rows[iRowIndex].Cells[inQty_ColName].Value = this.ConvertQty(qty);
                    status = true;
                }
                #endregion
                #region 编辑赠散数
                decimal giveinqty = Utils.ToDecimal(dgv.Rows[iRowIndex].Cells[giveQty_ColName].Value); //当前输入赠散数量
                if (iColIndex == dgv.Rows[iRowIndex].Cells[giveQty_ColName].ColumnIndex)
                {
                    dgv.Rows[iRowIndex].Cells[giveQty_ColName].Value = this.ConvertQty(giveinqty);
                    status = true;
                }
                #endregion
                #region 编辑实价
                decimal realPrc = Utils.ToDecimal(dgv.Rows[iRowIndex].Cells[realPrc_ColName].Value);
                if (iColIndex == dgv.Rows[iRowIndex].Cells[realPrc_ColName].ColumnIndex)
                {
                    dgv.Rows[iRowIndex].Cells[realPrc_ColName].Value = this.ConvertPrc(realPrc);
                    status = true;
                }
                #endregion
                #region 实价修改金额
                // Example: quantity 5 at real price 8 gives an amount of 40. With original price
                // 10 the original amount is 50 and the discount 0.8.
                decimal realAmt = qty * realPrc;//实价
                dgv.Rows[iRowIndex].Cells[subAmt_ColName].Value = this.ConvertAmt(realAmt);
                #endregion
                #region 编辑原价
                decimal orgPrc = Utils.ToDecimal(dgv.Rows[iRowIndex].Cells[orgPrc_ColName].Value);
                if (iColIndex == dgv.Rows[iRowIndex].Cells[orgPrc_ColName].ColumnIndex)
                {
                    dgv.Rows[iRowIndex].Cells[orgPrc_ColName].Value = this.ConvertPrc(orgPrc);
                    status = true;
                }
                #endregion
                #region 原价修改金额
                decimal orgAmt = qty * orgPrc;//原金额
                dgv.Rows[iRowIndex].Cells[orgAmt_ColName].Value = this.ConvertAmt(orgAmt);
                #endregion
                #region 修改零售价
                decimal salePric = Utils.ToDecimal(dgv.Rows[iRowIndex].Cells[salePri_ColName].Value);
                if (iColIndex == dgv.Rows[iRowIndex].Cells[salePri_ColName].ColumnIndex)
                {
                    dgv.Rows[iRowIndex].Cells[salePri_ColName].Value = this.ConvertPrc(salePric);
                    status = true;
                }
                #endregion
                #region 修改折扣
                decimal? newdiscount_rate = 1.00M;
                // A zero original price leaves the discount at 1.
                if (orgPrc != 0)
                {
                    newdiscount_rate = realPrc / orgPrc;
                }
                dgv.Rows[iRowIndex].Cells[zkRate_ColName].Value = this.ConvertOther(newdiscount_rate);
                #endregion
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // Focus moves after a short pause. Any error from changing the current cell while
                // the edit is ending is swallowed.
                Thread.Sleep(10);
                try
                {
                    // isGotoInput returns to the item-number cell of a cleared first row.
                    // Otherwise a successful edit steps from item number to quantity, then gift
                    // quantity, then real price.
                    if (isGotoInput)
                    {
                        if (iColIndex == dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].ColumnIndex)
                        {//录入货号
                            dgv.CurrentCell = dgv.Rows[iRowIndex].Cells[itemSubNo_ColName];
                            dgv.BeginEdit(true);
                        }
                    }
                    else if (status)
                    {
                        if (iColIndex == dgv.Rows[iRowIndex].Cells[itemSubNo_ColName].ColumnIndex)
                        {//录入货号
                            dgv.CurrentCell = dgv.Rows[iRowIndex].Cells[inQty_ColName];
                            dgv.BeginEdit(true);
                        }
                        else if (iColIndex == dgv.Rows[iRowIndex].Cells[inQty_ColName].ColumnIndex)
                        {//录入数量
                            dgv.CurrentCell = dgv.Rows[iRowIndex].Cells[giveQty_ColName];
                            dgv.BeginEdit(true);
                        }
                        else if (iColIndex == dgv.Rows[iRowIndex].Cells[giveQty_ColName].ColumnIndex)
                        {//录入赠散数量
                            dgv.CurrentCell = dgv.Rows[iRowIndex].Cells[realPrc_ColName];
                            dgv.BeginEdit(true);
                        }
                    }
                }
                catch
                {
                }
                isGotoInput = false;
                status = false;
            }
        }

        /// <summary>
        ///   删除一行 
        /// </summary>
        /// <param name="sender"> 事件来源 </param>
        /// <param name="e"> 事件参数 </param>
        private void btnDelRow_Click(object sender, EventArgs e)
        {
            // Under the strict by-order setting, deleting rows is refused whether or not an order
            // is loaded.
            if (this.IsCGInBySellSheet == "1")
            {
                MessageBoxEx.Show(this, "有采购订单时必须严格按照订单入库", "");
                return;
            }
            if (this.DGV.SelectedRows?.Count > 0)
            {
                // Only the first selected row is removed here; F6 removes all selected rows.
                this.DGV.Rows.Remove(this.DGV.SelectedRows[0]);
            }
        }

        /// <summary>
        ///   新增一行
        /// </summary>
        /// <param name="sender"> 事件来源 </param>
        /// <param name="e"> 事件参数 </param>
        private void btnNewRow_Click(object sender, EventArgs e)
        {
            if (this.IsCGInBySellSheet == "1")
            {
                MessageBoxEx.Show(this, "有采购订单时必须严格按照订单入库", "");
                return;
            }
            if (this.DGV.Rows?.Count > 0)
            {
                // No new row is added while the last row still has an empty item number, which is
                // the case when a placeholder row already exists.
                if (Utils.ToStringEx(this.DGV.Rows[this.DGV.Rows.Count - 1].Cells[itemSubNo_ColName].Value) == "")
                {
                    return;
                }
            }
            // Turning AllowUserToAddRows on appends the placeholder row. The loop then selects it
            // alone and opens its item-number cell for editing.
            this.DGV.AllowUserToAddRows = true;
            if (this.DGV.Rows?.Count > 0)
            {

                foreach (DataGridViewRow Row in this.DGV.Rows)
                {
                    if (Row.Index == this.DGV.Rows.Count - 1)
                    {
                        this.ActiveControl = this.DGV;
                        Row.Selected = true;
                        this.DGV.CurrentCell = Row.Cells[itemSubNo_ColName];
                        this.DGV.BeginEdit(true);
                    }
                    else
                    {
                        Row.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// 得到单身明细
        /// </summary>
        /// <returns></returns>
        private List<pi_detailResult> GetDetail()
        {
            // EndEdit commits a cell still being edited so its value is read here, and raises
            // DGV_CellEndEdit for that cell first.
            this.DGV.EndEdit();
            List<pi_detailResult> params1 = new List<pi_detailResult>();
            if (this.DGV.Rows?.Count > 0)
            {
                // sheet_sort numbers only the rows that are kept, starting at 1, so skipped rows
                // leave no gaps.
                int sheet_sort = 1;
                foreach (DataGridViewRow Row in this.DGV.Rows)
                {
                    // Rows without an item number, and below those with item id 0, such as the
                    // placeholder row or a cleared first row, are skipped.
                    if (Utils.ToStringEx(Row.Cells[itemSubNo_ColName].Value) == "")
                    {
                        continue;
                    }
                    string item_subno = Utils.ToStringEx(Row.Cells[itemSubNo_ColName].Value);
                    string item_barcode = Utils.ToStringEx(Row.Cells[itemBarcode_ColName].Value);
                    string item_name = Utils.ToStringEx(Row.Cells[itemName_ColName].Value);
                    string item_size = Utils.ToStringEx(Row.Cells[itemSize_ColName].Value);
                    decimal? in_qty = Utils.ToDecimal(Row.Cells[inQty_ColName].Value);//数量
                    string unitNo = Utils.ToStringEx(Row.Cells[unitNo_ColName].Value);//单位
                    decimal? give_qty = Utils.ToDecimal(Row.Cells[giveQty_ColName].Value);//赠散数量
                    decimal? org_prc = Utils.ToDecimal(Row.Cells[orgPrc_ColName].Value);//原价 
                    decimal? real_prc = Utils.ToDecimal(Row.Cells[realPrc_ColName].Value);//実价 
                    decimal? salePrc = Utils.ToDecimal(Row.Cells[salePri_ColName].Value);//零售价
                    decimal? org_amt = Utils.ToDecimal(Row.Cells[orgAmt_ColName].Value);//原金额
                    decimal zk_rate = Utils.ToDecimal(Row.Cells[zkRate_ColName].Value);//折扣
                    decimal sub_amt = Utils.ToDecimal(Row.Cells[subAmt_ColName].Value);//実金额

                    string birth_date = Utils.ToStringEx(Row.Cells[birthDate_ColName].Value);
                    // This reads the valid-date column, which is parsed below into valid_date.
                    string validDays = Utils.ToStringEx(Row.Cells[validDate_ColName].Value);

                    int item_id = Row.Cells[itemId_ColName].Value == null ? 0 : Row.Cells[itemId_ColName].Value.ToIntEx();

                    if (item_id == 0)
                    {
                        continue;
                    }
                    int voucher_sort = Row.Cells[voucherSort_ColName].Value.ToIntEx();//单据序号

                    // An empty pack-count cell counts as 1.
                    var maxpack = Row.Cells[maxPack_ColName].Value == null ? 1 : Utils.ToDecimal(Row.Cells[maxPack_ColName].Value);//内装数

                    var input_bar = Utils.ToStringEx(Row.Cells[inputBar_ColName].Value);//输入码

                    var memo = Utils.ToStringEx(Row.Cells[memo_ColName].Value);//备注
                    // The line amount is recomputed as quantity times real price instead of being
                    // read from the amount cell. A failing multiplication leaves 0.
                    decimal? mon = 0;
                    try
                    {
                        mon = in_qty * real_prc;
                    }
                    catch
                    {
                    }
                    DateTime? birthDate = null;
                    if (Utils.ToStringEx(birth_date) != "")
                    {
                        try
                        {
                            birthDate = birth_date.ToDateTimeEx();
                        }
                        catch
                        {
                        }
                    }

                    DateTime? validDate = null;
                    if (Utils.ToStringEx(validDays) != "")
                    {
                        try
                        {
                            validDate = validDays.ToDateTimeEx();
                        }
                        catch
                        {
                        }
                    }

                    // Base quantity: when the row shows the item's big barcode, the quantity is
                    // multiplied by the pack count. Example: 2 at pack 12 gives sub_qty 24, and
                    // sale_amt is sub_qty times the row's sale price.
                    decimal? sub_qty = in_qty;
                    bi_item item = this.bizItemInfo.QueryItemInfoNew(item_subno);
                    if (item != null)
                    {
                        if (item_barcode == item.big_barcode)
                        {
                            sub_qty = in_qty * maxpack;
                        }
                    }
                    // voucher_no is the order box text on every line and is empty for a free
                    // receipt. voucher_sort keeps the order line number, or falls back to
                    // sheet_sort for typed lines.
                    params1.Add(new pi_detailResult()
                    {
                        softid = SysPara.softid,
                        sheet_sort = sheet_sort,
                        item_id = item_id,
                        item_subno = item_subno,
                        item_name = item_name,
                        input_bar = input_bar,
                        item_barcode = item_barcode,
                        voucher_no = this.txtOrderNo.Text,
                        in_qty = in_qty,
                        sub_qty = sub_qty,
                        item_size = item_size,
                        org_prc = org_prc,
                        real_prc = real_prc,
                        sale_prc = salePrc,
                        sub_amt = mon,
                        sale_amt = sub_qty * salePrc,
                        birth_date = birthDate,
                        org_amt = org_amt,
                        valid_date = validDate,
                        zk_rate = zk_rate,
                        give_qty = give_qty,
                        unit_no = unitNo,
                        max_pack = maxpack,
                        m_memo = memo,
                        voucher_sort = voucher_sort == 0 ? sheet_sort : voucher_sort
                    });
                    sheet_sort++;
                }
            }
            return params1;
        }

        /// <summary>
        ///   保存
        /// </summary>
        /// <param name="sender"> 事件来源 </param>
        /// <param name="e"> 事件参数 </param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the receipt from GetDetail and sends it through AddPI. Nothing is sent
                // when the grid has no usable line.
                List<pi_detailResult> details = this.GetDetail();
                if (details?.Count > 0)
                {
                    // Under the no-order-no-receipt setting, a receipt without an order number is
                    // refused.
                    if (this.IsCGNoSellNotIn == "1" && this.txtOrderNo.Text.Trim() == "")
                    {
                        MessageBoxEx.Show(this, "无采购订货单时不能入库", "");
                        return;
                    }
                    PIInfo info = new PIInfo();
                    info.softid = SysPara.softid;
                    info.branch_jg = SysPara.BranchNo;
                    info.Trade = (int)SysPara.Trade;
                    info.Master = new pi_masterResult();
                    info.Master.softid = SysPara.softid;
                    // btnSaleMan_Click stores the handler in txtSaleMan.Tag as "id_name". Only the
                    // id part is sent, and "0" when no handler was chosen.
                    string deal_man = "0";
                    if (txtSaleMan.Tag != null)
                    {
                        string oper_man=Utils.ToStringEx(txtSaleMan.Tag);
                        if (oper_man.ToStringEx() != "")
                        {
                            deal_man = oper_man.Split('_')[0];
                        }
                    }
                    info.Master.deal_man = deal_man;
                    info.Master.oper_id = SysPara.operId;
                    info.Master.voucher_no = this.txtOrderNo.Text;
                    // The sheet total is the sum of the recomputed line amounts from GetDetail.
                    info.Master.sheet_amt = details.Sum(p => p.sub_amt);
                    info.Master.pos_frm = "PC";
                    info.Master.oper_date = this.dptOperDate.Value;
                    info.Master.pay_date = this.dateTimePicker1.Value;
                    // The remark always starts with "[PC]", added only once.
                    info.Master.m_memo = this.txtRemark.Text.StartsWith("[PC]") ? this.txtRemark.Text : ("[PC]" + this.txtRemark.Text);
                    // Supplier and warehouse are split from the "[code]name" combo text. Example:
                    // "[000101]Main" gives branch_no 000101 and branch_name Main.
                    string sup = this.cboSup.Text.ToStringEx();
                    if (sup != "")
                    {
                        string supNo = sup.Substring(1, sup.IndexOf(']') - 1);
                        string supName = sup.Substring(sup.IndexOf(']') + 1);
                        info.Master.sup_name = supName;
                        info.Master.sup_no = supNo;
                    }
                    string branch = this.cboBranchNo.Text.ToStringEx();
                    if (branch != "")
                    {
                        string branchNo = branch.Substring(1, branch.IndexOf(']') - 1);
                        string branchName = branch.Substring(branch.IndexOf(']') + 1);
                        info.Master.branch_no = branchNo;
                        info.Master.branch_name = branchName;
                    }

                    info.Details = details;

                    // On success the form is reset for the next receipt; on failure the service
                    // message is shown and the grid is kept.
                    Result result = this.bizCaiGou.AddPI(info);
                    if (result.bResult)
                    {
                        MessageBoxEx.Show(this, "入库成功,请在后台审核", "");
                        this.btnNew_Click(sender, e);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, result.errMsg, "");
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "没有输入单据的明细内容！", "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show(this, ex.Message, "");
            }
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmBuyInbound_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts call the button handlers directly, so the same guards apply as for clicks.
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
                case Keys.Escape:
                    this.btnCancel_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelSelRow_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes every selected row and confirms with a message. It is refused under the
                // strict by-order setting.
                if (this.IsCGInBySellSheet == "1")
                {
                    MessageBoxEx.Show(this, "有采购订单时必须严格按照订单入库", "");
                    return;
                }
                if (this.DGV.SelectedRows?.Count > 0)
                {
                    foreach (DataGridViewRow r in this.DGV.SelectedRows)
                    {
                        this.DGV.Rows.Remove(r);
                    }
                    MessageBoxEx.Show(this, "删除成功", "");
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择要删除的行", "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 批量修改数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellRowChgNum_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsCGInBySellSheet == "1")
                {
                    MessageBoxEx.Show(this, "有采购订单时必须严格按照订单入库", "");
                    return;
                }
                if (this.DGV.SelectedRows?.Count > 0)
                {
                    // FrmItemEdit returns the new quantity in Result when closed with Yes.
                    using (FrmItemEdit frm = new FrmItemEdit(OperType.批量修改数量, null, ""))
                    {
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            // Same over-10000 prompt as the quantity cell, shown only when
                            // IsNoMsgOverNum is true.
                            if (this.IsNoMsgOverNum && frm.Result > 10000)
                            {
                                if (MessageBoxEx.ShowQuestion(this, "数据过大，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                            // Each selected row gets the new quantity, both amounts and a discount
                            // of amount over original amount. Example: quantity 4 at original
                            // price 10 and real price 9 gives 40, 36 and 0.9. The discount is
                            // stored unformatted, unlike the other writers.
                            foreach (DataGridViewRow r in this.DGV.SelectedRows)
                            {
                                this.DGV.Rows[r.Index].Cells[inQty_ColName].Value = this.ConvertQty(frm.Result);
                                decimal orgPrc = 0;
                                if (this.DGV.Rows[r.Index].Cells[orgPrc_ColName].Value != null)
                                {
                                    orgPrc = Utils.ToDecimal(this.DGV.Rows[r.Index].Cells[orgPrc_ColName].Value);
                                }
                                decimal realPrc = 0;
                                if (this.DGV.Rows[r.Index].Cells[realPrc_ColName].Value != null)
                                {
                                    realPrc = Utils.ToDecimal(this.DGV.Rows[r.Index].Cells[realPrc_ColName].Value);
                                }
                                decimal orgAmt = frm.Result * orgPrc;
                                this.DGV.Rows[r.Index].Cells[orgAmt_ColName].Value = this.ConvertAmt(orgAmt);
                                decimal realAmt = frm.Result * realPrc;
                                this.DGV.Rows[r.Index].Cells[subAmt_ColName].Value = this.ConvertAmt(realAmt);
                                decimal discount_rate = 1;
                                // A zero original amount keeps the discount at 1.
                                if (orgAmt != 0)
                                {
                                    discount_rate = realAmt / orgAmt;
                                }
                                this.DGV.Rows[r.Index].Cells[zkRate_ColName].Value = discount_rate;
                            }
                            this.DGV.EndEdit();
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择要改数量的行", "");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// The grid reuses its editing controls across cells, so each handler is removed before
        /// being added to keep a single subscription. A reused text box can keep handlers from
        /// other columns, which is why every TextChanged handler checks the current column itself.
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {

                if (this.DGV.CurrentCell.RowIndex != -1)//-1表示没有选中行
                {
                    if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[unitNo_ColName].Index) //如果是单位列
                    {
                        // Only unit cells turned into combos by LoadDetail or DGV_CellEndEdit get
                        // the unit-change handler; single-unit text cells are skipped.
                        if (this.DGV.CurrentCell.EditType.Name == "DataGridViewComboBoxEditingControl") //如果当前的编辑列的编辑状态是DataGridViewComboBoxEditingControl，即combobox列
                        {
                            ((ComboBox)e.Control).SelectionChangeCommitted -= new
                            EventHandler(SelectedIndexChanged);
                            ((ComboBox)e.Control).SelectionChangeCommitted += new
                            EventHandler(SelectedIndexChanged); //添加事件
                        }
                    }
                    else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[inQty_ColName].Index) //如果是数量列
                    {
                        TextBox box = e.Control as TextBox;
                        if (box != null)
                        {
                            box.TextChanged -= new EventHandler(this.txtQty_TextChanged);
                            box.TextChanged += new EventHandler(this.txtQty_TextChanged);
                        }
                    }
                    else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[giveQty_ColName].Index)
                    {
                        TextBox box = e.Control as TextBox;
                        if (box != null)
                        {
                            box.TextChanged -= new EventHandler(this.txtGiveinQty_TextChanged);
                            box.TextChanged += new EventHandler(this.txtGiveinQty_TextChanged);
                        }
                    }
                    else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[realPrc_ColName].Index)
                    {
                        TextBox box = e.Control as TextBox;
                        if (box != null)
                        {
                            box.TextChanged -= new EventHandler(this.txtRealPrc_TextChanged);
                            box.TextChanged += new EventHandler(this.txtRealPrc_TextChanged);
                        }
                    }
                    else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[orgPrc_ColName].Index)
                    {
                        TextBox box = e.Control as TextBox;
                        if (box != null)
                        {
                            box.TextChanged -= new EventHandler(this.txtOrgPrc_TextChanged);
                            box.TextChanged += new EventHandler(this.txtOrgPrc_TextChanged);
                        }
                    }
                    else if (this.DGV.CurrentCell.ColumnIndex == this.DGV.Columns[salePri_ColName].Index)
                    {
                        TextBox box = e.Control as TextBox;
                        if (box != null)
                        {
                            box.TextChanged -= new EventHandler(this.txtSalePrc_TextChanged);
                            box.TextChanged += new EventHandler(this.txtSalePrc_TextChanged);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Checks the quantity on every keystroke. On rejection the text goes back to the cell's
        /// committed value, formatted, and is selected for retyping.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox box = sender as TextBox;
                if (box != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[inQty_ColName].Index) return;
                    decimal num = decimal.Zero;

                    int rowIndex = this.DGV.CurrentCell.RowIndex;
                    // While editing, the cell Value still holds the committed quantity, so it is
                    // the value to restore.
                    decimal qty = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[inQty_ColName].Value);

                    if (decimal.TryParse(box.Text, out num))
                    {
                        Log.WriteDebug($"入库 录入数量过大(超过10000)是否提示：{this.IsNoMsgOverNum} 录入数量:{num} ");
                        // Over 10000 needs confirmation when IsNoMsgOverNum is true. Negative,
                        // zero and non-numeric text are refused, and an empty box also fails
                        // TryParse and is reset.
                        if (this.IsNoMsgOverNum && num > 10000)
                        {
                            if (MessageBoxEx.ShowQuestion(this, "数据过大，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                Log.WriteDebug($"数据过大，是否继续？选择否");
                                box.Text = this.ConvertQty(qty);
                                box.SelectAll();
                                return;
                            }
                            else
                            {
                                Log.WriteDebug($"数据过大，是否继续？选择是");
                            }
                        }
                        if (num < 0)//负数不允许
                        {
                            MessageBoxEx.Show(this, "数量必须是正数字", "");
                            box.Text = this.ConvertQty(qty);
                            box.SelectAll();
                            return;
                        }
                        else if (num == 0)//0不允许
                        {
                            MessageBoxEx.Show(this, "数量必须是大于0的数字", "");
                            box.Text = this.ConvertQty(qty);
                            box.SelectAll();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "数量必须是数字", "");
                        box.Text = this.ConvertQty(qty);
                        box.SelectAll();
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// Same as the quantity check, except that 0 is allowed for the gift quantity.
        /// </summary>
        private void txtGiveinQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox box = sender as TextBox;
                if (box != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[giveQty_ColName].Index) return;
                    decimal num = decimal.Zero;

                    int rowIndex = this.DGV.CurrentCell.RowIndex;
                    decimal qty = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[giveQty_ColName].Value);

                    if (decimal.TryParse(box.Text, out num))
                    {
                        if (this.IsNoMsgOverNum && num > 10000)
                        {
                            if (MessageBoxEx.ShowQuestion(this, "数据过大，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                box.Text = this.ConvertQty(qty);
                                box.SelectAll();
                                return;
                            }
                        }
                        if (num < 0)
                        {
                            MessageBoxEx.Show(this, "赠散数必须是正数字", "");
                            box.Text = this.ConvertQty(qty);
                            box.SelectAll();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "赠散数必须是数字", "");
                        box.Text = this.ConvertQty(qty);
                        box.SelectAll();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Checks a typed real price in three stages. First it may not exceed realPrc1 when the
        /// supplier's is_inprclow is on. Then it is compared with the sale price under
        /// SheetItemCanSell: "0" refuses, "2" asks, and other values skip. Last, it may not be
        /// negative.
        /// </summary>
        private void txtRealPrc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox box = sender as TextBox;
                if (box != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[realPrc_ColName].Index) return;
                    decimal num = decimal.Zero;

                    var rowIndex = this.DGV.CurrentCell.RowIndex;
                    decimal orgprc = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[realPrc1_ColName].Value);
                    // The local qty holds the committed real price and is used to restore the
                    // text.
                    decimal qty = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[realPrc_ColName].Value);

                    // Example: with realPrc1 at 8 and the rule on, typing 8.5 is refused and the
                    // box returns to the committed price.
                    if (decimal.TryParse(box.Text, out num))
                    {
                        if (this.is_inprclow)
                        {
                            if (num > orgprc)
                            {
                                MessageBoxEx.Show(this, "该货商已启用入库时进价只能调低不能调高", "");
                                box.Text = this.ConvertPrc(qty);
                                box.SelectAll();
                                return;
                            }
                        }

                        decimal salePric = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[salePri_ColName].Value);
                        if (this.SheetItemCanSell == "0")   //禁止进价大于零售价
                        {
                            if (num > salePric)
                            {
                                MessageBoxEx.Show(this, "进价输入高于零售价!", "");
                                box.Text = this.ConvertPrc(qty);
                                box.SelectAll();
                                return;
                            }
                        }
                        else if (this.SheetItemCanSell == "2")  //提示，店员选择是否继续操作 “否”不修改
                        {
                            if (num > salePric)
                            {
                                if (MessageBoxEx.ShowQuestion(this, "进价输入高于零售价!是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    box.Text = this.ConvertPrc(qty);
                                    box.SelectAll();
                                    return;
                                }
                            }
                        }
                        if (num < 0)
                        {
                            MessageBoxEx.Show(this, "实价必须是正数字", "");
                            box.Text = this.ConvertPrc(qty);
                            box.SelectAll();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "实价必须是数字", "");
                        box.Text = this.ConvertPrc(qty);
                        box.SelectAll();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Only rejects non-numeric or negative original prices; there is no comparison with other
        /// prices.
        /// </summary>
        private void txtOrgPrc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox box = sender as TextBox;
                if (box != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[orgPrc_ColName].Index) return;
                    decimal num = decimal.Zero;

                    var rowIndex = this.DGV.CurrentCell.RowIndex;
                    decimal qty = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[orgPrc_ColName].Value);
                    if (decimal.TryParse(box.Text, out num))
                    {
                        if (num < 0)
                        {
                            MessageBoxEx.Show(this, "原价必须是正数字", "");
                            box.Text = this.ConvertPrc(qty);
                            box.SelectAll();
                            return;
                        }

                    }
                    else
                    {
                        MessageBoxEx.Show(this, "原价必须是数字", "");
                        box.Text = this.ConvertPrc(qty);
                        box.SelectAll();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Mirrors the real-price check from the other side: a new sale price below the row's real
        /// price is refused or confirmed under SheetItemCanSell.
        /// </summary>
        private void txtSalePrc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox box = sender as TextBox;
                if (box != null)
                {
                    if (this.DGV.CurrentCell.ColumnIndex != this.DGV.Columns[salePri_ColName].Index) return;
                    decimal num = decimal.Zero;

                    var rowIndex = this.DGV.CurrentCell.RowIndex;
                    decimal qty = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[salePri_ColName].Value);
                    decimal realPrc = Utils.ToDecimal(this.DGV.Rows[rowIndex].Cells[realPrc_ColName].Value);
                    if (decimal.TryParse(box.Text, out num))
                    {
                        if (num < 0)
                        {
                            MessageBoxEx.Show(this, "零售价必须是正数字", "");
                            box.Text = this.ConvertPrc(qty);
                            box.SelectAll();
                            return;
                        }
                        if (this.SheetItemCanSell == "0")//禁止
                        {
                            if (realPrc > num)
                            {
                                MessageBoxEx.Show(this, "进价输入高于零售价!", "");
                                box.Text = this.ConvertPrc(qty);
                                box.SelectAll();
                                return;
                            }
                        }
                        else if (this.SheetItemCanSell == "2")//2提示，店员选择是否继续操作
                        {
                            if (realPrc > num)
                            {
                                if (MessageBoxEx.ShowQuestion(this, "进价输入高于零售价!是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    box.Text = this.ConvertPrc(qty);
                                    box.SelectAll();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "零售价必须是数字", "");
                        box.Text = this.ConvertPrc(qty);
                        box.SelectAll();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 下拉框选中改变，修改单位修改原价、原实价、金额、折扣等
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Reacts to a committed unit choice. The combo index (0 small, 1 big, in the order the
            // items were added) drives ChangeUnitIndex, and a Leave handler detaches this handler
            // once the combo loses focus.
            ComboBox box = sender as ComboBox;
            var iRow = ((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex;//获取当前的行的索引
            ChangeUnitIndex(iRow, box.SelectedIndex);
            box.Leave -= new EventHandler(Combox_Leave);
            box.Leave += new EventHandler(Combox_Leave);
        }

        /// <summary>
        /// 切换单位
        /// </summary>
        /// <param name="iRow">行</param>
        /// <param name="num">  num为0表示为小单位  num为1表示为大单位</param>
        private void ChangeUnitIndex(int iRow, int num)
        {
            // Re-prices a row for the chosen unit while keeping its current discount. Barcode and
            // pack count switch, the original price becomes the last receipt price for that unit
            // or the item's list price, and the real price is that price times the discount.
            try
            {
                var aRow = this.DGV.Rows[iRow];  //获取对应的行
                bi_item item = aRow.Cells[itemInfo_ColName].Value as bi_item;
                var branch_No = "0000";
                var sup_No = "0000";
                string branch = cboBranchNo.Text.ToStringEx();
                if (branch != "")
                {
                    branch_No = branch.Substring(1, branch.IndexOf(']') - 1);
                }
                string sup = this.cboSup.Text.ToStringEx();
                if (sup != "")
                {
                    sup_No = sup.Substring(1, sup.IndexOf(']') - 1);
                }
                // An index other than 0 or 1, or a row without an item record, changes nothing.
                if (num == 0)//切换成小单位
                {
                    if (item != null)
                    {
                        decimal qty = 0; //当前输入商品数量
                        if (aRow.Cells[inQty_ColName].Value != null)
                        {
                            qty = Utils.ToDecimal(aRow.Cells[inQty_ColName].Value);
                        }
                        aRow.Cells[itemBarcode_ColName].Value = item.item_barcode;
                        aRow.Cells[maxPack_ColName].Value = this.ConvertOther(1);
                        var price = this.bizCaiGou.GetPIRealPrc(SysPara.softid, branch_No, item.item_id, sup_No, item.unit_no, PriEnum.入库价格);//当前供货商商品的上次采购入库价格
                        if (price == null || price == 0) aRow.Cells[orgPrc_ColName].Value = this.ConvertPrc(item.in_prc);
                        else aRow.Cells[orgPrc_ColName].Value = this.ConvertPrc(price);//当前小单位的进价
                        // realPrc1 follows the new original price, so the drop-only rule now
                        // compares against it.
                        aRow.Cells[realPrc1_ColName].Value = aRow.Cells[orgPrc_ColName].Value;
                        // Example: a big-unit price of 24 with discount 0.9 and quantity 2 gives a
                        // real price of 21.6, an original amount of 48 and an amount of 43.2.
                        var discount_rate = Utils.ToDecimal(aRow.Cells[zkRate_ColName].Value);
                        if (price == null || price == 0)
                        {
                            aRow.Cells[realPrc_ColName].Value = this.ConvertPrc(item.in_prc * discount_rate);
                        }
                        else
                        {
                            aRow.Cells[realPrc_ColName].Value = this.ConvertPrc(price * discount_rate);
                        }
                        // The sale price switches straight to sale_prc here, or to big_saleprc
                        // below, without the sale_prc times unit_factor fallback used when a line
                        // is first entered.
                        aRow.Cells[salePri_ColName].Value = this.ConvertPrc( item.sale_prc);
                        if (price == null || price == 0)
                        {
                            aRow.Cells[orgAmt_ColName].Value = this.ConvertAmt(qty * item.in_prc);
                        }
                        else
                        {
                            aRow.Cells[orgAmt_ColName].Value = this.ConvertAmt(qty * price);
                        }
                        if (price == null || price == 0)
                        {
                            aRow.Cells[subAmt_ColName].Value = this.ConvertAmt(qty * item.in_prc * discount_rate);
                        }
                        else
                        {
                            aRow.Cells[subAmt_ColName].Value = this.ConvertAmt(qty * price * discount_rate);
                        }
                    }
                }
                else if (num == 1)//切换成大单位
                {
                    if (item != null)
                    {
                        decimal qty = 0;//当前输入商品数量
                        if (aRow.Cells[inQty_ColName].Value != null)
                        {
                            qty = Utils.ToDecimal(aRow.Cells[inQty_ColName].Value);
                        }
                        aRow.Cells[itemBarcode_ColName].Value = item.big_barcode;
                        aRow.Cells[maxPack_ColName].Value = this.ConvertOther(item.unit_factor);
                        var price = this.bizCaiGou.GetPIRealPrc(SysPara.softid, branch_No, item.item_id, sup_No, item.maxunit_no, PriEnum.入库价格);//当前供货商商品的上次采购入库价格
                        if (price == null || price == 0) aRow.Cells[orgPrc_ColName].Value = this.ConvertPrc(item.big_inprc);
                        else aRow.Cells[orgPrc_ColName].Value = this.ConvertPrc(price);//当前大单位的进价
                        aRow.Cells[realPrc1_ColName].Value = aRow.Cells[orgPrc_ColName].Value;
                        var discount_rate = Utils.ToDecimal(aRow.Cells[zkRate_ColName].Value);
                        if (price == null || price == 0)
                        {
                            aRow.Cells[realPrc_ColName].Value = this.ConvertPrc(item.big_inprc * discount_rate);
                        }
                        else
                        {
                            aRow.Cells[realPrc_ColName].Value = this.ConvertPrc(price * discount_rate);
                        }
                        aRow.Cells[salePri_ColName].Value = this.ConvertPrc(item.big_saleprc);
                        if (price == null || price == 0)
                        {
                            aRow.Cells[orgAmt_ColName].Value = this.ConvertAmt(qty * item.big_inprc);
                        }
                        else
                        {
                            aRow.Cells[orgAmt_ColName].Value = this.ConvertAmt(qty * price);
                        }
                        if (price == null || price == 0)
                        {
                            aRow.Cells[subAmt_ColName].Value = this.ConvertAmt(qty * item.big_inprc * discount_rate);
                        }
                        else
                        {
                            aRow.Cells[subAmt_ColName].Value = this.ConvertAmt(qty * price * discount_rate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// The combo editing control is reused by the grid, so the handler is dropped here and
        /// added again by DGV_EditingControlShowing for the next unit cell.
        /// </summary>
        private void Combox_Leave(Object sender, EventArgs e)//离开combobox事件
        {
            ComboBox box = sender as ComboBox;
            box.SelectionChangeCommitted -= new EventHandler(SelectedIndexChanged);
        }


        /// <summary>
        /// Re-filters the cached suppliers for the new warehouse with the same link rules as
        /// LoadSup, without a new query. It runs on the UI thread, so the controls are used
        /// directly.
        /// </summary>
        private void cboBranchNo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CboClear(this.cboSup);
            if (this.sups?.Count > 0)
            {
                List<bi_sup> lstsup = new List<bi_sup>();
                lstsup.Clear();
                //1.得到供应商的集合
                //2.得到供应商对应仓库的集合

                //3.如果供应商对应仓库集合的仓库是* 则直接加入供应商的集合
                //4.如果供应商对应仓库集合的仓库是选择的仓库，则加入供应商的集合 
                //5.如果供应商对应仓库集合的仓库不是选择的仓库，则不加入供应商的集合 
                if (this.supbranch?.Count > 0)
                {
                    string branch = this.cboBranchNo.Text;
                    if (branch.ToStringEx() != "")
                    {
                        string branchNo = branch.Substring(1, branch.IndexOf(']') - 1);
                        string branchNo1 = branchNo;
                        if (branchNo.Length > 4)
                            branchNo1 = branchNo.Substring(0, 4);
                        foreach (var item in this.sups)
                        {
                            bi_sup_branch bsb = supbranch.Find(p => p.sup_no == item.sup_no && (p.branch_jg == "*" || p.branch_jg == branchNo1)) ?? supbranch.Find(p => p.sup_no == item.sup_no);
                            if (bsb == null)
                            {
                                lstsup.Add(item);
                            }
                            else
                            {
                                if (bsb.branch_jg == "*" || bsb.branch_jg == branchNo1)
                                {
                                    lstsup.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        lstsup.AddRange(this.sups);
                    }
                }
                else
                {
                    lstsup.AddRange(this.sups);
                }
                foreach (var item in lstsup)
                {
                    string t = "[" + item.sup_no + "]" + item.sup_name;
                    SetCboValue(this.cboSup, t);
                }
                if (this.cboSup.Items.Count > 0)
                {
                    this.cboSup.SelectedIndex = 0;
                    // is_inprclow follows the new first supplier, matching the reset selection.
                    var attr = lstsup[0].is_inprclow.ToStringEx() == "" ? "0" : lstsup[0].is_inprclow.ToStringEx();
                    this.is_inprclow = attr == "1" ? true : false;
                }
                // Puts the current row back into editing at its item-number cell.
                if (this.DGV.CurrentCell != null)
                {
                    int rowIndex = this.DGV.CurrentCell.RowIndex;
                    foreach (DataGridViewRow Row in this.DGV.Rows)
                    {
                        Row.Selected = false;
                    }
                    this.DGV.Rows[rowIndex].Selected = true;
                    this.DGV.CurrentCell = this.DGV.Rows[rowIndex].Cells[itemSubNo_ColName];
                    this.DGV.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// 浏览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetOrder_Click(object sender, EventArgs e)
        {
            // FrmSelPO picks an order, starting from any number already typed. A confirmed choice
            // is loaded by replaying an Enter key through txtOrderNo_KeyDown.
            string sheetNo = this.txtOrderNo.Text;
            using (FrmSelPO frm = new FrmSelPO(sheetNo))
            {
                frm.TopMost = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.txtOrderNo.Text = frm.sheetNo;
                    KeyEventArgs Ktea = new KeyEventArgs(Keys.Enter);
                    this.txtOrderNo_KeyDown(this.txtOrderNo, Ktea);
                }
            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmBuyInbound_Load(object sender, EventArgs e)
        {
            // Sets up the shared date picker as a child of the form. It is hidden whenever the
            // grid scrolls so it never sits over the wrong cell.
            this.DGV.Scroll += (object s, ScrollEventArgs e2) =>
            {
                _dtptime.Visible = false;
            };
            this.Controls.Add(_dtptime);
            _dtptime.Visible = false;
            _dtptime.Font = new Font(this.DGV.Font.FontFamily, this.DGV.Font.Size, this.DGV.Font.Style);
            _dtptime.Format = DateTimePickerFormat.Custom;
            _dtptime.CustomFormat = "yyyy-MM-dd";
            try
            {
                //日期Picker控件关闭事件
                _dtptime.CloseUp += (object o, EventArgs e4) =>
                    {
                        // On close-up, the picked date is written into the cell held in Tag and
                        // the edit is committed.
                        DateTimePicker _dtp = (o as DateTimePicker);
                        DataGridViewCell _CellTemp = (_dtp.Tag as DataGridViewCell);
                        if (_CellTemp != null)
                        {
                            _CellTemp.Value = _dtp.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            _CellTemp.DataGridView.EndEdit();
                            _dtp.Visible = false;
                            try
                            {
                                // For items with valid_flag "1" the other date follows from
                                // valid_days. With 30 days, picking a birth date sets the valid
                                // date 30 days later, and picking a valid date sets the birth date
                                // 30 days earlier. Errors here are ignored.
                                var item = _CellTemp.DataGridView.Rows[_CellTemp.RowIndex].Cells[itemInfo_ColName].Value as bi_item;
                                if (item != null && item.valid_flag == "1")
                                {
                                    int days = item.valid_days.ToIntEx();//保质期
                                    if (_CellTemp.DataGridView.Columns[_CellTemp.ColumnIndex].Name == birthDate_ColName)//生产日期修改 则有效日期也需要修改
                                    {
                                        var vpDate = _dtp.Value.AddDays(days);
                                        _CellTemp.DataGridView.Rows[_CellTemp.RowIndex].Cells[validDate_ColName].Value = vpDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    else if (_CellTemp.DataGridView.Columns[_CellTemp.ColumnIndex].Name == validDate_ColName)//有效日期修改 则生产日期也需要修改
                                    {
                                        var vpDate = _dtp.Value.AddDays(days * -1);
                                        _CellTemp.DataGridView.Rows[_CellTemp.RowIndex].Cells[birthDate_ColName].Value = vpDate.ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    };
                // Clicks on date cells open the picker through DGV_CellClick.
                this.DGV.CellClick += DGV_CellClick;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Opens the picker for clicks on birth-date or valid-date cells when the row has no item
        /// record yet or its item has valid_flag "1". Header clicks, with index -1, are ignored.
        /// </summary>
        private void DGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            DataGridView dgv = sender as DataGridView;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {

            }
            else if (dgv.Columns[e.ColumnIndex].Name == birthDate_ColName || dgv.Columns[e.ColumnIndex].Name == validDate_ColName)
            {
                var item = this.DGV.Rows[e.RowIndex].Cells[itemInfo_ColName].Value as bi_item;
                if (item == null || item.valid_flag == "1")
                {
                    SelectedDate(dgv.CurrentCell);
                }
            }
        }

        /// <summary>
        /// Moves the picker over the cell. The grid-relative cell rectangle goes to screen and then
        /// to form coordinates, because the picker is a child of the form, not the grid.
        /// </summary>
        private void SelectedDate(DataGridViewCell currentCell)
        {
            try
            {
                // Tag stays null until the end, so a close-up during setup writes to no cell.
                this._dtptime.Tag = null;
                _dtptime.Format = DateTimePickerFormat.Custom;
                _dtptime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                DataGridView dgv = currentCell.DataGridView;
                Rectangle rect = this.RectangleToClient(dgv.RectangleToScreen(dgv.GetCellDisplayRectangle(currentCell.ColumnIndex, currentCell.RowIndex, true)));
                // LostFocus is attached once per call and hides the picker when focus leaves it.
                _dtptime.LostFocus -= Dtptime_LostFocus;
                _dtptime.LostFocus += Dtptime_LostFocus;
                _dtptime.Location = rect.Location;
                _dtptime.Size = rect.Size;
                this._dtptime.BringToFront();
                if (dgv.Columns[currentCell.ColumnIndex].Name == birthDate_ColName)
                {
                    // Starts from the cell's date, or the current time for an empty cell. This
                    // format shows hours, minutes and seconds, unlike the date-only format set in
                    // Load.
                    _dtptime.Value = currentCell.OwningRow.Cells[birthDate_ColName].Value == null ? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) : Convert.ToDateTime(currentCell.OwningRow.Cells[birthDate_ColName].Value);
                }
                else if (dgv.Columns[currentCell.ColumnIndex].Name == validDate_ColName)
                {
                    _dtptime.Value = currentCell.OwningRow.Cells[validDate_ColName].Value == null ? Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) : Convert.ToDateTime(currentCell.OwningRow.Cells[validDate_ColName].Value);
                }
                _dtptime.Visible = true;
                _dtptime.BringToFront();
                _dtptime.Focus();
                _dtptime.Tag = currentCell;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        private void Dtptime_LostFocus(object sender, EventArgs e)
        {
            _dtptime.Visible = false;
        }

        /// <summary>
        /// Updates is_inprclow from the chosen supplier's record in the cached list, so the
        /// real-price drop-only check follows the supplier shown in the combo. It then returns
        /// editing to the current row's item-number cell.
        /// </summary>
        private void cboSup_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string supNo = string.Empty;
                ComboBox box = sender as ComboBox;
                if (box != null)
                {
                    string sup = box.Text.ToStringEx();
                    if (sup != "")
                    {
                        supNo = sup.Substring(1, sup.IndexOf(']') - 1);
                    }

                    if (this.sups?.Count > 0 && supNo.ToStringEx()!="")
                    {
                        bi_sup sel_sup = this.sups.Find(p => p.sup_no == supNo);
                        if(sel_sup != null)
                        {
                            var attr = sel_sup.is_inprclow.ToStringEx() == "" ? "0" : sel_sup.is_inprclow.ToStringEx();

                            this.is_inprclow = attr == "1" ? true : false;
                        }
                    }
                }
                if (this.DGV.CurrentCell != null)
                {
                    int rowIndex = this.DGV.CurrentCell.RowIndex;
                    foreach (DataGridViewRow Row in this.DGV.Rows)
                    {
                        Row.Selected = false;
                    }
                    this.DGV.Rows[rowIndex].Selected = true;
                    this.DGV.CurrentCell = this.DGV.Rows[rowIndex].Cells[itemSubNo_ColName];
                    this.DGV.BeginEdit(true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 经手人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // Opens FrmSaleMan with the warehouse's first four characters and the current handler,
            // then stores the pick in txtSaleMan.Tag as "id_name". Example: Tag "15_A" passes id
            // 15 and name A, and a Tag without "_" passes only the id.
            try
            {
                string oper_id = string.Empty;
                string oper_name = string.Empty;
                var branch_No = "0000";
                string branch = cboBranchNo.Text.ToStringEx();
                if (branch != "")
                {
                    // "[000101]Main" gives "000101" and then "0001". With no warehouse selected,
                    // the code stays "0000".
                    branch_No = branch.Substring(1, branch.IndexOf(']') - 1);
                    //only 4
                    branch_No = branch_No.Substring(0, 4);
                }
                if (txtSaleMan.Tag != null)
                {
                    string oper_man=Utils.ToStringEx(this.txtSaleMan.Tag);
                    if (oper_man.ToStringEx() != "")
                    {
                        var strs = oper_man.Split('_');
                        if (strs?.Length == 2)
                        {
                            oper_id = strs[0];
                            oper_name = strs[1];
                        }
                        else if (strs?.Length == 1)
                        {
                            oper_id = strs[0];
                        }
                    }
                }
                using (FrmSaleMan frm = new FrmSaleMan(oper_name, oper_id, branch_No))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        sys_operResult soperRst = frm.Sys_OperResult;
                        if (soperRst != null)
                        {
                            this.txtSaleMan.Text = soperRst.oper_name ;
                            this.txtSaleMan.Tag = soperRst.oper_id + "_" + soperRst.oper_name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        #endregion 私有函数
    }
}
