/*
 * Drives a stock-receipt form with two tabs: one where a receipt header (supplier, warehouse,
 * handler, pay date, memo) and its item lines are entered and saved, and one where saved receipts
 * are queried by date range, number and approval status. Entry lines collect in m_Detail and are
 * shown one page at a time by BindGridView. Query results go into m_lstMaster, and the chosen
 * receipt's lines go into m_QueryDetail, which BindQueryGridView pages. m_pi_master is the receipt
 * being edited and is null for a new one. Operchar tells RefreshConrol which fields to reset and
 * which buttons to enable. Once approve_flag is "1", the lookup, add-line, delete-line and save
 * handlers refuse to change the receipt.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Food.ControlEx;
using System.Data;
using MILELOR.Utility;
using MILELOR.Utility.Tools;
using MILELOR.Food.POS.BLL.StockManager;
namespace MILELOR.Food.POS.StockManager
{
    /// <summary>
    /// 功能：入库验收单
    /// </summary>
    public partial class FrmInStockSheet : FormBase
    {
        /// <summary>
        /// Handle to the on-screen keyboard form opened for the settlement memo. FormClosing passes
        /// it to ShowKeyBorard.CloseKeyBorad so the keyboard does not outlive this form.
        /// </summary>
        private Form keyFrom;
         #region 全局变量

        /// <summary>
        /// 增加／修改／查看
        /// </summary>
        private char Operchar = 'V';

        /// <summary>
        /// 当前入库单
        /// </summary>
        private pi_masterParam m_pi_master = new pi_masterParam();

        /// <summary>
        /// 当前入库明细
        /// </summary>
        private List<pi_detailParam> m_Detail = new List<pi_detailParam>();

        /// <summary>
        /// 当前查询入库明细
        /// </summary>
        private List<pi_detailParam> m_QueryDetail = new List<pi_detailParam>();

        /// <summary>
        /// 入库单下拉查询
        /// </summary>
        private List<pi_masterParam> m_lstMaster = new List<pi_masterParam>();
        /// <summary>
        /// 添加入库选择商品
        /// </summary>
        private bi_itemParam m_item = null;

        /// <summary>
        /// 分页 【查询明细】
        /// </summary>
        public int PageIndex = 1;

        /// <summary>
        /// 总页码【查询明细】
        /// </summary>
        private int PageCount = 1;

        /// <summary>
        /// 每页记录数【查询明细】
        /// </summary>
        private int PageSize = 8;

        /// <summary>
        /// 分页 【浏览入库明细】
        /// </summary>
        public int PageIndexQ = 1;

        /// <summary>
        /// 总页码【浏览入库明细】
        /// </summary>
        private int PageCountQ = 1;

        /// <summary>
        /// 每页记录数【浏览入库明细】
        /// </summary>
        private int PageSizeQ = 8;

        /// <summary>
        /// Supplies the branch list that BindControlData searches for the default warehouse.
        /// </summary>
        BizBranch bizBranch = new BizBranch();

        /// <summary>
        /// Does all receipt I/O here: master queries, detail queries and saving a master together
        /// with its lines.
        /// </summary>
        BizStockSheet bizStockSheet = new BizStockSheet();

        #endregion

        public FrmInStockSheet()
        {
            InitializeComponent();
            // Turning off auto-generation makes the entry grid show only the designer columns,
            // bound by DataPropertyName to pi_detailParam properties. Without it, every property
            // of the bound objects would also appear as a column.
            dgvPiDetail.AutoGenerateColumns = false;
        }

        private void FrmInStockSheet_Load(object sender, EventArgs e)
        {
            // Skips the data calls below when the form is opened in the designer.
            if (DesignMode) return;
            // The query tab's date range starts 15 days back and ends today.
            DateTimeStart.Value = DateTime.Now.AddDays(-15);
            DateTimeEnd.Value = DateTime.Now;
            dgvMaster.AutoGenerateColumns = false;
            dgvDetail.AutoGenerateColumns = false;
            cmbStatus.Items.Clear();
            //查询为： "0"  未审核
            //"1"  已审核
            Dictionary<string, string> LstStatus = new Dictionary<string, string>();
            // Key "99" means no status filter. btnQuery_Click turns it into a null approve_flag,
            // while "0" and "1" are passed through as the filter value.
            LstStatus.Add("99", "全部");
            LstStatus.Add("0", "未审核");
            LstStatus.Add("1", "已审核");
            BindingSource bs = new BindingSource();
            bs.DataSource = LstStatus;
            // The combo binds through a BindingSource over the dictionary, so items are
            // KeyValuePair entries: Value is shown and Key becomes SelectedValue.
            cmbStatus.DataSource = bs;
            cmbStatus.DisplayMember = "Value";
            cmbStatus.ValueMember = "Key";
            cmbStatus.Text = "全部";
            //初始数据
            BindControlData();
            // The 'V' pass through RefreshConrol enables the toolbar and sizes the entry grid's
            // first column. btnAdd_Click then puts the form into add mode, so the form always
            // opens on a blank new receipt.
            Operchar = 'V';
            RefreshConrol();
            btnAdd_Click(null, null); 
        }

        /// <summary>
        /// Applies Operchar to the controls. 'A' clears every header field and enables editing. 'E'
        /// enables or disables the line buttons based on the current receipt's approval flag. Any
        /// other value only enables the toolbar and line buttons.
        /// </summary>
        private void RefreshConrol()
        {
            switch (Operchar)
            {
                case 'A':
                    txtSup.Text = string.Empty;
                    // The Tag values are cleared along with the text. In particular, txtOper.Tag
                    // holds the handler id that btnSave_Click reads.
                    txtSup.Tag = string.Empty;
                    txtBranch.Text = string.Empty;
                    txtBranch.Tag = string.Empty;
                    lbxSup.Text = string.Empty;
                    lbxBranch.Text = string.Empty;
                    // A new receipt's pay date starts at today.
                    DateTimeDebtEnd.Value = DateTime.Now;
                    lxlSheet_No.Text = string.Empty;
                    txtOper.Text = string.Empty;
                    txtOper.Tag = string.Empty;
                    lbx_Amt.Text = "0.00";
                    txtMemo.Text = string.Empty;

                    btnBranch.Enabled = true;
                    btnOper.Enabled = true;
                    // Chained assignment: both the supplier box and the pay-date picker are
                    // enabled.
                    txtSup.Enabled = DateTimeDebtEnd.Enabled = true;
                    buttonForImage2.Enabled = true;
                    txtMemo.Enabled = true;

                    btnAddItem.Enabled = true;
                    btnDelItem.Enabled = true;

                    break;
                case 'E':
                    // A null receipt in edit mode leaves everything editable, the same as an
                    // unapproved one.
                    if (m_pi_master == null)
                    {
                        btnAdd.Enabled = btnEdit.Enabled = btnSave.Enabled = btnView.Enabled = true;
                        btnAddItem.Enabled = true;
                        btnDelItem.Enabled = true;
                    }
                    else if (m_pi_master != null && m_pi_master.approve_flag == "1")
                    {
                        btnAdd.Enabled = btnEdit.Enabled = btnSave.Enabled = btnView.Enabled = true;

                        // For an approved receipt, lines can no longer be added or removed. The
                        // toolbar stays enabled so the user can still browse and return.
                        btnAddItem.Enabled = false;
                        btnDelItem.Enabled = false;
                    }
                    else if (m_pi_master != null && m_pi_master.approve_flag != "1")
                    {
                        btnAdd.Enabled = btnEdit.Enabled = btnSave.Enabled = btnView.Enabled = true;
                        btnAddItem.Enabled = true;
                        btnDelItem.Enabled = true;

                    }
                    break;
                default:
                    btnAdd.Enabled = btnEdit.Enabled = btnSave.Enabled = btnView.Enabled = true;
                     btnAddItem.Enabled = true;
                    btnDelItem.Enabled = true;
                    // Column 0 is the hidden "Checked" column in the designer's column order.
                    dgvPiDetail.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells; 
                    break;
            }
        }


        #region 添加页功能按钮
        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Unbinds the grid before the line list is replaced, so the grid never shows rows from
            // the previous receipt.
            dgvPiDetail.DataSource = null;
            Operchar = 'A';
            // A null m_pi_master is what makes btnSave_Click send an empty sheet_no, so the next
            // save creates a new receipt instead of overwriting one.
            m_pi_master = null;
            m_Detail = new List<pi_detailParam>();
            RefreshConrol();
            // Restores the default warehouse that RefreshConrol just cleared in the 'A' branch.
            BindControlData();
            // Both page sizes are taken from ToolsDgv.GetGridRowsNum for each grid, replacing the
            // field defaults of 8 before any paging happens.
            PageSize =ToolsDgv.GetGridRowsNum(dgvPiDetail);
            PageSizeQ = ToolsDgv.GetGridRowsNum(dgvDetail);
        }

        /// <summary>
        /// 浏览页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, EventArgs e)
        {
            TabMain.SelectedTab = TabCheckSettle;
            // Switching tabs also fires TabMain_SelectedIndexChanged, which swaps the toolbar
            // panels. The query then runs with whatever filters are currently set.
            btnQuery_Click(null, null);
        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSettle_Click(object sender, EventArgs e)
        {
            //明细不清空
           
            TabMain.SelectedTab = TabAddSettle;
            // If a receipt is current, it is fetched again from the server, so any status change
            // made elsewhere, such as approval, is reflected. If the fetch returns nothing, the
            // old copy is kept.
            if (m_pi_master != null)
            {
                PageQueryResult<pi_masterParam> m_master = bizStockSheet.GetListpi_master(m_pi_master);
                if (m_master != null && m_master.LstResult != null && m_master.LstResult.Count > 0)
                {
                    m_pi_master = m_master.LstResult[0];
                }
                // Reloads the header fields and replaces m_Detail with the lines fetched from the
                // server, discarding unsaved local line changes.
                RefreshEditSettleData(m_pi_master); 
            }
             // Always switches to edit mode after returning, even if no receipt was loaded.
             Operchar = 'E';
            RefreshConrol();
        }


        /// <summary>
        /// Opens the receipt selected in the master grid on the entry tab, in edit mode. The
        /// approve_flag and sheet_no are read from hidden grid cells by column name.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvMaster.SelectedRows.Count > 0)
            {
                string Approve_flag = Convert.ToString(dgvMaster.SelectedRows[0].Cells["approve_flag"].Value);
                string sheet_no = Convert.ToString(dgvMaster.SelectedRows[0].Cells["sheet_no"].Value);
                if (Approve_flag == "1")
                {
                     MessageBoxEx.Show(this, "单据已经审核！");
                }
                //已审核的单据，列表中找不到时重新查询
                if (!string.IsNullOrWhiteSpace(sheet_no) && Approve_flag == "1")
                {
                    // 加数据重新查询 
                    if (!string.IsNullOrWhiteSpace(sheet_no))
                    {
                        // First looks in the cached query results. If the receipt is not there, it
                        // is fetched by sheet number, softid and approval flag.
                        m_pi_master = m_lstMaster.Find(x => x.sheet_no == sheet_no);
                        if (m_pi_master != null)
                        {
                            RefreshEditSettleData(m_pi_master);
                            TabMain.SelectedTab = TabAddSettle;
                        }
                        else
                        {
                            pi_masterParam m_pi_param = new pi_masterParam();
                            m_pi_param.sheet_no = sheet_no;
                            m_pi_param.softid = SysParam.softId;
                            m_pi_param.approve_flag = Approve_flag;
                            PageQueryResult<pi_masterParam> m_master = bizStockSheet.GetListpi_master(m_pi_param);
                            if (m_master != null && m_master.LstResult != null && m_master.LstResult.Count > 0)
                            {
                                m_pi_master = m_master.LstResult[0];
                            }
                            // Runs even if the fetch found nothing. RefreshEditSettleData returns
                            // at once on null, so the entry tab then shows its previous contents.
                            RefreshEditSettleData(m_pi_master);
                            TabMain.SelectedTab = TabAddSettle; 
                        }

                    }
                }
                else
                {
                    // Unapproved receipts are opened only from the cached list. If the receipt is
                    // not found, the tab does not switch, but Operchar still becomes 'E' below.
                    m_pi_master = m_lstMaster.Find(x => x.sheet_no == sheet_no);
                    if (m_pi_master != null)
                    {
                        RefreshEditSettleData(m_pi_master);
                        TabMain.SelectedTab = TabAddSettle; 
                    }
                }
           
                Operchar = 'E';
                RefreshConrol();
            }
        }
        #endregion

        #region 主信息
        /// <summary>
        /// 查询供应商
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSup_Click(object sender, EventArgs e)
        {
             // Blocks changes to an approved receipt. A null m_pi_master, meaning a new receipt,
             // is always editable.
             if (m_pi_master != null && m_pi_master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核，不可修改！");
                return;
            }

            FrmSupQuery frm = new FrmSupQuery();
            // Only an OK result with a non-null selection updates the fields. Cancelling leaves
            // the current supplier untouched.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                bi_supParam m_sup =  frm.m_SupParam;
                if (m_sup != null)
                {
                    // The supplier number goes into the text box and the name into the label.
                    // btnItem_Click and btnSave_Click both need both to be non-blank.
                    txtSup.Text = m_sup.sup_no;
                    lbxSup.Text = m_sup.sup_name;
                }
            }
        }
        /// <summary>
        /// 查询机构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBranch_Click(object sender, EventArgs e)
        {
             if (m_pi_master != null && m_pi_master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核，不可修改！");
                return;
            }
            FrmBranchQuery frm = new FrmBranchQuery();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                bi_branchParam m_branch = frm.m_Param;
                if (m_branch != null)
                {
                    // txtBranch.Text is what btnSave_Click sends as branch_no. lbxBranch must also
                    // be non-blank for a save to pass validation.
                    txtBranch.Text = m_branch.branch_no;
                    lbxBranch.Text = m_branch.branch_name;
                }
            }
        }
        /// <summary>
        /// 查询操作员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOper_Click(object sender, EventArgs e)
        {
              if (m_pi_master != null && m_pi_master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核，不可修改！");
                return;
            }

            FrmSaleManQuery frm = new FrmSaleManQuery();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                sys_operParam m_oper = frm.Param;
                if (m_oper != null)
                {
                    // The name is shown, but the id is kept in Tag. btnSave_Click sends the Tag as
                    // deal_man and falls back to the logged-in operator when it is empty.
                    txtOper.Text = m_oper.oper_name;
                    txtOper.Tag = m_oper.oper_id;
                }
            }
        }
        #endregion



     





        #region 明细
        /// <summary>
        /// 添加／浏览 切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab has its own toolbar panel. The visible one is moved to the top-left slot,
            // because the designer places the two panels at different x positions.
            if (TabMain.SelectedTab == TabAddSettle)
            {
                pnlAddSettle.Visible = true;
                pnlAddSettle.Location = new System.Drawing.Point(0, 0);
                pnlCheckSettle.Visible = false;
            }
            else
            {
                pnlCheckSettle.Visible = true;
                pnlCheckSettle.Location = new System.Drawing.Point(0, 0);
                pnlAddSettle.Visible = false;
            }
        }

        /// <summary>
        /// 商品检索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItem_Click(object sender, EventArgs e)
        {
            // Items can only be chosen after a supplier is picked, checked by both its number and
            // its name label.
            if (string.IsNullOrWhiteSpace(txtSup.Text) || string.IsNullOrWhiteSpace(lbxSup.Text))
            {
                MessageBoxEx.Show(this, "请选择供应商");
                return;
            }
            if (m_pi_master != null && m_pi_master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核，不可修改！");
                return;
            }

            FrmItemQuery frm = new FrmItemQuery();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Works on a copy of the dialog's item, so later changes such as btnQty_Click's
                // unit override do not reach the dialog's object.
                m_item =Utils.CopyValue<bi_itemParam, bi_itemParam>(frm.m_Item);
                if (m_item != null)
                {
                    txtItem_supno.Text = m_item.item_subno;//货号
                    lbxItemName.Text = m_item.item_name;
                    // The quantity box starts at the item's own item_qty. Setting it raises
                    // TextChanged, which runs Dealprc.
                    txtQty.Text = Convert.ToString(m_item.item_qty);
                    lbxOrg_prc.Text = Convert.ToString(m_item.in_prc);
                    Initiacmb(m_item);
                    if (cmbunit_no.Items.Count > 0)
                    {
                        // Selects the first unit and calls the handler directly, so the price and
                        // amount labels are recalculated for that unit even if the index change
                        // does not fire the event.
                        cmbunit_no.SelectedIndex = 0;
                        cmbunit_no_SelectedIndexChanged(cmbunit_no, null);
                    }
                    else
                    {
                        lbxOrg_prc.Text =Convert.ToString(m_item.in_prc);
                        // With no unit options, the amount is computed directly from the
                        // small-unit price. For example, in_prc 2.5 with quantity 4 shows 10.0.
                        lbxSum_Amt.Text = Convert.ToString(m_item.in_prc * Convert.ToDecimal(txtQty.Text.Trim()));
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the unit combo from the item. Its keys "unit_no" and "maxunit_no" are the
        /// values Dealprc and btnAddItem_Click compare SelectedValue against, while the display
        /// shows the item's actual unit names.
        /// </summary>
        private void Initiacmb(bi_itemParam Param)
        {
            try
            {
                if (cmbunit_no.Items != null && cmbunit_no.Items.Count > 0)
                {
                    // The old data source is dropped first, so units from a previously selected
                    // item do not remain when the new item has fewer units.
                    cmbunit_no.DataSource = null;
                }
                if (Param == null) return;
                Dictionary<string, string> dicList = new Dictionary<string, string>();
                if (!string.IsNullOrWhiteSpace(Param.unit_no))
                {
                    // The small unit is added first. When it exists, index 0, which btnItem_Click
                    // selects, is therefore the small unit.
                    dicList.Add("unit_no", Param.unit_no);
                }
                if (!string.IsNullOrWhiteSpace(Param.maxunit_no))
                {
                    dicList.Add("maxunit_no", Param.maxunit_no);
                }
                if (dicList != null && dicList.Count > 0)
                {
                    BindingSource bs = new BindingSource();
                    bs.DataSource = dicList;
                    cmbunit_no.DataSource = bs;
                    cmbunit_no.DisplayMember = "Value";
                    cmbunit_no.ValueMember = "Key";
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 检查添加入库数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // Every line is recorded with a current pack of 1, whatever unit was chosen.
            int Curr_Pack = 1;
            if (m_Detail == null) m_Detail = new List<pi_detailParam>();
            if (m_item == null)
            {
                MessageBoxEx.Show(this, "请选择添加入库货品");
                return;
            }
            if (m_pi_master != null && m_pi_master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核，不可增加入库！");
                return;
            }
            // Rejects non-numeric quantities before any Convert.ToDecimal call below can throw.
            if (!decimal.TryParse(txtQty.Text, out _))
            {
                MessageBoxEx.Show(this, "请输入正确的数量");
                return;
            }
            decimal subqty = 0;
            string unitno = Convert.ToString(cmbunit_no.SelectedValue);
            if (unitno == "maxunit_no")
            {
                // Converts a large-unit quantity into small units for sub_qty. For example, 2 with
                // unit_factor 12 gives sub_qty 24, while in_qty keeps the 2 as entered.
                subqty = Convert.ToDecimal(txtQty.Text) * Convert.ToDecimal(m_item.unit_factor);
            }
            else
            {
                subqty = Convert.ToDecimal(txtQty.Text);
            }
            pi_detailParam m_detail = new pi_detailParam();

            m_detail.softid = SysParam.softId;
            // Line numbers run 1..n in the order lines were added. btnDelItem_Click uses this
            // number together with item_id to find a line.
            m_detail.sheet_sort = m_Detail.Count + 1;
            m_detail.item_id = m_item.item_id;
            m_detail.max_pack =m_item.unit_factor;

            // The stored unit is always the item's small unit, matching sub_qty, which is already
            // in small units.
            m_detail.unit_no = m_item.unit_no;//单位
            m_detail.in_qty = Convert.ToDecimal(txtQty.Text);
            m_detail.sub_qty = subqty;//数量
            // Price and amount come from the labels Dealprc last filled in. Original and real
            // values are set the same, so no discount is recorded here.
            m_detail.org_prc = Convert.ToDecimal(lbxOrg_prc.Text); //原价   
            m_detail.org_amt = Convert.ToDecimal(lbxSum_Amt.Text); //原金额 
            m_detail.real_prc = Convert.ToDecimal(lbxOrg_prc.Text);//成交价
            m_detail.sub_amt = Convert.ToDecimal(lbxSum_Amt.Text);//金额

            m_detail.item_barcode = m_item.item_barcode;//条码
            m_detail.input_bar = m_item.item_barcode;//输入条码
            m_detail.item_subno = m_item.item_subno;
            m_detail.item_name = m_item.item_name;
            m_detail.curr_pack = Curr_Pack;
            m_detail.m_memo = txt_Memo.Text;

            if (m_Detail != null && m_Detail.Count > 0)
            {
                // Duplicate items are allowed after confirmation. The line goes in only if the
                // user answers OK, and otherwise nothing is added.
                if (m_Detail.Exists(x => x.item_id ==m_item.item_id))
                {
                    if (MessageBoxEx.ShowQuestion("该记录已重复，是否继续") != DialogResult.OK) return;

                }
            }
            m_Detail.Add(m_detail);
            // The receipt total is recalculated before rebinding, so lbx_Amt always matches the
            // lines that btnSave_Click will send.
            GetDetailSumAmt();
            BindGridView(PageIndex);
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_pi_master != null && m_pi_master.approve_flag == "1")
                {
                    MessageBoxEx.Show(this, "单据已经审核，不可删除入库！");
                    return;
                }
                // Commits any pending cell edit before the selected row's values are read.
                dgvPiDetail.EndEdit();
                if (dgvPiDetail.CurrentRow == null)
                {
                    MessageBoxEx.Show(this, "请选中要删除的入库物料！");
                    return;
                }
                if (dgvPiDetail.SelectedRows == null || dgvPiDetail.SelectedRows.Count == 0)
                {
                    MessageBoxEx.Show(this, "请选中要删除的入库物料！");
                    return;
                }

                int Cur_sheet_sort =Convert.ToInt32( dgvPiDetail.SelectedRows[0].Cells["sheet_sort"].Value);
                int Cur_item_id = Convert.ToInt32(dgvPiDetail.SelectedRows[0].Cells["item_id"].Value);
                // Matches on both item id and line number because the same item may appear on
                // several lines.
                pi_detailParam m_Tdtail = m_Detail.Find(x => x.item_id == Cur_item_id && x.sheet_sort == Cur_sheet_sort);
                if (m_Tdtail != null)
                {
                    m_Detail.Remove(m_Tdtail);
                    //重新计算sheet_sort
                    CalcuSheet_Sort();
                    GetDetailSumAmt();
                    // BindGridView clamps PageIndex if deleting the last row on the last page
                    // reduces the page count.
                    BindGridView(PageIndex);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmInStockSheet), ex);
            }

        }

        //汇总
        private void GetDetailSumAmt()
        {
            if (m_Detail != null && m_Detail.Count > 0)
            {
                // The total is the plain sum of line amounts. It is shown unformatted, so its
                // decimal places follow those of the line values.
                lbx_Amt.Text = Convert.ToString(m_Detail.Sum(x => x.sub_amt));
            }
            else
            {
                lbx_Amt.Text = "0.00";
            }
        }

        /// <summary>
        /// 重新计算序号
        /// </summary>
        private void CalcuSheet_Sort()
        {
            if (m_Detail != null && m_Detail.Count > 0)
            {
                m_Detail.OrderBy(x => x.sheet_sort);
                for (int i = 0; i < m_Detail.Count; i++)
                {
                    m_Detail[i].sheet_sort = i + 1;
                }
            }
        }

        #endregion

        

        #region 购物车滚动条 实时金额计算
        /// <summary>
        /// 实时金额计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbunit_no_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the unit switches which price Dealprc applies.
            Dealprc();
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            Dealprc();
        }

        /// <summary>
        /// Recomputes the price and amount labels for the selected item from the current unit and
        /// quantity. btnAddItem_Click later copies these labels into the new line.
        /// </summary>
        private void Dealprc()
        {
            string unitno = Convert.ToString(cmbunit_no.SelectedValue);
            decimal cur_qty = 1;
            // A blank or unparseable quantity leaves cur_qty at 1, so the labels show the price of
            // one unit instead of throwing.
            try
            {
                string Qty = txtQty.Text;
                if (!string.IsNullOrWhiteSpace(Qty))
                    cur_qty = Convert.ToDecimal(Qty.Trim());
            }
            catch (Exception ex) { }
            if (m_item == null) return;
            if (unitno == "maxunit_no")
            {
                // The large unit uses big_inprc. For example, big_inprc 30 with quantity 2 shows
                // price 30 and amount 60.
                decimal MaxUnitAmt = Convert.ToDecimal(m_item.big_inprc);
                lbxOrg_prc.Text = Convert.ToString(MaxUnitAmt);
                lbxSum_Amt.Text = Convert.ToString(MaxUnitAmt * cur_qty);//大单位金额
            }
            else if (unitno == "unit_no")
            {
                decimal SmaPrc = Convert.ToDecimal(m_item.in_prc);
                lbxOrg_prc.Text = Convert.ToString(SmaPrc);
                lbxSum_Amt.Text = Convert.ToString(SmaPrc * cur_qty);//小单位金额
            }
            else
            {
                // With no unit selected, for example when the item has no unit names, the
                // small-unit price is used.
                decimal SmaPrc = Convert.ToDecimal(m_item.in_prc);
                lbxOrg_prc.Text = Convert.ToString(SmaPrc);
                lbxSum_Amt.Text = Convert.ToString(SmaPrc * cur_qty);//小单位金额
            }
        }
        #endregion



       

     

        #region 备注

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // The short pause comes before the keyboard state is checked.
            System.Threading.Thread.Sleep(100);
            // The button toggles the keyboard: if one is already open, it is closed and nothing
            // else happens.
            if (FrmKeyBorad())
                return;
            ShowKeyBorard.ShowKeyborad(this, txtMemo, 0, -10);
            // Only the form returned here is kept in keyFrom, and that is the one closed when this
            // form closes.
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtMemo, 0, 0);
        }

        /// <summary>
        /// 关闭键盘
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // Finds the keyboard by its form name among all open forms of the application.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        #endregion

        private void FrmInStockSheet_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowKeyBorard.CloseKeyBorad(keyFrom);
        }

        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // Opens the numeric pad attached to the quantity box.
            ShowKeyBorard.ShowNum(this, txtQty);
        }
        #region 添加页分页

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Paging is ignored while there are no lines.
            if (m_Detail == null || m_Detail.Count <= 0) return;
            // The index is moved first and then clamped. When already on page 1, it is set back to
            // 1 and the grid is not rebound.
            this.PageIndex--;
            if (this.PageIndex < 1)
            {
                this.PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindGridView(PageIndex);
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            if (m_Detail == null || m_Detail.Count <= 0) return;
            this.PageIndex++;
            if (this.PageIndex > this.PageCount)
            {
                // Going past the last page puts the index back on PageCount without rebinding.
                this.PageIndex = this.PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindGridView(PageIndex);
        }

        /// <summary>
        /// Shows one page of m_Detail in the entry grid, sorted by line number, and updates the
        /// page counters. When the list is empty, the grid is left unbound and PageCount keeps its
        /// old value.
        /// </summary>
        private void BindGridView(int pageIndex)
        {
            dgvPiDetail.DataSource = null;
            dgvPiDetail.Refresh();
            try
            {
                // Invoke from the UI thread runs the delegate synchronously, so the binding is
                // done by the time this method returns.
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    if (m_Detail != null && m_Detail.Count > 0)
                    {
                        // Page count is the ceiling of lines over page size. For example, 17 lines
                        // with PageSize 8 gives 3 pages, and page 3 skips 16 and takes the 1
                        // remaining line.
                        PageCount = Convert.ToInt32(Math.Ceiling(m_Detail.Count / Convert.ToDouble(PageSize)));
                        // Pulls both the local and the field index back when lines were removed.
                        // For example, on page 3 of 3, dropping to 16 lines leaves 2 pages, so
                        // page 2 is shown.
                        if (pageIndex > PageCount) pageIndex = PageIndex = PageCount;
                        PageNumberShow();
                        List<pi_detailParam> lstResult = m_Detail.OrderBy(x => x.sheet_sort).Skip((pageIndex - 1) * PageSize).Take(PageSize).ToList<pi_detailParam>();
                        dgvPiDetail.DataSource = lstResult;//加载源数据
                    }
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmInStockSheet), ex);
            }
        }
        #endregion

        /// <summary>
        /// Opens the scale dialog for the selected item, or for a placeholder item with quantity 1
        /// when none is selected, and writes the result into the quantity box.
        /// </summary>
        private void btnQty_Click(object sender, EventArgs e)
        {
            bi_itemParam item = null;
            if (m_item != null)
            {
                item = Utils.CopyValue<bi_itemParam, bi_itemParam>(m_item);
                // The copy is given the unit "斤" for the dialog only. m_item keeps its own unit.
                item.unit_no = "斤";
            }
            if(item == null)
                item = new bi_itemParam
                {
                    unit_no = "斤",
                    item_qty = 1
                };
            FrmModifyScale frm = new FrmModifyScale(item,item.item_qty);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Writing the quantity raises TextChanged, so Dealprc recomputes the amount from
                // the weighed value.
                txtQty.Text = Convert.ToString(frm.Result);
            }
        }



        #region 保存入库单数据 

        /// <summary>
        /// 保存入库单数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is saved while the entry grid has no rows.
            if (dgvPiDetail.RowCount <= 0) return;
            if (m_pi_master != null && m_pi_master.approve_flag == "1")
            {
                MessageBoxEx.Show(this, "单据已经审核，不可保存！");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtSup.Text) || string.IsNullOrWhiteSpace(lbxSup.Text))
            {
                MessageBoxEx.Show(this, "请选择供应商");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtBranch.Text) || string.IsNullOrWhiteSpace(lbxBranch.Text))
            {
                MessageBoxEx.Show(this, "请选择仓库");
                return;
            }
            //保存
            pi_masterParam Param = new pi_masterParam();
            Param.softid = SysParam.softId;
            Param.current_branch_no = SysParam.BranchNo;
            Param.branch_no = txtBranch.Text;
            Param.sup_no = txtSup.Text;
            Param.sheet_amt = Convert.ToDecimal(lbx_Amt.Text);
            Param.oper_id = SysParam.operId;
            // An empty handler Tag falls back to the logged-in operator as deal_man.
            Param.deal_man = string.IsNullOrWhiteSpace(Convert.ToString(txtOper.Tag)) ? SysParam.operId : Convert.ToString(txtOper.Tag);
            Param.pay_date = DateTimeDebtEnd.Value;
            Param.oper_date = DateTime.Now;
            Param.m_memo = txtMemo.Text;
            // Each save sends the receipt as unapproved.
            Param.approve_flag = "0";
            // The whole line list is sent with the header, not just the page shown in the grid.
            Param.LstDetail = m_Detail;
            if (m_pi_master == null)//新增保存
                Param.sheet_no = "";
            else //修改保存
            {
                Param.sheet_no = m_pi_master.sheet_no;
            }
            BizResult result = bizStockSheet.Save(Param);
            if (result.bResult)
            {
                MessageBoxEx.Show(this, "保存成功");
                List<pi_masterParam> Lst_newMaster = null;
                // After a successful save, the same parameters are used to query the receipt back.
                // The first match becomes m_pi_master, and the form is reloaded from it.
                PageQueryResult<pi_masterParam> S_master = bizStockSheet.GetListpi_master(Param);
                if (S_master != null && S_master.LstResult != null && S_master.LstResult.Count > 0)
                {
                    Lst_newMaster = S_master.LstResult;
                }
                if (Lst_newMaster != null && Lst_newMaster.Count > 0)
                {
                    m_pi_master = Lst_newMaster[0];
                    RefreshEditSettleData(m_pi_master);
                }
            }
            else
            {
                MessageBoxEx.Show(this, "保存失败" + result.errMsg);
            }
            // Edit mode is set whether or not the save succeeded.
            Operchar = 'E';
            RefreshConrol();
        }
        /// <summary>
        /// Fills the header controls from the given receipt, then fetches its lines from the server
        /// into m_Detail and shows the current page. Exceptions are logged.
        /// </summary>
        private void RefreshEditSettleData(pi_masterParam m_pi_master)
        {
            try
            {
                if (m_pi_master == null) return;
                txtSup.Text = m_pi_master.sup_no;
                txtSup.Tag = m_pi_master.sup_no;
                txtBranch.Text = m_pi_master.branch_no;
                txtBranch.Tag = m_pi_master.branch_no;
                lbxSup.Text = m_pi_master.sup_name;
                lbxBranch.Text = m_pi_master.branch_name;
                // pay_date goes through Convert.ToDateTime before it is assigned to the picker.
                DateTimeDebtEnd.Value =Convert.ToDateTime( m_pi_master.pay_date);
                lxlSheet_No.Text = m_pi_master.sheet_no;
                txtOper.Text = m_pi_master.deal_man_name;
                txtOper.Tag = m_pi_master.deal_man;
                lbx_Amt.Text = Convert.ToString(m_pi_master.sheet_amt);
                txtMemo.Text = m_pi_master.m_memo;
                // The local line list is replaced by the server's. If the detail query fails,
                // m_Detail becomes null and the grid stays empty.
                m_Detail = GetListDetailDate(m_pi_master);
                GetDetailSumAmt();
                BindGridView(PageIndex);
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(FrmInStockSheet), Ex);
            }
        }

        /// <summary>
        /// Fetches the lines for the receipt in param. On failure it shows the error message and
        /// returns null, which callers treat as no lines.
        /// </summary>
        private List<pi_detailParam> GetListDetailDate(pi_masterParam param)
        {
            PageQueryResult<pi_detailParam> lstResult = bizStockSheet.GetListDetail(param);
            if (lstResult.LstResult != null && lstResult.bResult)
            {
                return lstResult.LstResult;
            }
            else
            {
                MessageBoxEx.Show(this, "查询入库明细记录失败！\n\t " + lstResult.errMsg);
                return null;
            }
        }

        private void BindControlData()
        {
            try
            {
                List<bi_branchParam> m_lstBranch = bizBranch.GetBranchInfo(false).LstResult;
                if (m_lstBranch != null && m_lstBranch.Count > 0)
                {
                    // The default warehouse is the branch whose number equals SysParam.StockNo and
                    // is at least 6 characters long. If none matches, the fields are left
                    // unchanged.
                    bi_branchParam parm = m_lstBranch.Find(x => x.branch_no != null && x.branch_no == SysParam.StockNo&&x.branch_no.Length>=6);
                    if (parm != null)
                    {
                        txtBranch.Text = parm.branch_no;
                        lbxBranch.Text = parm.branch_name;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion
        #region 分页查询
        /// <summary>
        /// Queries receipts by softid, date range, optional sheet number and optional approval
        /// flag, then shows the results in the master grid.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            DateTime Begin_Date = DateTimeStart.Value;
            DateTime End_Date = DateTimeEnd.Value;
            string Status = Convert.ToString(cmbStatus.SelectedValue);
            pi_masterParam m_Param = new pi_masterParam();
            string Sheet_no = txtQuerySheetNo.Text.Trim();
            // A blank sheet number leaves the field unset, so it does not narrow the search.
            if (!string.IsNullOrWhiteSpace(Sheet_no))
                m_Param.sheet_no = Sheet_no;
            m_Param.softid = SysParam.softId;
            m_Param.begindate = Begin_Date;
            m_Param.enddate = End_Date;
            if (Status == "99")
                m_Param.approve_flag = null;
            else
                m_Param.approve_flag = Status;
            PageQueryResult<pi_masterParam> lstResult = bizStockSheet.GetListpi_master(m_Param);
            if (lstResult != null && lstResult.LstResult != null && lstResult.LstResult.Count > 0)
                m_lstMaster = lstResult.LstResult;
            else
                m_lstMaster = null;
            if (m_lstMaster != null && m_lstMaster.Count > 0)
            {
                dgvMaster.DataSource = m_lstMaster;//加载源数据
                dgvMaster.Refresh(); 
                // After a query the first receipt's lines are loaded into the lower grid straight
                // away, from page 1. The receipt on the entry tab stays the current one.
                m_QueryDetail = GetListDetailDate(m_lstMaster[0]);
                // The lower grid always restarts on page 1 for a newly loaded receipt.
                PageIndexQ = 1;
                BindQueryGridView(PageIndexQ);
            }
            else
            {
                dgvMaster.DataSource = null;//加载源数据
                dgvMaster.Refresh();
                dgvDetail.DataSource = null;
                dgvDetail.Refresh();
            }
        }

        /// <summary>
        /// Same paging as BindGridView, but over m_QueryDetail with PageSizeQ. The page index is
        /// not clamped here, so callers keep PageIndexQ in range.
        /// </summary>
        private void BindQueryGridView(int pageIndex)
        {
            dgvDetail.DataSource = null;
            dgvDetail.Refresh();
            try
            {
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    if (m_QueryDetail != null && m_QueryDetail.Count > 0)
                    {
                        PageCountQ = Convert.ToInt32(Math.Ceiling(m_QueryDetail.Count / Convert.ToDouble(PageSizeQ)));
                        PageNumberShow();
                        List<pi_detailParam> lstResult = m_QueryDetail.OrderBy(x => x.sheet_sort).Skip((pageIndex - 1) * PageSizeQ).Take(PageSizeQ).ToList<pi_detailParam>();
                        dgvDetail.DataSource = lstResult;//加载源数据
                    }
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmInStockSheet), ex);
            }
        }

        /// <summary>
        /// Refreshes both page labels as "index/count". A count of 0 shows "0/0".
        /// </summary>
        private void PageNumberShow()
        {
            labelEx3.Invoke(new System.Threading.ThreadStart(() =>
            {
                if (this.PageCount == 0)
                {
                    // The entry-tab counter is recalculated even when only the query grid changed,
                    // so both labels stay current.
                    labelEx3.Text = 0.ToString() + "/" + this.PageCount.ToString();
                }
                else
                {
                    labelEx3.Text = this.PageIndex.ToString() + "/" + this.PageCount.ToString();
                }
            }));
            lbxDetailPageCont.Invoke(new System.Threading.ThreadStart(() =>
            {
                if (this.PageCountQ == 0)
                {
                    lbxDetailPageCont.Text = 0.ToString() + "/" + this.PageCountQ.ToString();
                }
                else
                {
                    lbxDetailPageCont.Text = this.PageIndexQ.ToString() + "/" + this.PageCountQ.ToString();
                }
            }));
        }
        #endregion

        #region 查询入库单分页
        #region 查询入库明细分页

        private void btnDetailLastPage_Click(object sender, EventArgs e)
        {
            // Paging is ignored while the queried receipt has no lines.
            if (m_QueryDetail == null || m_QueryDetail.Count <= 0) return;
            this.PageIndexQ--;
            if (this.PageIndexQ < 1)
            {
                this.PageIndexQ = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindQueryGridView(PageIndexQ);
        }

        private void btnDetailNextPage_Click(object sender, EventArgs e)
        {
            if (m_QueryDetail == null || m_QueryDetail.Count <= 0) return;
            this.PageIndexQ++;
            // Stops at PageCountQ, which was set by the last BindQueryGridView call.
            if (this.PageIndexQ > this.PageCountQ)
            {
                this.PageIndexQ = this.PageCountQ;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindQueryGridView(PageIndexQ);
        }
        #endregion





        /// <summary>
        /// Clicking a row loads that receipt's lines into the lower grid, starting at page 1.
        /// </summary>
        private void dgvMaster_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvMaster.CurrentRow == null)
            {
                MessageBoxEx.Show("请选中入库单记录！");
                return;
            }
            if (dgvMaster.SelectedRows.Count <= 0)
            {
                dgvDetail.DataSource = null;
                dgvDetail.Refresh();
                MessageBoxEx.Show("请选中入库单记录！");
                return;
            }
            string Approve_Flag = Convert.ToString(dgvMaster.SelectedRows[0].Cells["approve_flag"].Value);
            string sheet_no = Convert.ToString(dgvMaster.SelectedRows[0].Cells["sheet_no"].Value);
            if (!string.IsNullOrWhiteSpace(sheet_no))
            {
                // Also makes the clicked receipt the current m_pi_master, so the Return button
                // reopens it on the entry tab.
                m_pi_master = m_lstMaster.Find(x => x.sheet_no == sheet_no);
                pi_masterParam m_Param = new pi_masterParam();
                m_Param.sheet_no = sheet_no;
                m_Param.softid = SysParam.softId;
                m_Param.approve_flag = Approve_Flag;
                // Lines are fetched by sheet number, softid and approval flag, not from the cached
                // master object.
                m_QueryDetail = GetListDetailDate(m_Param);
                PageIndexQ = 1;
                BindQueryGridView(PageIndexQ);
            }


        }


        #endregion

        /// <summary>
        /// Double-clicking a row copies its sheet number to the clipboard and confirms with a
        /// message.
        /// </summary>
        private void dgvMaster_DoubleClick(object sender, EventArgs e)
        {
            dgvMaster.EndEdit();
            if (dgvMaster.CurrentRow == null)
            {
                return;
            }
            string sheet_no = Utils.ToStringEx(dgvMaster.CurrentRow.Cells["sheet_no"].Value);
            if (!string.IsNullOrEmpty(sheet_no))
            {
                // Empty sheet numbers are not copied.
                Clipboard.SetDataObject(sheet_no);
                MessageBoxEx.Show("复制单号成功！");
            }
        }

        private void lxlSheet_No_DoubleClick(object sender, EventArgs e)
        {
            
                // Double-clicking the sheet number label copies the number silently. A blank
                // label, as on a new receipt, copies nothing.
                string sheet_no = lxlSheet_No.Text.Trim();
                if (!string.IsNullOrEmpty(sheet_no))
                {
                    Clipboard.SetDataObject(sheet_no);
                }
        }
    }
}
