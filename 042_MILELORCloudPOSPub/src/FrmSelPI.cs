/*
 * Lets the user pick one recently approved receipt slip from a grid and returns its sheet number
 * to the caller. When the form is shown, it loads number-format settings and the supplier,
 * supplier-branch and branch lookup lists, then queries approved master records on a background
 * task. AddDGV moves that data onto the UI thread and filters it by return flag, approval flag,
 * age and the current branch's supplier links; AddDGV2 then writes the rows newest first and
 * preselects the incoming sheetNo. OK, Enter or a double-click stores the selected sheet number
 * back in sheetNo and closes with DialogResult.OK, while Cancel or Esc closes with
 * DialogResult.No.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmSelPI : FrmBaseNew
    {
        private BizCaiGou bizCaiGou = new BizCaiGou();
        private BizBranchInfo bizBranchInfo = new BizBranchInfo();
        private BizBrand bizBrand = new BizBrand();
        private BizSysOper bizSysOper = new BizSysOper();

        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheetNo { get;  set; }
        
        /// <summary>
        /// 商品数量小数长度
        /// </summary>
        public int decimals_length { get; private set; } = 2;

        /// <summary>
        /// 商品价格小数长度
        /// </summary>
        public int price_length { get; private set; } = 2;

        /// <summary>
        /// 其它数值类型小数长度
        /// </summary>
        public int other_length { get; private set; } = 2;

        /// <summary>
        /// 积分类型是否太多就按积分类型显示不提示
        /// </summary>
        public bool IsNoMsgOverNum { get; private set; } = false;

        /// <summary>
        /// 进销存采购初始化时的价格是否等于 建议售价 还是 销售价格
        /// </summary>
        public bool IsPISalePric { get; private set; } = false;


        /// <summary>
        /// Supplier list used by AddDGV2 to turn sup_no into sup_name; it stays empty until
        /// FrmSelPI_Shown fills it.
        /// </summary>
        List<bi_sup> sups = new List<bi_sup>();
        /// <summary>
        /// Branch list used by AddDGV2 to turn branch_no into branch_name.
        /// </summary>
        List<bi_branch> brands = new List<bi_branch>();
        /// <summary>
        /// 供应商所属机构列表
        /// </summary>
        List<bi_sup_branch> supbranch = new List<bi_sup_branch>();




        #region 进销存设置
        /// <summary>
        /// 加载变量
        /// </summary>
        private void LoadVar()
        {
            // Each setting overrides its default of 2 only when the stored value is non-blank, so
            // a missing key keeps the default.
            string tmp = "";
            tmp = BizSystem.GetValue(SysIds.decimals_length, false);
            if (Utils.ToStringEx(tmp, true) != "")
            {
                decimals_length = Utils.ToIntEx(tmp);
            }

            tmp = BizSystem.GetValue(SysIds.price_length, false);
            if (Utils.ToStringEx(tmp, true) != "")
            {
                price_length = Utils.ToIntEx(tmp);
            }

            tmp = BizSystem.GetValue(SysIds.other_length, false);
            if (Utils.ToStringEx(tmp, true) != "")
            {
                other_length = Utils.ToIntEx(tmp);
            }

            // Only the exact string "1" turns this on; any other value, including blank, leaves it
            // false.
            IsNoMsgOverNum = BizSystem.GetValue(SysIds.IsNoMsgOverNum, false) == "1"; 

            // The test is inverted compared with the line above: any value other than "1",
            // including blank, makes this true.
            IsPISalePric = BizSystem.GetValue(SysIds.IsPISalePric, false) != "1"; 
        }
        #endregion
        
        /// <summary>
        /// A non-blank _sheetNo makes AddDGV2 select the matching row instead of the first one.
        /// </summary>
        public FrmSelPI(string _sheetNo)
        {
            InitializeComponent();
            sheetNo = _sheetNo;
        }


        #region 窗口打开
        /// <summary>
        /// 窗口打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSelPI_Shown(object sender, EventArgs e)
        {
            try
            {
                #region  以前的显示设置

                // The settings and lookup lists load synchronously on the UI thread before the
                // background query starts, so sups, brands and supbranch are ready by the time
                // AddDGV2 reads them.
                LoadVar();

                supbranch = BizSup.GetSupBranch();

                bi_supParam param = new bi_supParam();
                param.softid = SysPara.softid;
                param.pageIndex = 1;
                // Asks for page 1 with 9999 rows so that all suppliers come back in one call for
                // name lookup.
                param.pageSize = 9999;
                sups = bizBrand.GetSupList(param);

                brands = bizBranchInfo.GetLst(SysPara.softid);
                
                // Clears the grid before the query, so rows from an earlier load do not mix with
                // the new ones.
                DGVClear();
                //页面加载默认加载已审核的单据
                PosOrderParam param5 = new PosOrderParam();
                param5.softid = SysPara.softid;
                param5.appFlag = "1";//审核标志 0 未审核 1 审核
                param5.branchNo = SysPara.BranchNo;

                // The master query runs off the UI thread so the form stays responsive; UI work
                // inside it goes through Invoke, and its own exceptions are logged rather than
                // passed to the outer catch, which only covers the setup above.
                Task.Factory.StartNew(() =>
                {   
                    try
                    {
                    Result result = bizCaiGou.SelectMaster(param5);
                    if (result.bResult)
                    {
                        List<pi_masterResult> data = JsonHelp.ToObject<List<pi_masterResult>>(Utils.ToStringEx(result.oResult));
                        AddDGV(data);
                    }
                    else
                    { 
                        // The message box must be shown through Invoke because this code runs on a
                        // worker thread.
                        this.Invoke(new ThreadStart(delegate { MessageBoxEx.Show(result.errMsg, "", false); }));
                    }

                    // Runs whether or not the query succeeded, so the grid gets keyboard focus and
                    // Enter and Esc work at once.
                    this.Invoke(new ThreadStart(delegate
                    {
                        this.Activate();
                        this.ActiveControl = DGV;
                    }));
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                });
                #endregion
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Filters the master records and hands them to AddDGV2. When called from the worker task,
        /// it re-enters itself on the grid's thread first, so the filtering and every grid change
        /// happen on the UI thread.
        /// </summary>
        private void AddDGV(List<pi_masterResult> param)
        {
            try
            {

                if (DGV.InvokeRequired)
                {
                DGV.Invoke(new ThreadStart(delegate
                {
                     AddDGV(param);
                }));
                }
                else 
                {
                    // Keeps rows that are not returned (ret_flag "2"), are approved, and were
                    // operated no more than one calendar month ago. For example, a slip from 40
                    // days ago is dropped and one from 20 days ago is kept.
                    if (param != null) { param = param.FindAll(p => p.ret_flag != "2" && p.approve_flag == "1" && p.oper_date >= DateTime.Now.AddMonths(-1)); } 

                    if (param?.Count > 0)
                    {
                        // Branch "0000" sees every filtered slip; any other branch sees only slips
                        // whose supplier is linked to it. If supbranch is empty for such a branch,
                        // no rows are added.
                        if(SysPara.BranchNo != "0000")
                        {
                            if (supbranch?.Count > 0)
                            {
                                // A link matches when its branch_jg starts with the current branch
                                // number or is "*" or "%". For example, with BranchNo "0101", the
                                // values "0101", "010102" and "*" match, but "0102" does not.
                                List<bi_sup_branch> meSupBranch = supbranch.FindAll(p => p.branch_jg.StartsWith(SysPara.BranchNo) || p.branch_jg == "*" || p.branch_jg=="%");

                                if (meSupBranch?.Count > 0 && param?.Count > 0)
                                {
                                    List< pi_masterResult > rdata = new List<pi_masterResult>();  
                                    foreach (pi_masterResult item in param)
                                    {
                                        // A slip is kept when at least one matching link has the
                                        // same sup_no, so several links to one supplier do not add
                                        // the slip twice.
                                        if(meSupBranch.Find(p=>p.sup_no==item.sup_no)!=null)
                                        {
                                            rdata.Add(item);                                             
                                        }
                                    }

                                    AddDGV2(rdata);
                                }
                            }
                        }
                        else
                        {
                           AddDGV2(param); 
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one row per record, newest oper_date first, and fills in display names from the
        /// lookup lists. A supplier, branch or ret_flag with no match leaves that cell empty.
        /// </summary>
        private void AddDGV2(List<pi_masterResult> param)
        { 
            if (param?.Count > 0)
            {
               foreach (pi_masterResult item in param.OrderByDescending(p => p.oper_date))
                { 
                    int num = DGV.Rows.Add();

                    //退货标志
                    if (item.ret_flag == "1") { DGV.Rows[num].Cells["col_ret_flag"].Value = "部分退货"; }
                    else if (item.ret_flag == "0") { DGV.Rows[num].Cells["col_ret_flag"].Value = "未退货"; }
                    DGV.Rows[num].Cells["col_sheet_no"].Value = item.sheet_no;
                    DGV.Rows[num].Cells["col_sup_no"].Value = item.sup_no;

                    if (sups?.Count > 0)
                    {
                        bi_sup item1 = sups.Find(p => p.sup_no == item.sup_no);
                        if (item1 != null) { DGV.Rows[num].Cells["col_sup_name"].Value = item1.sup_name; }
                    }

                    if (brands?.Count > 0)
                    {
                        bi_branch item1 = brands.Find(p => p.branch_no == item.branch_no);
                        if (item1 != null) { DGV.Rows[num].Cells["col_branch_name"].Value = item1.branch_name; }
                    }

                    // The amount always uses 2 decimals, no matter what the loaded length settings
                    // say.
                    DGV.Rows[num].Cells["col_sheet_amt"].Value = ConvertAmt(item.sheet_amt);

                    // An oper_id of "0" or blank is shown as unsigned; any other id is resolved to
                    // a person's name.
                    if (item.oper_id == "0" || Utils.ToStringEx(item.oper_id, true) == "")
                    { DGV.Rows[num].Cells["col_oper_name"].Value = "未签名"; }
                    else
                    {DGV.Rows[num].Cells["col_oper_name"].Value = BizSysOper.GetSaleManName(item.oper_id);}

                    if (item.deal_man == "0" || Utils.ToStringEx(item.deal_man, true) == "")
                    { DGV.Rows[num].Cells["col_deal_man_name"].Value = "未签名"; }
                    else
                    { DGV.Rows[num].Cells["col_deal_man_name"].Value = BizSysOper.GetSaleManName(item.deal_man); }

                   
                   DGV.Rows[num].Cells["col_oper_date"].Value = item.oper_date;
                   DGV.Rows[num].Cells["col_approve_date"].Value = item.approve_date;
                   DGV.Rows[num].Cells["col_pay_date"].Value = item.pay_date;
                   DGV.Rows[num].Cells["col_m_memo"].Value = item.m_memo;
                }

                // Safe to index row 0 here because at least one row was just added. This gives a
                // default selection when sheetNo is blank or has no match.
                DGV.Rows[0].Selected = true;
                if (Utils.ToStringEx(sheetNo, true) != "")
                {
                    // Sheet numbers are compared as exact strings; the first matching row replaces
                    // the default selection.
                    foreach (DataGridViewRow item  in DGV.Rows)
                    {
                        string sno = Utils.ToStringEx(item.Cells["col_sheet_no"].Value);
                        if (sheetNo == sno)
                        {
                            DGV.ClearSelection();
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 清空DGV
        /// </summary>
        private void DGVClear()
        {
            // Clears the grid through Invoke when called off the UI thread, so it can be called
            // from either thread.
            if (DGV.InvokeRequired)
            {
                DGV.Invoke(new ThreadStart(delegate
                {
                    DGV.Rows.Clear();
                }));
            }
            else
            {
                DGV.Rows.Clear();
            }
        }
        /// <summary>
        /// 字符串转换为数量类型
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private string ConvertQty(object o)
        {
            // A null input is formatted as "0"; otherwise its string form is rounded or padded to
            // decimals_length places by Utils.ToStringAmt. ConvertPrc and ConvertOther below work
            // the same way with their own lengths.
            string value = "0";
            if (o != null) value = Utils.ToStringEx(o);

            value = Utils.ToStringAmt(value, decimals_length);
            return value;
        }
        /// <summary>
        /// 字符串转换为价格类型
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private string ConvertPrc(object o)
        {
            string value = "0";
            if (o != null) value = Utils.ToStringEx(o);

            value = Utils.ToStringAmt(value, price_length);
            return value;
        }
        /// <summary>
        /// 字符串转换为其他类型
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private string ConvertOther(object o)
        {
            string value = "0";
            if (o != null) value = Utils.ToStringEx(o);

            value = Utils.ToStringAmt(value, other_length);
            return value;
        }
        /// <summary>
        /// 字符串转换为金额类型
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private string ConvertAmt(object o)
        {
            // Uses the same scheme as ConvertQty but with a fixed 2 decimals, which is what the
            // sheet amount column shows.
            string value = "0";
            if (o != null) value = Utils.ToStringEx(o);

            value = Utils.ToStringAmt(value, 2);
            return value;
        }

        #endregion

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No, not Cancel, is the result that tells the caller nothing was picked; sheetNo
            // keeps the value the form was opened with.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 点击确定即返回选中的入库单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With FullRowSelect, the first selected row is the chosen slip. Its sheet number
            // overwrites sheetNo so the caller can read it after the dialog closes.
            if (DGV.SelectedRows?.Count>0)
            {  
                sheetNo = Utils.ToStringEx(DGV.SelectedRows[0].Cells["col_sheet_no"].Value);
                this.DialogResult = DialogResult.OK;
                this.Close();
            } 
            else
            {
                MessageBoxEx.Show(this, "没有选中入库单", "", false);
            }
        }

        /// <summary>
        /// The form routes Enter to OK and Esc to Cancel. Both handlers ignore their event
        /// arguments, so null is passed.
        /// </summary>
        private void FrmSelPI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(sender, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, null);
            }
        }

        /// <summary>
        /// 双击DGV
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DGV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on any cell, header cells included, confirms the current selection
            // just as the OK button does.
            btnOK_Click(sender, null);
        }

        #region 窗体设计器生成的代码

        private IContainer components = null;

        private Panel panel1;
        private Bntex btnCancel;
        private Bntex btnOK;
        private DataGridView DGV;
        private DataGridViewTextBoxColumn col_ret_flag;
        private DataGridViewTextBoxColumn col_sheet_no;
        private DataGridViewTextBoxColumn col_sup_no;
        private DataGridViewTextBoxColumn col_sup_name;
        private DataGridViewTextBoxColumn col_branch_name;
        private DataGridViewTextBoxColumn col_sheet_amt;
        private DataGridViewTextBoxColumn col_oper_name;
        private DataGridViewTextBoxColumn col_deal_man_name;
        private DataGridViewTextBoxColumn col_oper_date;
        private DataGridViewTextBoxColumn col_approve_date;
        private DataGridViewTextBoxColumn col_pay_date;
        private DataGridViewTextBoxColumn col_m_memo;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only on explicit disposal; the base form then
            // releases its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.btnCancel = new Bntex();
            this.btnOK = new Bntex();
            this.DGV = new DataGridView();
            this.col_ret_flag = new DataGridViewTextBoxColumn();
            this.col_sheet_no = new DataGridViewTextBoxColumn();
            this.col_sup_no = new DataGridViewTextBoxColumn();
            this.col_sup_name = new DataGridViewTextBoxColumn();
            this.col_branch_name = new DataGridViewTextBoxColumn();
            this.col_sheet_amt = new DataGridViewTextBoxColumn();
            this.col_oper_name = new DataGridViewTextBoxColumn();
            this.col_deal_man_name = new DataGridViewTextBoxColumn();
            this.col_oper_date = new DataGridViewTextBoxColumn();
            this.col_approve_date = new DataGridViewTextBoxColumn();
            this.col_pay_date = new DataGridViewTextBoxColumn();
            this.col_m_memo = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.btnOK)).BeginInit();
            ((ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new Size(107, 25);
            this.lblTitle.Text = "入库单查询";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(2, 511);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(796, 100);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.BorderType = DockStyle.None;
            this.btnCancel.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = Color.FromArgb(255, 128, 0);
            this.btnCancel.ButtonLostColor = Color.FromArgb(255, 128, 0);
            this.btnCancel.ButtonText = "关闭(Esc)";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = Color.Green;
            this.btnCancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new Point(642, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(101, 47);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = Color.Transparent;
            this.btnOK.BorderType = DockStyle.None;
            this.btnOK.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnOK.ButtonGotColor = Color.FromArgb(13, 202, 220);
            this.btnOK.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btnOK.ButtonText = "确定(Enter)";
            this.btnOK.CardNo = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.EnterColor = Color.Green;
            this.btnOK.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.HotKey = "";
            this.btnOK.IsPay = "0";
            this.btnOK.Location = new Point(528, 30);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(101, 47);
            this.btnOK.TabIndex = 76;
            this.btnOK.TabStop = false;
            this.btnOK.Tag = "";
            this.btnOK.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.BackgroundColor = Color.White;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("微软雅黑", 9F);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = headerStyle;
            this.DGV.ColumnHeadersHeight = 40;
            this.DGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Columns.AddRange(new DataGridViewColumn[] {
                this.col_ret_flag,
                this.col_sheet_no,
                this.col_sup_no,
                this.col_sup_name,
                this.col_branch_name,
                this.col_sheet_amt,
                this.col_oper_name,
                this.col_deal_man_name,
                this.col_oper_date,
                this.col_approve_date,
                this.col_pay_date,
                this.col_m_memo});
            this.DGV.Dock = DockStyle.Fill;
            this.DGV.Location = new Point(2, 52);
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DGV.Size = new Size(796, 459);
            this.DGV.TabIndex = 3;
            this.DGV.CellDoubleClick += new DataGridViewCellEventHandler(this.DGV_CellDoubleClick);
            // 
            // col_ret_flag
            // 
            this.col_ret_flag.HeaderText = "退货状态";
            this.col_ret_flag.Name = "col_ret_flag";
            this.col_ret_flag.ReadOnly = true;
            this.col_ret_flag.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_sheet_no
            // 
            this.col_sheet_no.HeaderText = "单号";
            this.col_sheet_no.Name = "col_sheet_no";
            this.col_sheet_no.ReadOnly = true;
            this.col_sheet_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.col_sheet_no.Width = 150;
            // 
            // col_sup_no
            // 
            this.col_sup_no.HeaderText = "供应商编号";
            this.col_sup_no.Name = "col_sup_no";
            this.col_sup_no.ReadOnly = true;
            this.col_sup_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_sup_name
            // 
            this.col_sup_name.HeaderText = "供应商";
            this.col_sup_name.Name = "col_sup_name";
            this.col_sup_name.ReadOnly = true;
            this.col_sup_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_branch_name
            // 
            this.col_branch_name.HeaderText = "机构";
            this.col_branch_name.Name = "col_branch_name";
            this.col_branch_name.ReadOnly = true;
            this.col_branch_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_sheet_amt
            // 
            this.col_sheet_amt.HeaderText = "单据金额";
            this.col_sheet_amt.Name = "col_sheet_amt";
            this.col_sheet_amt.ReadOnly = true;
            this.col_sheet_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_oper_name
            // 
            this.col_oper_name.HeaderText = "操作员";
            this.col_oper_name.Name = "col_oper_name";
            this.col_oper_name.ReadOnly = true;
            this.col_oper_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_deal_man_name
            // 
            this.col_deal_man_name.HeaderText = "经手人";
            this.col_deal_man_name.Name = "col_deal_man_name";
            this.col_deal_man_name.ReadOnly = true;
            this.col_deal_man_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_oper_date
            // 
            this.col_oper_date.HeaderText = "操作日期";
            this.col_oper_date.Name = "col_oper_date";
            this.col_oper_date.ReadOnly = true;
            this.col_oper_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_approve_date
            // 
            this.col_approve_date.HeaderText = "审核日期";
            this.col_approve_date.Name = "col_approve_date";
            this.col_approve_date.ReadOnly = true;
            this.col_approve_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_pay_date
            // 
            this.col_pay_date.HeaderText = "限付日期";
            this.col_pay_date.Name = "col_pay_date";
            this.col_pay_date.ReadOnly = true;
            this.col_pay_date.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // col_m_memo
            // 
            this.col_m_memo.HeaderText = "备注";
            this.col_m_memo.Name = "col_m_memo";
            this.col_m_memo.ReadOnly = true;
            this.col_m_memo.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmSelPI
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 613);
            this.Controls.Add(this.DGV);
            this.Controls.Add(this.panel1);
            this.Name = "FrmSelPI";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "入库单查询";
            this.Shown += new EventHandler(this.FrmSelPI_Shown);
            this.KeyDown += new KeyEventHandler(this.FrmSelPI_KeyDown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.DGV, 0);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.btnOK)).EndInit();
            ((ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
