/*
 * Shows a modal picker of item categories, fetched one page at a time through
 * BizItemCls.GetBiClsList, and returns the chosen row's number and name. The form load, search,
 * previous-page and next-page handlers each build a bi_clsparam from SysPara.softid, the shared
 * pageIndex, the page-size box and an optional keyword. Each then runs LoadCls on a background
 * thread while a modal FrmWait blocks the handler. LoadCls refills the grid through Invoke,
 * disables the next-page button on a short page and closes the wait form in its finally block.
 * btnOk_Click copies the selected row into clsNo and clsName and sets DialogResult to OK.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ControlEx.Properties;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// After ShowDialog returns OK, the caller reads the public clsNo and clsName fields.
    /// </summary>
    public class FrmSelClsNo : FrmBase
    {
        #region 变量及属性
        private Label lblTitle;
        private PanelLine pnlButtom;
        private PanelLine pnlMain;
        private Bntex btnOk;
        private Bntex btnCancel;
        private Label lblPageIndex;
        private Label label1;
        private TextBox txtPageSize;
        private Bntex bntNextPage;
        private Bntex btnUpPage;
        private DataGridView dgvClslist;
        private PanelLine pnlSearch;
        private TextBoxEx txtQuery;
        private Bntex bntex2;
        private Label label3;
        private Bntex btnSearch;
        private DataGridViewTextBoxColumn colSort;
        private DataGridViewTextBoxColumn colClsNo;
        private DataGridViewTextBoxColumn colClsName;
        /// <summary>
        /// Each load replaces this with a new FrmWait, and CloseWait closes whichever one is
        /// current when the loader finishes.
        /// </summary>
        FrmWait frmWait = null;
        /// <summary>
        /// 当前页数
        /// </summary>
        int pageIndex = 1;
        /// <summary>
        /// 加载数据的线程
        /// </summary>
        Thread thread = null;
        BizItemCls bizCls = new BizItemCls();
        /// <summary>
        /// 分类编号
        /// </summary>
        public string clsNo = string.Empty;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string clsName = string.Empty;
        private IContainer components = null;
        #endregion

        public FrmSelClsNo()
        {
            InitializeComponent();
            // This static property turns off the cross-thread control check for the whole process,
            // not just this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void FrmSelClsNo_Load(object sender, EventArgs e)
        {
            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                // A page size below 1 shows a message and returns before any thread starts, so the
                // grid stays empty.
                if (pageSize < 1) { MessageBoxEx.Show(this, "页数不正确", "", false); return; }
                pageIndex = 1;
                bi_clsparam param = new bi_clsparam();
                param.sortid = SysPara.softid;
                param.pageIndex = pageIndex;
                param.pageSize = pageSize;
                ShowLabPageIndex();
                // The thread is started once the wait screen is shown, because ShowDialog blocks
                // this handler until LoadCls calls CloseWait.
                thread = new Thread(() => { LoadCls(param); });
                thread.IsBackground = true;
                frmWait = new FrmWait("加载中，请稍等...");
                frmWait.Shown += (s, ev) => { thread.Start(); };
                // This blocks until the background load finishes; frmWait is assigned and shown
                // before the load starts, so CloseWait always finds it.
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelClsNo), ex);
            }
        }

        private void ShowLabPageIndex()
        {
            lblPageIndex.Text = string.Format("第{0}页", pageIndex);
        }

        /// <summary>
        /// Runs on the loader thread from LoadCls's finally block, so the wait dialog closes, and
        /// the blocked handler resumes, even when the fetch throws; any exception from closing is
        /// discarded.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                if (frmWait != null)
                {
                    frmWait.FormClose();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Only the data fetch runs off the UI thread; the grid is rebuilt inside Invoke. The
        /// numbering in colSort restarts at 1 on every page, so page 2 with size 50 shows 1 to 50,
        /// not 51 to 100.
        /// </summary>
        private void LoadCls(bi_clsparam param)
        {
            try
            {
                List<bi_cls> listCls = bizCls.GetBiClsList(param);
                dgvClslist.Invoke(new ThreadStart(() =>
                {
                    dgvClslist.Rows.Clear();
                    int listSort = 1;
                    foreach (var model in listCls)
                    {
                        int curr = dgvClslist.Rows.Add();
                        DataGridViewRow dgvRow = dgvClslist.Rows[curr];
                        dgvRow.Cells["colSort"].Value = listSort;
                        dgvRow.Cells["colClsNo"].Value = model.cls_no;
                        dgvRow.Cells["colClsName"].Value = model.cls_name;
                        listSort++;
                    }
                }));
                // A short page is taken as the last page, e.g. size 50 and 37 rows disables next
                // page. A full page of exactly 50 leaves it enabled, and the following page may
                // come back empty.
                if (listCls.Count < param.pageSize)
                {
                    bntNextPage.Invoke(new ThreadStart(() => { bntNextPage.Enabled = false; }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelClsNo), ex);
            }
            finally { CloseWait(); }
        }

        /// <summary>
        /// Opens the on-screen keyboard bound to the query box.
        /// </summary>
        private void bntex2_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowKeyborad(this, txtQuery);
        }

        /// <summary>
        /// A new search always starts from page 1 and re-enables next page; an empty query leaves
        /// sechkey unset, so no keyword is sent.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                if (pageSize > 0)
                {
                    pageIndex = 1;
                    bntNextPage.Enabled = true;
                    bi_clsparam param = new bi_clsparam();
                    param.sortid = SysPara.softid;
                    param.pageIndex = pageIndex;
                    param.pageSize = pageSize;
                    // Only a non-empty query sets sechkey.
                    if (txtQuery.Text.Length > 0)
                    {
                        param.sechkey = txtQuery.Text;
                    }
                    ShowLabPageIndex();
                    thread = new Thread(() => { LoadCls(param); });
                    thread.IsBackground = true;
                    frmWait = new FrmWait("加载中，请稍等...");
                    frmWait.Shown += (s, ev) => { thread.Start(); };
                    frmWait.ShowDialog();
                    frmWait.Dispose();
                }
                else
                { MessageBoxEx.Show(this, "页数不正确", "", false); }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelClsNo), ex);
            }
        }

        /// <summary>
        /// With MultiSelect off, at most one row is selected; setting DialogResult closes the modal
        /// form. With no selection, nothing happens and the form stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvClslist != null && dgvClslist.SelectedRows.Count > 0)
            {
                clsNo = Utils.ToStringEx(dgvClslist["colClsNo", dgvClslist.SelectedRows[0].Index].Value);
                clsName = Utils.ToStringEx(dgvClslist["colClsName", dgvClslist.SelectedRows[0].Index].Value);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On page 1 the decrement is clamped back to 1, so page 1 is reloaded. Next page is
        /// re-enabled because going back means at least one later page exists.
        /// </summary>
        private void btnUpPage_Click(object sender, EventArgs e)
        {
            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                if (pageSize < 1) { MessageBoxEx.Show(this, "页数不正确", "", false); return; }
                pageIndex--;
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                bntNextPage.Enabled = true;
                bi_clsparam param = new bi_clsparam();
                param.sortid = SysPara.softid;
                param.pageIndex = pageIndex;
                param.pageSize = pageSize;
                if (txtQuery.Text.Length > 0)
                {
                    param.sechkey = txtQuery.Text;
                }
                bntNextPage.Enabled = true;
                ShowLabPageIndex();
                thread = new Thread(() => { LoadCls(param); });
                thread.IsBackground = true;
                frmWait = new FrmWait("加载中，请稍等...");
                frmWait.Shown += (s, ev) => { thread.Start(); };
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelClsNo), ex);
            }
        }

        /// <summary>
        /// There is no upper bound here; stopping at the end relies on LoadCls disabling this
        /// button after a short page.
        /// </summary>
        private void bntNextPage_Click(object sender, EventArgs e)
        {
            try
            {
                int pageSize = Utils.ToIntEx(txtPageSize.Text);
                if (pageSize < 1) { MessageBoxEx.Show(this, "页数不正确", "", false); return; }
                pageIndex++;
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                bi_clsparam param = new bi_clsparam();
                param.sortid = SysPara.softid;
                param.pageIndex = pageIndex;
                param.pageSize = pageSize;
                if (txtQuery.Text.Length > 0)
                {
                    param.sechkey = txtQuery.Text;
                }
                ShowLabPageIndex();
                thread = new Thread(() => { LoadCls(param); });
                thread.IsBackground = true;
                frmWait = new FrmWait("加载中，请稍等...");
                frmWait.Shown += (s, ev) => { thread.Start(); };
                frmWait.ShowDialog();
                frmWait.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelClsNo), ex);
            }
        }

        private void FrmSelClsNo_Activated(object sender, EventArgs e)
        {
            txtQuery.Focus();
        }

        /// <summary>
        /// F2 confirms and F3 searches, using the same handlers as the buttons.
        /// </summary>
        private void FrmSelClsNo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    btnOk_Click(sender, e);
                    break;
                case Keys.F3:
                    this.btnSearch_Click(sender, e);
                    break;

            }
        }

        /// <summary>
        /// Enter or F3 in the query box runs a search from page 1 with the current text.
        /// </summary>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F3)
            {
                this.btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Disposes the designer container, and with it the components registered in it, such as
        /// the PanelLine and TextBoxEx controls created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a title on top, a button bar docked at the bottom, and the main panel
        /// filling the rest with a search strip above the grid. The grid is read-only with single
        /// full-row selection. Its columns are named colSort, colClsNo and colClsName, and LoadCls
        /// and btnOk_Click look cells up by these names, so renaming a column breaks both. The
        /// page-size box defaults to 50 and accepts at most 4 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle sortStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle clsNoStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle clsNameStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSelClsNo));
            this.pnlMain = new PanelLine(this.components);
            this.dgvClslist = new DataGridView();
            this.colSort = new DataGridViewTextBoxColumn();
            this.colClsNo = new DataGridViewTextBoxColumn();
            this.colClsName = new DataGridViewTextBoxColumn();
            this.pnlSearch = new PanelLine(this.components);
            this.txtQuery = new TextBoxEx(this.components);
            this.bntex2 = new Bntex();
            this.label3 = new Label();
            this.btnSearch = new Bntex();
            this.pnlButtom = new PanelLine(this.components);
            this.btnOk = new Bntex();
            this.btnCancel = new Bntex();
            this.lblPageIndex = new Label();
            this.label1 = new Label();
            this.txtPageSize = new TextBox();
            this.bntNextPage = new Bntex();
            this.btnUpPage = new Bntex();
            this.lblTitle = new Label();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.dgvClslist)).BeginInit();
            this.pnlSearch.SuspendLayout();
            ((ISupportInitialize)(this.bntex2)).BeginInit();
            ((ISupportInitialize)(this.btnSearch)).BeginInit();
            this.pnlButtom.SuspendLayout();
            ((ISupportInitialize)(this.btnOk)).BeginInit();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.bntNextPage)).BeginInit();
            ((ISupportInitialize)(this.btnUpPage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = DockStyle.Top;
            this.pnlMain.Controls.Add(this.dgvClslist);
            this.pnlMain.Controls.Add(this.pnlSearch);
            this.pnlMain.CornerRadius = 8;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.GotColor = Color.FromArgb(50, 50, 50);
            this.pnlMain.Grp = 1;
            this.pnlMain.Location = new Point(0, 35);
            this.pnlMain.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(530, 297);
            this.pnlMain.TabIndex = 6;
            // 
            // dgvClslist
            // 
            this.dgvClslist.AllowUserToAddRows = false;
            this.dgvClslist.AllowUserToDeleteRows = false;
            this.dgvClslist.AllowUserToResizeColumns = false;
            this.dgvClslist.AllowUserToResizeRows = false;
            this.dgvClslist.BackgroundColor = Color.FromArgb(50, 50, 50);
            this.dgvClslist.BorderStyle = BorderStyle.None;
            this.dgvClslist.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvClslist.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(77, 77, 77);
            headerStyle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.Info;
            headerStyle.SelectionBackColor = Color.Black;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvClslist.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvClslist.ColumnHeadersHeight = 35;
            this.dgvClslist.Columns.AddRange(new DataGridViewColumn[] {
            this.colSort,
            this.colClsNo,
            this.colClsName});
            this.dgvClslist.Dock = DockStyle.Fill;
            this.dgvClslist.EnableHeadersVisualStyles = false;
            this.dgvClslist.Location = new Point(0, 52);
            this.dgvClslist.Margin = new Padding(3, 4, 3, 4);
            this.dgvClslist.MultiSelect = false;
            this.dgvClslist.Name = "dgvClslist";
            this.dgvClslist.ReadOnly = true;
            this.dgvClslist.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvClslist.RowHeadersVisible = false;
            this.dgvClslist.RowHeadersWidth = 50;
            rowsStyle.BackColor = Color.FromArgb(64, 64, 64);
            rowsStyle.ForeColor = Color.White;
            this.dgvClslist.RowsDefaultCellStyle = rowsStyle;
            this.dgvClslist.RowTemplate.Height = 30;
            this.dgvClslist.ScrollBars = ScrollBars.Vertical;
            this.dgvClslist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvClslist.Size = new Size(530, 245);
            this.dgvClslist.TabIndex = 15;
            // 
            // colSort
            // 
            sortStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colSort.DefaultCellStyle = sortStyle;
            this.colSort.HeaderText = "序";
            this.colSort.Name = "colSort";
            this.colSort.ReadOnly = true;
            this.colSort.Width = 80;
            // 
            // colClsNo
            // 
            clsNoStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colClsNo.DefaultCellStyle = clsNoStyle;
            this.colClsNo.HeaderText = "分类编号";
            this.colClsNo.Name = "colClsNo";
            this.colClsNo.ReadOnly = true;
            // 
            // colClsName
            // 
            this.colClsName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clsNameStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colClsName.DefaultCellStyle = clsNameStyle;
            this.colClsName.HeaderText = "分类名称";
            this.colClsName.Name = "colClsName";
            this.colClsName.ReadOnly = true;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlSearch.BorderType = DockStyle.Bottom;
            this.pnlSearch.Controls.Add(this.txtQuery);
            this.pnlSearch.Controls.Add(this.bntex2);
            this.pnlSearch.Controls.Add(this.label3);
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.CornerRadius = 8;
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.GotColor = Color.FromArgb(50, 50, 50);
            this.pnlSearch.Grp = 1;
            this.pnlSearch.Location = new Point(0, 0);
            this.pnlSearch.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new Size(530, 52);
            this.pnlSearch.TabIndex = 16;
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入编号\\名称";
            this.txtQuery.Location = new Point(65, 12);
            this.txtQuery.Margin = new Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new Size(198, 29);
            this.txtQuery.TabIndex = 30;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.KeyDown += new KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // bntex2
            // 
            this.bntex2.BackgroundImage = ((Image)(resources.GetObject("bntex2.BackgroundImage")));
            this.bntex2.BackgroundImageLayout = ImageLayout.Zoom;
            this.bntex2.BorderColor = Color.Transparent;
            this.bntex2.BorderType = DockStyle.None;
            this.bntex2.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.bntex2.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.bntex2.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.bntex2.ButtonText = null;
            this.bntex2.CardNo = null;
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = Color.Green;
            this.bntex2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = Color.FromArgb(255, 255, 255);
            this.bntex2.ForeFont = new Font("微软雅黑", 9F);
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new Point(269, 11);
            this.bntex2.Margin = new Padding(3, 4, 3, 4);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new Size(46, 33);
            this.bntex2.TabIndex = 51;
            this.bntex2.TabStop = false;
            this.bntex2.Text = "键盘";
            this.bntex2.TextAlign = ContentAlignment.MiddleCenter;
            this.bntex2.Click += new EventHandler(this.bntex2_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(12, 19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(47, 17);
            this.label3.TabIndex = 49;
            this.label3.Text = "关键字:";
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = Color.Transparent;
            this.btnSearch.BorderType = DockStyle.None;
            this.btnSearch.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnSearch.ButtonGotColor = Color.FromArgb(13, 202, 220);
            this.btnSearch.ButtonLostColor = Color.Gray;
            this.btnSearch.ButtonText = "查询[F3]";
            this.btnSearch.CardNo = null;
            this.btnSearch.CornerRadius = 8;
            this.btnSearch.EnterColor = Color.Green;
            this.btnSearch.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSearch.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Grp = 2;
            this.btnSearch.HotKey = "";
            this.btnSearch.IsPay = "0";
            this.btnSearch.Location = new Point(353, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(79, 33);
            this.btnSearch.TabIndex = 48;
            this.btnSearch.TabStop = false;
            this.btnSearch.Text = "保存(F10)";
            this.btnSearch.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // pnlButtom
            // 
            this.pnlButtom.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlButtom.BorderType = DockStyle.Top;
            this.pnlButtom.Controls.Add(this.btnOk);
            this.pnlButtom.Controls.Add(this.btnCancel);
            this.pnlButtom.Controls.Add(this.lblPageIndex);
            this.pnlButtom.Controls.Add(this.label1);
            this.pnlButtom.Controls.Add(this.txtPageSize);
            this.pnlButtom.Controls.Add(this.bntNextPage);
            this.pnlButtom.Controls.Add(this.btnUpPage);
            this.pnlButtom.CornerRadius = 8;
            this.pnlButtom.Dock = DockStyle.Bottom;
            this.pnlButtom.GotColor = Color.FromArgb(50, 50, 50);
            this.pnlButtom.Grp = 1;
            this.pnlButtom.Location = new Point(0, 332);
            this.pnlButtom.LostColor = Color.FromArgb(50, 50, 50);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new Size(530, 68);
            this.pnlButtom.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = Color.Transparent;
            this.btnOk.BorderType = DockStyle.None;
            this.btnOk.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnOk.ButtonGotColor = Color.FromArgb(13, 202, 220);
            this.btnOk.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btnOk.ButtonText = "确定(F2)";
            this.btnOk.CardNo = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = Color.Green;
            this.btnOk.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new Point(314, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(89, 51);
            this.btnOk.TabIndex = 59;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "保存(F10)";
            this.btnOk.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.BorderType = DockStyle.None;
            this.btnCancel.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = Color.Green;
            this.btnCancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new Point(423, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(89, 51);
            this.btnCancel.TabIndex = 58;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblPageIndex
            // 
            this.lblPageIndex.AutoSize = true;
            this.lblPageIndex.ForeColor = Color.Silver;
            this.lblPageIndex.Location = new Point(164, 26);
            this.lblPageIndex.Name = "lblPageIndex";
            this.lblPageIndex.Size = new Size(39, 17);
            this.lblPageIndex.TabIndex = 57;
            this.lblPageIndex.Text = "第1页";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Silver;
            this.label1.Location = new Point(129, 26);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 17);
            this.label1.TabIndex = 56;
            this.label1.Text = "条/页";
            // 
            // txtPageSize
            // 
            this.txtPageSize.BackColor = Color.FromArgb(224, 224, 224);
            this.txtPageSize.BorderStyle = BorderStyle.FixedSingle;
            this.txtPageSize.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtPageSize.ForeColor = Color.Gray;
            this.txtPageSize.Location = new Point(95, 23);
            this.txtPageSize.MaxLength = 4;
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new Size(34, 23);
            this.txtPageSize.TabIndex = 55;
            this.txtPageSize.Text = "50";
            this.txtPageSize.TextAlign = HorizontalAlignment.Center;
            // 
            // bntNextPage
            // 
            this.bntNextPage.BorderColor = Color.FromArgb(78, 78, 78);
            this.bntNextPage.BorderType = DockStyle.None;
            this.bntNextPage.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.bntNextPage.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.bntNextPage.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.bntNextPage.ButtonText = "下一页";
            this.bntNextPage.CardNo = null;
            this.bntNextPage.CornerRadius = 8;
            this.bntNextPage.EnterColor = Color.Green;
            this.bntNextPage.ForeColor = Color.FromArgb(255, 255, 255);
            this.bntNextPage.ForeFont = new Font("宋体", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntNextPage.Grp = 0;
            this.bntNextPage.HotKey = "";
            this.bntNextPage.IsPay = "0";
            this.bntNextPage.Location = new Point(209, 20);
            this.bntNextPage.Margin = new Padding(0);
            this.bntNextPage.Name = "bntNextPage";
            this.bntNextPage.Size = new Size(79, 28);
            this.bntNextPage.TabIndex = 54;
            this.bntNextPage.TabStop = false;
            this.bntNextPage.TextAlign = ContentAlignment.MiddleCenter;
            this.bntNextPage.Click += new EventHandler(this.bntNextPage_Click);
            // 
            // btnUpPage
            // 
            this.btnUpPage.BorderColor = Color.FromArgb(78, 78, 78);
            this.btnUpPage.BorderType = DockStyle.None;
            this.btnUpPage.BtnStyle = Bntex.ButtonStyle.RoundRect;
            this.btnUpPage.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.btnUpPage.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.btnUpPage.ButtonText = "上一页";
            this.btnUpPage.CardNo = null;
            this.btnUpPage.CornerRadius = 8;
            this.btnUpPage.EnterColor = Color.Green;
            this.btnUpPage.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnUpPage.ForeFont = new Font("宋体", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnUpPage.Grp = 0;
            this.btnUpPage.HotKey = "";
            this.btnUpPage.IsPay = "0";
            this.btnUpPage.Location = new Point(9, 20);
            this.btnUpPage.Margin = new Padding(0);
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Size = new Size(79, 28);
            this.btnUpPage.TabIndex = 53;
            this.btnUpPage.TabStop = false;
            this.btnUpPage.TextAlign = ContentAlignment.MiddleCenter;
            this.btnUpPage.Click += new EventHandler(this.btnUpPage_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(530, 35);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "分类";
            // 
            // FrmSelClsNo
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(530, 400);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlButtom);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmSelClsNo";
            this.Text = "FrmSelClsNo";
            this.Activated += new EventHandler(this.FrmSelClsNo_Activated);
            this.Load += new EventHandler(this.FrmSelClsNo_Load);
            this.KeyDown += new KeyEventHandler(this.FrmSelClsNo_KeyDown);
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvClslist)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((ISupportInitialize)(this.bntex2)).EndInit();
            ((ISupportInitialize)(this.btnSearch)).EndInit();
            this.pnlButtom.ResumeLayout(false);
            this.pnlButtom.PerformLayout();
            ((ISupportInitialize)(this.btnOk)).EndInit();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.bntNextPage)).EndInit();
            ((ISupportInitialize)(this.btnUpPage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
