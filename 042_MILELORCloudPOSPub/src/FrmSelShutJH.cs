/*
 * Lets the user pick one register setup downloaded from the server and returns its configuration
 * text to the caller through setuptxt. On load, LoadData runs GetSrvJh on a background task while
 * a modal wait dialog blocks the form. The task binds the result to the grid on the UI thread and
 * then closes the wait dialog. Choosing a row, by button or Enter, copies the hidden setup_txt
 * cell into setuptxt and sets DialogResult to OK, so the caller can read the field.
 */
namespace MILELOR.Cloud.POS.Pub
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    ///     下载机号选择机号
    /// </summary>
    public class FrmSelShutJH : FrmBase
    {
        private IContainer components = null;

        private DataGridView dgvJHlist;

        private Bntex btnClose;

        private Bntex btnSel;

        /// <summary>
        /// 窗口等待
        /// </summary>
        private FrmWait frmWait = new FrmWait("加载中，请稍等...");

        /// <summary>
        ///     选中机号的配置内容
        /// </summary>
        public string setuptxt = string.Empty;

        private Label lblTitle;

        private DataGridViewTextBoxColumn softid;

        private DataGridViewTextBoxColumn colbranchNo;

        private DataGridViewTextBoxColumn colJHNo;

        private DataGridViewTextBoxColumn colJHName;

        /// <summary>
        /// Hidden grid column bound to setup_txt. It is not shown, but it holds each row's
        /// configuration text so btnSel_Click can read it.
        /// </summary>
        private DataGridViewTextBoxColumn setup_txt;
        /// <summary>
        ///     选择下载机号(构造器)
        /// </summary>
        public FrmSelShutJH()
        {
            InitializeComponent();
        }

        private void FrmSelShutJH_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// 从服务器获取所下载的机号
        /// </summary>
        /// <returns></returns>
        protected virtual List<pos_setupbakResult> GetSrvJh()
        {
            pos_setupbakParam srvPar = new pos_setupbakParam();
            // The branch number is sent with an "sh" prefix, so a BranchNo of 001 is sent as
            // sh001.
            srvPar.branch_no = "sh" + SysPara.BranchNo;
            srvPar.softid = SysPara.softid;

            var bizClass = new BizSysParam();
            var lst = bizClass.DownloadShut(srvPar);
            // A null or empty list skips the cleanup and is returned unchanged, which leaves the
            // grid empty.
            if (lst?.Count > 0)
            {
                foreach (pos_setupbakResult item in lst.FindAll(p => p.softid != 0))
                {
                    // Strips the prefix back off for display, so sh001 shows as 001. Replace
                    // removes every "sh" in the value, and rows whose softid is 0 keep their
                    // branch_no as received.
                    item.branch_no = item.branch_no.Replace("sh", "");
                }
            }
            return lst;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            try
            {
                // When offline, nothing is fetched and no wait dialog is shown.
                if (SysPara.Net)
                {
                    new Task(() =>
                    {
                        try
                        {
                        List<pos_setupbakResult> jhLst = GetSrvJh();
                        // The grid must be changed on the thread that created it, so the
                        // assignment from the task goes through Invoke.
                        if (this.dgvJHlist.InvokeRequired)
                        {
                            this.dgvJHlist.Invoke(new System.Threading.ThreadStart(delegate
                            {
                                this.dgvJHlist.DataSource = jhLst;
                            }));
                        }
                        else
                        {
                            this.dgvJHlist.DataSource = jhLst;
                        }
                        // Closing the wait dialog ends the ShowDialog call below and hands control
                        // back to this form.
                        CloseWaitForm();
                        }
                        catch (Exception ex)
                        {
                            // Closing here as well keeps a failed download from leaving the modal
                            // wait dialog open.
                            CloseWaitForm();
                            Log.WriteLog(typeof(FrmSelShutJH), ex);
                        }
                    }).Start();
                    // ShowDialog blocks until the background task closes the dialog through
                    // CloseWaitForm.
                    frmWait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                CloseWaitForm();
                Log.WriteLog(typeof(FrmSelShutJH), ex);
            }
        }
        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        private void CloseWaitForm()
        {
            try
            {
                if (frmWait != null)
                {
                    frmWait.FormClose();
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmSelShutJH), ex);
            }
        }

        /// <summary>
        ///     选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSel_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so SelectedRows holds at most one row and index 0 is the
                // chosen one.
                if (dgvJHlist.SelectedRows.Count == 0)
                {
                    MessageBoxEx.Show(this, @"没有选择机号", "", false);
                    return;
                }

                // Cells are looked up by column Name, so renaming colJHNo or setup_txt in the
                // designer must be matched here.
                string t = dgvJHlist["colJHNo", dgvJHlist.SelectedRows[0].Index].Value.ToString();
                if (string.IsNullOrEmpty(t))
                {
                    MessageBoxEx.Show(this, @"选择的机号不正确", "", false);
                    return;
                }
                this.setuptxt = dgvJHlist["setup_txt", dgvJHlist.SelectedRows[0].Index].Value.ToStringEx();

                // Setting DialogResult on a form shown modally closes it, and the caller then
                // reads setuptxt.
                DialogResult = DialogResult.OK;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelShutJH), ex);
                MessageBoxEx.Show(this, @"查询快捷键出错，出错原因：" + ex.Message, "", false);
            }
        }

        /// <summary>
        ///     关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        /// <summary>
        ///     窗体按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSelShutJH_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) //回车键
            {
                // Enter goes through the same checks as the select button.
                this.btnSel_Click(sender, e);
            }
        }

        /// <summary>
        ///     清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary>
        ///     设计器支持所需的方法 - 不要
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgvJHlist = new DataGridView();
            this.softid = new DataGridViewTextBoxColumn();
            this.colbranchNo = new DataGridViewTextBoxColumn();
            this.colJHNo = new DataGridViewTextBoxColumn();
            this.colJHName = new DataGridViewTextBoxColumn();
            this.setup_txt = new DataGridViewTextBoxColumn();
            this.btnSel = new Bntex();
            this.btnClose = new Bntex();
            this.lblTitle = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJHlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvJHlist
            // 
            this.dgvJHlist.AllowUserToAddRows = false;
            this.dgvJHlist.AllowUserToDeleteRows = false;
            this.dgvJHlist.AllowUserToResizeColumns = false;
            this.dgvJHlist.AllowUserToResizeRows = false;
            this.dgvJHlist.BackgroundColor = Color.Silver;
            this.dgvJHlist.BorderStyle = BorderStyle.None;
            this.dgvJHlist.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvJHlist.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(77, 77, 77);
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.Info;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvJHlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvJHlist.ColumnHeadersHeight = 40;
            this.dgvJHlist.Columns.AddRange(
                this.softid,
                this.colbranchNo,
                this.colJHNo,
                this.colJHName, 
                this.setup_txt);
            this.dgvJHlist.EnableHeadersVisualStyles = false;
            this.dgvJHlist.Location = new Point(24, 43);
            this.dgvJHlist.Margin = new Padding(3, 6, 3, 6);
            this.dgvJHlist.MultiSelect = false;
            this.dgvJHlist.Name = "dgvJHlist";
            this.dgvJHlist.ReadOnly = true;
            this.dgvJHlist.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvJHlist.RowHeadersVisible = false;
            this.dgvJHlist.RowHeadersWidth = 50;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.Silver;
            this.dgvJHlist.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvJHlist.RowTemplate.Height = 30;
            this.dgvJHlist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvJHlist.Size = new Size(480, 249);
            this.dgvJHlist.TabIndex = 14;
            // 
            // softid
            this.softid.DataPropertyName = "softid";
            this.softid.HeaderText = "softid";
            this.softid.Name = "softid";
            this.softid.ReadOnly = true;
            this.softid.Visible = false;
            // 
            // colbranchNo
            this.colbranchNo.DataPropertyName = "branch_no";
            this.colbranchNo.HeaderText = "机构编号";
            this.colbranchNo.Name = "colbranchNo";
            this.colbranchNo.ReadOnly = true;
            this.colbranchNo.Width = 110;
            // 
            // colJHNo
            // 
            this.colJHNo.DataPropertyName = "jh_no";
            this.colJHNo.HeaderText = "机号";
            this.colJHNo.Name = "colJHNo";
            this.colJHNo.ReadOnly = true;
            this.colJHNo.Width = 170;
            // 
            // colJHName
            // 
            this.colJHName.DataPropertyName = "jh_name";
            this.colJHName.HeaderText = "机号名称";
            this.colJHName.Name = "colJHName";
            this.colJHName.ReadOnly = true;
            this.colJHName.Width = 200;
            // 
            // setup_txt
            // 
            this.setup_txt.DataPropertyName = "setup_txt";
            this.setup_txt.HeaderText = "setup_txt";
            this.setup_txt.Name = "setup_txt";
            this.setup_txt.ReadOnly = true;
            this.setup_txt.Visible = false;
            // 
            // btnSel
            // 
            this.btnSel.BorderColor = Color.Transparent;
            this.btnSel.BorderType = DockStyle.None;
            this.btnSel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Bn;
            this.btnSel.ButtonGotColor = Color.FromArgb(13, 202, 220);
            this.btnSel.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btnSel.ButtonText = "选择(Enter)";
            this.btnSel.CardNo = null;
            this.btnSel.CornerRadius = 8;
            this.btnSel.EnterColor = Color.Green;
            this.btnSel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSel.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSel.Grp = 2;
            this.btnSel.HotKey = "";
            this.btnSel.IsPay = "0";
            this.btnSel.Location = new Point(300, 304);
            this.btnSel.Margin = new Padding(3, 4, 3, 4);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new Size(95, 43);
            this.btnSel.TabIndex = 25;
            this.btnSel.TabStop = false;
            this.btnSel.Text = "保存(F10)";
            this.btnSel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSel.Click += new EventHandler(this.btnSel_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = Color.Transparent;
            this.btnClose.BorderType = DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Bn;
            this.btnClose.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnClose.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnClose.ButtonText = "取消(Esc)";
            this.btnClose.CardNo = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = Color.Green;
            this.btnClose.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new Point(421, 304);
            this.btnClose.Margin = new Padding(3, 6, 3, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(83, 43);
            this.btnClose.TabIndex = 24;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = ContentAlignment.MiddleCenter;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.FromArgb(170, 236, 242);
            this.lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(529, 38);
            this.lblTitle.TabIndex = 28;
            this.lblTitle.Text = "选择下载的机号";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmSelShutJH
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.ClientSize = new Size(529, 360);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvJHlist);
            this.Margin = new Padding(3, 6, 3, 6);
            this.Name = "FrmSelShutJH";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "下载快捷键配置";
            this.Load += new System.EventHandler(this.FrmSelShutJH_Load);
            this.KeyDown += new KeyEventHandler(this.FrmSelShutJH_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJHlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
