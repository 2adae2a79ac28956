namespace MILELOR.Cloud.POS.Pub
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Utility;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///     选择机号: the Cloud logins (064 FrmLoginSQB, 055, 019, 043, 075 FrmLogin) open it when the
    ///     till number is empty or taken. Written from its callers: the branch's tills come from the
    ///     downloaded sys_jh table (BizSysJh.GetJhDt), which an online till with none yet downloads
    ///     first (FrmDownData); the chosen one becomes SysPara.Jh and is saved
    ///     under "1004" + branch, where the logins' GetLocalJh reads it. OK tells the caller a till
    ///     was chosen; isClose tells it the cashier gave up.
    /// </summary>
    public class FrmSelJH : FrmBase
    {
        private IContainer components = null;

        private DataGridView dgvJHlist;

        private Bntex btnClose;

        private Bntex btnSet;

        private Label lblTitle;

        private DataGridViewTextBoxColumn colJHNo;

        private DataGridViewTextBoxColumn colJHName;

        /// <summary>
        ///     True when the cashier closed the dialog without choosing a till.
        /// </summary>
        public bool isClose = false;

        public FrmSelJH()
        {
            InitializeComponent();
            dgvJHlist.AutoGenerateColumns = false;
        }

        private void FrmSelJH_Load(object sender, EventArgs e)
        {
            LoadingData();
        }

        private void LoadingData()
        {
            DataTable dt = new BizSysJh().GetJhDt(SysPara.softid.ToStringEx(), SysPara.BranchNo);
            // A new till has the branch's tills only after its first download: online, that download brings them.
            if ((dt == null || dt.Rows.Count == 0) && SysPara.Net && new FrmDownData().ShowDialog() == DialogResult.Yes)
                dt = new BizSysJh().GetJhDt(SysPara.softid.ToStringEx(), SysPara.BranchNo);
            dgvJHlist.DataSource = dt;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvJHlist.SelectedRows.Count == 0)
                {
                    MessageBoxEx.Show(this, "没有选择机号", "", false);
                    return;
                }
                string jh = dgvJHlist["colJHNo", dgvJHlist.SelectedRows[0].Index].Value.ToStringEx();
                if (string.IsNullOrEmpty(jh))
                {
                    MessageBoxEx.Show(this, "选择的机号不正确", "", false);
                    return;
                }
                SysPara.Jh = jh;
                BizSysParam.SaveValue(new Sys_systemParam { softid = SysPara.softid, is_disp = "1", sys_value = jh, sys_id = "1004" + SysPara.BranchNo });
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "绑定机号异常，请重试！", "", false);
                Log.WriteLog(typeof(FrmSelJH), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.ShowQuestion(this, "您没有选择机号就要退出吗？") == DialogResult.Yes)
            {
                isClose = true;
                this.Close();
            }
        }

        protected override void KeyEsc()
        {
            btnClose_Click(null, null);
        }

        private void FrmSelJH_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSet_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgvJHlist = new DataGridView();
            this.colJHNo = new DataGridViewTextBoxColumn();
            this.colJHName = new DataGridViewTextBoxColumn();
            this.btnSet = new Bntex();
            this.btnClose = new Bntex();
            this.lblTitle = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJHlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvJHlist
            // 
            this.dgvJHlist.AllowUserToAddRows = false;
            this.dgvJHlist.AllowUserToDeleteRows = false;
            this.dgvJHlist.AllowUserToResizeRows = false;
            this.dgvJHlist.BackgroundColor = Color.Silver;
            this.dgvJHlist.BorderStyle = BorderStyle.None;
            this.dgvJHlist.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(77, 77, 77);
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.Info;
            this.dgvJHlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvJHlist.ColumnHeadersHeight = 40;
            this.dgvJHlist.Columns.AddRange(this.colJHNo, this.colJHName);
            this.dgvJHlist.EnableHeadersVisualStyles = false;
            this.dgvJHlist.Location = new Point(24, 43);
            this.dgvJHlist.MultiSelect = false;
            this.dgvJHlist.Name = "dgvJHlist";
            this.dgvJHlist.ReadOnly = true;
            this.dgvJHlist.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.Silver;
            this.dgvJHlist.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvJHlist.RowTemplate.Height = 30;
            this.dgvJHlist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvJHlist.Size = new Size(480, 249);
            this.dgvJHlist.TabIndex = 0;
            // 
            // colJHNo
            // 
            this.colJHNo.DataPropertyName = "jh_no";
            this.colJHNo.HeaderText = "机号";
            this.colJHNo.Name = "colJHNo";
            this.colJHNo.ReadOnly = true;
            this.colJHNo.Width = 180;
            // 
            // colJHName
            // 
            this.colJHName.DataPropertyName = "jh_name";
            this.colJHName.HeaderText = "机号名称";
            this.colJHName.Name = "colJHName";
            this.colJHName.ReadOnly = true;
            this.colJHName.Width = 280;
            // 
            // btnSet
            // 
            this.btnSet.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Bn;
            this.btnSet.ButtonGotColor = Color.FromArgb(13, 202, 220);
            this.btnSet.ButtonLostColor = Color.FromArgb(21, 184, 199);
            this.btnSet.ButtonText = "选择(Enter)";
            this.btnSet.CornerRadius = 8;
            this.btnSet.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSet.ForeColor = Color.White;
            this.btnSet.Location = new Point(300, 304);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(95, 43);
            this.btnSet.TabStop = false;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // btnClose
            // 
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Bn;
            this.btnClose.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnClose.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnClose.ButtonText = "取消(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(421, 304);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(83, 43);
            this.btnClose.TabStop = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.FromArgb(170, 236, 242);
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(529, 38);
            this.lblTitle.Text = "选择机号";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmSelJH
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.ClientSize = new Size(529, 360);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvJHlist);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSelJH";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择机号";
            this.Load += new EventHandler(this.FrmSelJH_Load);
            this.KeyDown += new KeyEventHandler(this.FrmSelJH_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJHlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
