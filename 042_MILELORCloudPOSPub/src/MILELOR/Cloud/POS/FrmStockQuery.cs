/*
 * Lets the cashier look up item stock in one branch warehouse through an online query. On load the
 * branch combo is filled, the checkbox defaults are set and the saved grid layout is restored.
 * F10, Enter or the query button checks the input, then starts a background task and shows a modal
 * wait window. The task calls the stock service, fills the grid back on the UI thread and closes
 * the wait window. The fields barcode, branchNo and isQuery carry state between the two threads.
 * Closing the form writes the checkbox states to Config.xml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS
{
    public class FrmStockQuery : FrmBaseNew
    {
        /// <summary>
        /// Created again for every query, shown modally on the UI thread and closed from the worker
        /// through CloseWait.
        /// </summary>
        FrmWait frmwait;//等待窗口

        private Panel panel1;
        private Panel panel2;
        private TextBoxEx txtBarcode;
        private Bntex btnNum;
        private Label label2;
        private ComboBox cmbBranch;
        private DataGridView dgvItemStock;
        private Bntex btnCancel;
        private Bntex btnQuery;
        private CheckBox chkIsStock;
        private CheckBox chkIsZeroStock;
        private DataGridViewTextBoxColumn item_id;
        private DataGridViewTextBoxColumn branch_no;
        private DataGridViewTextBoxColumn colFlowId;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn bar_code;
        private DataGridViewTextBoxColumn item_subno;
        private DataGridViewTextBoxColumn unit_no;
        private DataGridViewTextBoxColumn item_size;
        private DataGridViewTextBoxColumn stock_qty;
        private DataGridViewTextBoxColumn colSale_price;
        private DataGridViewTextBoxColumn sup_name;

        BizBranchInfo branchInfo = new BizBranchInfo();
        BizStock stock = new BizStock();
        Thread thread = null;

        /// <summary>
        /// 配置文件
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// 条码
        /// </summary>
        string barcode = string.Empty;
        /// <summary>
        /// 仓库编码
        /// </summary>
        string branchNo = string.Empty;

        /// <summary>
        /// 是否正在查询
        /// </summary>
        bool isQuery = false;

        /// <summary>
        /// Stays false until GetGridStyle has applied the saved layout, so the width and order
        /// events raised while restoring do not overwrite the layout file.
        /// </summary>
        bool isSaveGridStyle = false;

        private IContainer components = null;

        public FrmStockQuery()
        {
            InitializeComponent();
        }

        //初始化
        private void InitializeData()
        {
            // is_all becomes true when the operator id is "1001" or when the lowercased grant
            // string contains "ar"; either one is enough, and it is passed to BranchData when the
            // combo is filled.
            bool is_all = false;
            if (SysPara.operId == "1001")
            {
                is_all = true;
            }

            if (SysPara.sGrant.ToLower().IndexOf("ar") >= 0)
            {
                is_all = true;
            }

            this.branchInfo.BranchData(cmbBranch, is_all, false);
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        //快捷键
        private void FrmStockQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Esc closes the form with DialogResult.Cancel; F10 runs the same query path as
                // the button.
                case Keys.Escape:
                    this.btnCancel_Click(sender, e);
                    break;
                case Keys.F10:
                    this.btnQuery_Click(sender, e);
                    break;
            }
        }
        /// <summary>
        /// 查询库存
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // Set by GetSerSotck on the worker thread, so a second click while a query is
                // running is ignored.
                if (isQuery)
                    return;

                if (!SysPara.Net)
                {
                    MessageBoxEx.Show(this, "离线模式，无法查询库存", "", false);
                    return;
                }
                // Stored in a field; the worker takes the search key for the request from this
                // field.
                barcode = this.txtBarcode.Text.Trim();

                if (string.IsNullOrWhiteSpace(barcode))
                {
                    MessageBoxEx.Show(this, "您没有输入查询信息", "", false);
                    this.txtBarcode.Focus();
                    return;
                }

                // An empty branch list ends the query without any message.
                if (cmbBranch.Items.Count <= 0)
                {
                    return;
                }

                branchNo = (cmbBranch.SelectedItem as bi_branch).branch_no;


                if (string.IsNullOrWhiteSpace(branchNo))
                {
                    MessageBoxEx.Show("请选择仓库信息", "", false);
                    return;
                }

                // The wait window must exist before the task starts, because the worker closes it
                // when it finishes.
                frmwait = new FrmWait("加载中，请稍等...");

                // ShowDialog blocks this handler but keeps pumping messages, so the worker's
                // Invoke onto the grid can run; the handler goes on only after the wait window is
                // closed.
                new Task(() => {
                    GetSerSotck(branchNo, barcode);
                }).Start();

                frmwait.ShowDialog();

            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
            finally
            {
                // Runs on every path, early returns included, so the text is selected and the next
                // scan or typed entry replaces it.
                txtBarcode.Focus();
                txtBarcode.SelectAll();
            }

        }

        /// <summary>
        /// 联网查询
        /// </summary>
        private void GetSerSotck(string stockNo, string sechKey)
        {
            isQuery = true;

            try
            {
                List<string> itemIds = new List<string>();

                // Only for the PosBWBarbers trade and a key that contains "http" in any case: the
                // matching items are looked up and their ids are sent as item_id; otherwise the id
                // list stays empty.
                if (SysPara.Trade == PosTrade.PosBWBarbers)
                {
                    if (sechKey.ToLower().IndexOf("http", 0) != -1)
                    {
                        //查询商品
                        List<bi_item> lstItem = new BizItemInfo().GetBi_ItemFromNZNO(sechKey);

                        if (lstItem != null && lstItem.Count > 0)
                        {
                            itemIds = lstItem.Select(t => t.item_id.ToString()).ToList();
                        }
                    }
                }
                //查询库存

                BizStock bizStock = new BizStock();

                // The checkbox states are read here on the worker thread.
                var is_stockItem = this.chkIsStock.Checked;
                var is_zeroStock = this.chkIsZeroStock.Checked;

                jxc_stockParam stockParam = new jxc_stockParam()
                {
                    softid = SysPara.softid,
                    branch_no = stockNo,
                    sechKey = barcode,
                    is_all = is_stockItem,
                    is_zeroStock = is_zeroStock,
                    item_id = itemIds
                };

                // Blocks the worker until the service returns; an exception skips the grid update
                // and goes to the catch.
                var listStock = bizStock.GetSerStockNew2(stockParam);


                // Invoke runs the fill on the UI thread and holds the worker until it is done;
                // rows are cleared first, so a null or empty result leaves the grid empty.
                dgvItemStock.Invoke(new ThreadStart(delegate
                {

                    dgvItemStock.Rows.Clear();
                    //填充数据
                    if (listStock != null && listStock.Count > 0)
                    {
                        for (int i = 0; i < listStock.Count; i++)
                        {
                            var u = listStock[i];

                            int rowIndex = dgvItemStock.Rows.Add();

                            DataGridViewRow dgvRow = dgvItemStock.Rows[rowIndex];
                            // A 1-based sequence number: the third result row shows 3.
                            dgvRow.Cells["colFlowId"].Value = i + 1;
                            dgvRow.Cells["item_id"].Value = u.item_id;
                            dgvRow.Cells["item_name"].Value = u.item_name;
                            dgvRow.Cells["bar_code"].Value = u.item_barcode;
                            dgvRow.Cells["item_subno"].Value = u.item_subno;
                            dgvRow.Cells["unit_no"].Value = u.unit_no;
                            // Quantity and price pass through Utils.ToDecimal and are shown with
                            // two decimals, for example 12.5 becomes "12.50".
                            dgvRow.Cells["stock_qty"].Value = Utils.ToDecimal(u.stock_qty).ToString("0.00");
                            dgvRow.Cells["colSale_price"].Value = Utils.ToDecimal(u.sale_prc).ToString("0.00");
                            dgvRow.Cells["sup_name"].Value = u.sup_name;
                            dgvRow.Cells["item_size"].Value = u.item_size;
                        }
                    }
                }));

            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
            finally
            {
                // Runs even on failure, so the query guard is released and the modal wait in
                // btnQuery_Click returns.
                isQuery = false;
                CloseWait(frmwait);

                Thread.Sleep(3000);
            }
        }

        //初始化
        private void FrmStockQuery_Load(object sender, EventArgs e)
        {
            btnQuery.Focus();

            // The branch combo is filled before anything else so that a query is possible right
            // away.
            this.InitializeData();

            //获取配置
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            // A missing config gets default objects, so the closing handler can write setupOpSet
            // without a null check.
            if (setupSet == null)
            {
                setupSet = new SetupSet();
            }

            if (setupSet.setupOpSet == null)
            {
                setupSet.setupOpSet = new SetupOpSet();
            }
            // The starting states come from SysPara.Instance's settings; the setupSet just loaded
            // is only written back on closing.
            this.chkIsStock.Checked = SysPara.Instance.setupOpSet.IsShowStopItem;
            this.chkIsZeroStock.Checked = SysPara.Instance.setupOpSet.IsShowZeroItem;

            this.GetGridStyle();

            // When the operator's notrptsup is "1" the supplier column is hidden; a null
            // SaleManInfo gives null, so the column stays visible.
            var SaleManInfo = BizSysOper.GetSaleManInfo(SysPara.operId);

            var notrptsup = SaleManInfo?.notrptsup;

            this.dgvItemStock.Columns["sup_name"].Visible = notrptsup != "1";

            // Follows GetGridStyle, which sets the flag that lets this save go ahead.
            this.SaveGridStyle();
        }
        //虚拟键盘
        private void btnNum_Click(object sender, EventArgs e)
        {
            // Opens the numeric keyboard tied to txtBarcode; the returned form is not used
            // further.
            FrmKeyboardCommon frmKeyboard = (FrmKeyboardCommon)ControlEx.ShowKeyBorard.ShowKeyboradNum(this, this.txtBarcode);
        }

        /// <summary>
        /// 注销等待提示
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            // Called from the worker thread. Any failure while closing the wait window is logged.
            try
            {
                if (frmwait != null)
                {
                    frmwait.FormClose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter takes the same path as F10; any exception here is swallowed with no log.
                if (e.KeyCode == Keys.Enter)
                {
                    this.btnQuery_Click(sender, e);
                }

            }
            catch (Exception)
            {
            }
        }

        private void FrmStockQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // setupSet is null only if the form closes before Load has run; the checkbox
                // states are then not saved.
                if (setupSet != null)
                {
                    setupSet.setupOpSet.IsShowStopItem = this.chkIsStock.Checked;
                    setupSet.setupOpSet.IsShowZeroItem = this.chkIsZeroStock.Checked;

                    Xml.SaveConfig(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void dgvItemStock_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            this.SaveGridStyle();
        }

        private void SaveGridStyle()
        {
            // Returns until the layout has been restored, and also while the grid has no rows,
            // because the row height is read from row 0.
            if (!this.isSaveGridStyle)
                return;

            if (dgvItemStock != null && dgvItemStock.Rows.Count > 0)
            {
                DataGridViewStyleEx gridStyle = new DataGridViewStyleEx();
                gridStyle.RowHeight = dgvItemStock.Rows[0].Height;
                gridStyle.DataGridViewColumns = new List<DataGridViewColumnEx>();

                var no_clum = new string[]{"bar_code","branch_no","colFlowId","colSale_price","item_id","item_name","item_subno","stock_qty",
                    "sup_name","unit_no","item_size"};

                foreach (DataGridViewColumn dgvColumn in dgvItemStock.Columns)
                {
                    // Columns whose names appear in no_clum are left out of the saved column list.
                    if (!no_clum.Contains(dgvColumn.Name))
                    {
                        gridStyle.DataGridViewColumns.Add(new DataGridViewColumnEx()
                        {
                            Name = dgvColumn.Name,
                            Sort = dgvColumn.DisplayIndex,
                            Weight = dgvColumn.Width,
                            DisplayName = dgvColumn.HeaderText,
                            Show = dgvColumn.Visible
                        });
                    }
                }

                // Written to FrmStockQuery.cfg, the same file that GetGridStyle reads.
                Xml.SaveConfig(gridStyle, string.Empty, "FrmStockQuery.cfg");
            }
        }

        /// <summary>
        /// 获取表格显示样式
        /// </summary>
        private void GetGridStyle()
        {
            try
            {
                // Saving is disabled while the layout is applied; if loading throws, the flag
                // stays false and no layout is saved again while this form is open.
                this.isSaveGridStyle = false;
                var tmpGridStyle = Xml.LoadCoinfig<DataGridViewStyleEx>("FrmStockQuery.cfg");
                if (tmpGridStyle != null)
                {
                    for (int i = 0; i < this.dgvItemStock.Columns.Count; i++)
                    {
                        foreach (DataGridViewColumnEx dx in tmpGridStyle.DataGridViewColumns)
                        {
                            // Columns are matched by Name and the first match wins; columns not in
                            // the file keep their designer settings.
                            if (this.dgvItemStock.Columns[i].Name == dx.Name)
                            {
                                this.dgvItemStock.Columns[i].DisplayIndex = dx.Sort;
                                this.dgvItemStock.Columns[i].Width = dx.Weight;
                                this.dgvItemStock.Columns[i].Visible = dx.Show;
                                break;
                            }
                        }
                    }
                }
                this.isSaveGridStyle = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
        }

        private void dgvItemStock_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            this.SaveGridStyle();
        }

        private void dgvItemStock_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Same flag check as at the top of SaveGridStyle, made before the call.
            if (isSaveGridStyle)
                this.SaveGridStyle();
        }

        private void cmbBranch_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both checkboxes start checked until Load sets them, item_id and
        /// branch_no are hidden columns, and the column Name values must match the cell keys used
        /// in GetSerSotck and the names checked in SaveGridStyle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmStockQuery));
            DataGridViewCellStyle salePriceCellStyle = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.chkIsZeroStock = new CheckBox();
            this.chkIsStock = new CheckBox();
            this.btnCancel = new Bntex();
            this.btnQuery = new Bntex();
            this.label2 = new Label();
            this.cmbBranch = new ComboBox();
            this.btnNum = new Bntex();
            this.txtBarcode = new TextBoxEx(this.components);
            this.panel2 = new Panel();
            this.dgvItemStock = new DataGridView();
            this.item_id = new DataGridViewTextBoxColumn();
            this.branch_no = new DataGridViewTextBoxColumn();
            this.colFlowId = new DataGridViewTextBoxColumn();
            this.item_name = new DataGridViewTextBoxColumn();
            this.bar_code = new DataGridViewTextBoxColumn();
            this.item_subno = new DataGridViewTextBoxColumn();
            this.unit_no = new DataGridViewTextBoxColumn();
            this.item_size = new DataGridViewTextBoxColumn();
            this.stock_qty = new DataGridViewTextBoxColumn();
            this.colSale_price = new DataGridViewTextBoxColumn();
            this.sup_name = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.btnQuery)).BeginInit();
            ((ISupportInitialize)(this.btnNum)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dgvItemStock)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkIsZeroStock);
            this.panel1.Controls.Add(this.chkIsStock);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbBranch);
            this.panel1.Controls.Add(this.btnNum);
            this.panel1.Controls.Add(this.txtBarcode);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(2, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(953, 103);
            this.panel1.TabIndex = 0;
            this.panel1.Tag = "AF";
            // 
            // chkIsZeroStock
            // 
            this.chkIsZeroStock.AutoSize = true;
            this.chkIsZeroStock.BackColor = Color.Transparent;
            this.chkIsZeroStock.Checked = true;
            this.chkIsZeroStock.CheckState = CheckState.Checked;
            this.chkIsZeroStock.ForeColor = Color.Black;
            this.chkIsZeroStock.Location = new Point(314, 72);
            this.chkIsZeroStock.Name = "chkIsZeroStock";
            this.chkIsZeroStock.Size = new Size(111, 21);
            this.chkIsZeroStock.TabIndex = 11;
            this.chkIsZeroStock.Text = "显示零库存商品";
            this.chkIsZeroStock.UseVisualStyleBackColor = false;
            // 
            // chkIsStock
            // 
            this.chkIsStock.AutoSize = true;
            this.chkIsStock.BackColor = Color.Transparent;
            this.chkIsStock.Checked = true;
            this.chkIsStock.CheckState = CheckState.Checked;
            this.chkIsStock.ForeColor = Color.Black;
            this.chkIsStock.Location = new Point(314, 53);
            this.chkIsStock.Name = "chkIsStock";
            this.chkIsStock.Size = new Size(99, 21);
            this.chkIsStock.TabIndex = 10;
            this.chkIsStock.Text = "显示停用商品";
            this.chkIsStock.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.BorderType = DockStyle.None;
            this.btnCancel.BtnStyle = Bntex.ButtonStyle.RoundRectangle;
            this.btnCancel.ButtonGotColor = Color.FromArgb(254, 129, 9);
            this.btnCancel.ButtonLostColor = Color.FromArgb(254, 129, 9);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.EnterColor = Color.Green;
            this.btnCancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new Font("微软雅黑", 9F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new Point(567, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(105, 50);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnQuery.BorderColor = Color.Transparent;
            this.btnQuery.BorderType = DockStyle.None;
            this.btnQuery.BtnStyle = Bntex.ButtonStyle.RoundRectangle;
            this.btnQuery.ButtonGotColor = Color.FromArgb(10, 148, 255);
            this.btnQuery.ButtonLostColor = Color.FromArgb(10, 148, 255);
            this.btnQuery.ButtonText = "确定(F10)";
            this.btnQuery.CardNo = null;
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Cursor = Cursors.Hand;
            this.btnQuery.EnterColor = Color.Green;
            this.btnQuery.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnQuery.ForeFont = new Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new Point(450, 32);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(105, 50);
            this.btnQuery.TabIndex = 8;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "确定(F10)";
            this.btnQuery.TextAlign = ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 10F);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(28, 55);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "机构仓库";
            // 
            // cmbBranch
            // 
            this.cmbBranch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBranch.FormattingEnabled = true;
            this.cmbBranch.Location = new Point(95, 53);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.Size = new Size(213, 25);
            this.cmbBranch.TabIndex = 5;
            this.cmbBranch.SelectionChangeCommitted += new EventHandler(this.cmbBranch_SelectionChangeCommitted);
            // 
            // btnNum
            // 
            this.btnNum.BackgroundImage = ((Image)(resources.GetObject("btnNum.BackgroundImage")));
            this.btnNum.BorderColor = Color.FromArgb(78, 78, 78);
            this.btnNum.BorderType = DockStyle.None;
            this.btnNum.BtnStyle = Bntex.ButtonStyle.RoundRectangle;
            this.btnNum.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.btnNum.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.btnNum.ButtonText = "";
            this.btnNum.CardNo = null;
            this.btnNum.CornerRadius = 8;
            this.btnNum.EnterColor = Color.Green;
            this.btnNum.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnNum.ForeFont = new Font("微软雅黑", 9F);
            this.btnNum.Grp = 2;
            this.btnNum.HotKey = "";
            this.btnNum.IsPay = "0";
            this.btnNum.Location = new Point(368, 20);
            this.btnNum.Name = "btnNum";
            this.btnNum.Size = new Size(45, 26);
            this.btnNum.TabIndex = 3;
            this.btnNum.TabStop = false;
            this.btnNum.Text = "键盘";
            this.btnNum.TextAlign = ContentAlignment.MiddleCenter;
            this.btnNum.Click += new EventHandler(this.btnNum_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = "按商品名称、货号、条码、辅助码、拼音码查询";
            this.txtBarcode.Location = new Point(25, 20);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new Size(319, 26);
            this.txtBarcode.TabIndex = 2;
            this.txtBarcode.TextHeight = 0;
            this.txtBarcode.KeyDown += new KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvItemStock);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(2, 155);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(953, 454);
            this.panel2.TabIndex = 1;
            // 
            // dgvItemStock
            // 
            this.dgvItemStock.AllowUserToAddRows = false;
            this.dgvItemStock.AllowUserToDeleteRows = false;
            this.dgvItemStock.BackgroundColor = Color.White;
            this.dgvItemStock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItemStock.Columns.AddRange(new DataGridViewColumn[] {
            this.item_id,
            this.branch_no,
            this.colFlowId,
            this.item_name,
            this.bar_code,
            this.item_subno,
            this.unit_no,
            this.item_size,
            this.stock_qty,
            this.colSale_price,
            this.sup_name});
            this.dgvItemStock.Dock = DockStyle.Fill;
            this.dgvItemStock.Location = new Point(0, 0);
            this.dgvItemStock.MultiSelect = false;
            this.dgvItemStock.Name = "dgvItemStock";
            this.dgvItemStock.ReadOnly = true;
            this.dgvItemStock.RowHeadersVisible = false;
            this.dgvItemStock.RowTemplate.Height = 23;
            this.dgvItemStock.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemStock.Size = new Size(953, 454);
            this.dgvItemStock.TabIndex = 0;
            this.dgvItemStock.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.dgvItemStock_ColumnDisplayIndexChanged);
            this.dgvItemStock.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvItemStock_ColumnWidthChanged);
            this.dgvItemStock.RowHeightChanged += new DataGridViewRowEventHandler(this.dgvItemStock_RowHeightChanged);
            // 
            // item_id
            // 
            this.item_id.DataPropertyName = "item_id";
            this.item_id.HeaderText = "item_id";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Visible = false;
            // 
            // branch_no
            // 
            this.branch_no.DataPropertyName = "branch_no";
            this.branch_no.HeaderText = "branch_no";
            this.branch_no.Name = "branch_no";
            this.branch_no.ReadOnly = true;
            this.branch_no.Visible = false;
            // 
            // colFlowId
            // 
            this.colFlowId.DataPropertyName = "flow_id";
            this.colFlowId.HeaderText = "序号";
            this.colFlowId.Name = "colFlowId";
            this.colFlowId.ReadOnly = true;
            this.colFlowId.Width = 40;
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 200;
            // 
            // bar_code
            // 
            this.bar_code.HeaderText = "条码";
            this.bar_code.Name = "bar_code";
            this.bar_code.ReadOnly = true;
            this.bar_code.Width = 120;
            // 
            // item_subno
            // 
            this.item_subno.DataPropertyName = "item_subno";
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            // 
            // unit_no
            // 
            this.unit_no.DataPropertyName = "unit_no";
            this.unit_no.HeaderText = "单位";
            this.unit_no.Name = "unit_no";
            this.unit_no.ReadOnly = true;
            // 
            // item_size
            // 
            this.item_size.DataPropertyName = "item_size";
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            this.item_size.ReadOnly = true;
            // 
            // stock_qty
            // 
            this.stock_qty.DataPropertyName = "stock_qty";
            this.stock_qty.HeaderText = "库存数";
            this.stock_qty.Name = "stock_qty";
            this.stock_qty.ReadOnly = true;
            // 
            // colSale_price
            // 
            salePriceCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colSale_price.DefaultCellStyle = salePriceCellStyle;
            this.colSale_price.HeaderText = "零售价";
            this.colSale_price.Name = "colSale_price";
            this.colSale_price.ReadOnly = true;
            this.colSale_price.Width = 120;
            // 
            // sup_name
            // 
            this.sup_name.HeaderText = "经销商";
            this.sup_name.Name = "sup_name";
            this.sup_name.ReadOnly = true;
            this.sup_name.Width = 150;
            // 
            // FrmStockQuery
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(957, 611);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmStockQuery";
            this.Tag = "AF";
            this.Text = "库存查询";
            this.FormClosing += new FormClosingEventHandler(this.FrmStockQuery_FormClosing);
            this.Load += new EventHandler(this.FrmStockQuery_Load);
            this.KeyDown += new KeyEventHandler(this.FrmStockQuery_KeyDown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.btnQuery)).EndInit();
            ((ISupportInitialize)(this.btnNum)).EndInit();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvItemStock)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
