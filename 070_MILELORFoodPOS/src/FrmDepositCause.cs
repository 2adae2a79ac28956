/*
 * Shows a pick-list dialog of code entries fetched through BizSysCode on Load and bound to a grid
 * in which only the code_value text is visible. Confirming with a selected row raises
 * saleRetDeskEvent with that text, copies the row's code_value and code_no into the two public
 * properties and closes with DialogResult.OK. Cancel and the title-bar close button both close
 * with DialogResult.Cancel. Callers should read the properties only after an OK result.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmDepositCause : FormBase
    {
        public FrmDepositCause()
        {
            InitializeComponent();
        }

        private void FrmReturnDeskCause_Load(object sender, EventArgs e)
        {
            // The grid only gets a data source when the result reports a page size above zero and
            // a non-null list; otherwise it stays empty, and OK then shows the prompt instead of
            // closing.
            PageQueryResult<sys_codeParam> items = BizSysCode.GetSysCodeValue(SysParam.softId, "3",1);
            if(items.iPageSize > 0)
            {
                List<sys_codeParam> lstResult = items.LstResult;
                if(lstResult != null)
                {
                    dgvDepositCause.DataSource = lstResult;
                }
            }
        }

        private void btnexOk_Click(object sender, EventArgs e)
        {
            // A row must exist and be selected; with MultiSelect = false and FullRowSelect,
            // SelectedRows[0] is then the one selected row.
            if(dgvDepositCause != null && dgvDepositCause.Rows.Count > 0 && dgvDepositCause.SelectedRows.Count > 0)
            {
                // The event fires before the properties below are assigned, so a handler that
                // reads select_Code or select_Code_value from this form sees their earlier values.
                if(this.saleRetDeskEvent != null)
                    this.saleRetDeskEvent(Utils.ToStringEx(dgvDepositCause.SelectedRows[0].Cells["col_code_value"].Value));
                select_Code_value = Utils.ToStringEx(dgvDepositCause.SelectedRows[0].Cells["col_code_value"].Value);
                // code_no is a hidden column, but it is still bound, so its cell carries the row's
                // code_no value.
                select_Code = Utils.ToStringEx(dgvDepositCause.SelectedRows[0].Cells["code_no"].Value);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else{
                MessageBoxEx.Show(this, "请先设置扣除押金原因！");
            }
        }

        private void btnexEse_Click(object sender, EventArgs e)
        {
            // Cancel leaves both selection properties untouched, so they keep whatever they held
            // before, which is null on a new form.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public string select_Code { get; set; }

        public string select_Code_value { get; set; }

        /// <summary>
        /// Raised only from OK with a row selected, carrying just the code_value text.
        /// </summary>
        public event Action<string> saleRetDeskEvent;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private PanelEx panelEx1;
        private ButtonEx btnexEse;
        private ButtonEx btnexOk;
        private DataGridViewEx dgvDepositCause;
        /// <summary>
        /// The only visible column; the others are hidden but bound, which keeps each row's values
        /// readable by column name.
        /// </summary>
        private DataGridViewTextBoxColumn col_code_value;
        private DataGridViewTextBoxColumn softid;
        private DataGridViewTextBoxColumn code_type;
        private DataGridViewTextBoxColumn code_no;
        private DataGridViewTextBoxColumn is_system;
        private DataGridViewTextBoxColumn bizType;
        private DataGridViewTextBoxColumn iPageIndex;
        private DataGridViewTextBoxColumn iPageSize;
        private DataGridViewTextBoxColumn isNew;
        private LabelEx labelEx1;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDepositCause));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dgvDepositCause = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.col_code_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.softid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.is_system = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bizType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnexEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepositCause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(378, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(342, 0);
            this.btnClose.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "扣除押金原因";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Controls.Add(this.dgvDepositCause);
            this.panelEx1.Controls.Add(this.btnexEse);
            this.panelEx1.Controls.Add(this.btnexOk);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(378, 469);
            this.panelEx1.TabIndex = 3;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.Location = new System.Drawing.Point(21, 13);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(278, 25);
            this.labelEx1.TabIndex = 99;
            this.labelEx1.Text = "注：请选择扣除顾客押金的原因";
            // 
            // dgvDepositCause
            // 
            this.dgvDepositCause.AddToolMenuStript = false;
            this.dgvDepositCause.AllowUserToAddRows = false;
            this.dgvDepositCause.AllowUserToDeleteRows = false;
            this.dgvDepositCause.AllowUserToResizeColumns = false;
            this.dgvDepositCause.AllowUserToResizeRows = false;
            this.dgvDepositCause.BackgroundColor = System.Drawing.Color.White;
            this.dgvDepositCause.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDepositCause.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDepositCause.ColumnHeadersVisible = false;
            this.dgvDepositCause.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_code_value,
            this.softid,
            this.code_type,
            this.code_no,
            this.is_system,
            this.bizType,
            this.iPageIndex,
            this.iPageSize,
            this.isNew});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDepositCause.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDepositCause.DoubleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvDepositCause.EnableHeadersVisualStyles = false;
            this.dgvDepositCause.EnterNextRowColumn = null;
            this.dgvDepositCause.JumpColumns = null;
            this.dgvDepositCause.Location = new System.Drawing.Point(21, 49);
            this.dgvDepositCause.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvDepositCause.MergeRowNames")));
            this.dgvDepositCause.MultiSelect = false;
            this.dgvDepositCause.Name = "dgvDepositCause";
            this.dgvDepositCause.ReadOnly = true;
            this.dgvDepositCause.RowHeadersVisible = false;
            this.dgvDepositCause.RowTemplate.Height = 40;
            this.dgvDepositCause.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDepositCause.ShowButtonColumns = null;
            this.dgvDepositCause.SingleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvDepositCause.Size = new System.Drawing.Size(335, 335);
            this.dgvDepositCause.SummaryColumns = null;
            this.dgvDepositCause.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvDepositCause.SummaryHeaderBold = false;
            this.dgvDepositCause.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDepositCause.SummaryHeaderText = null;
            this.dgvDepositCause.SummaryRowBackColor = System.Drawing.SystemColors.ControlDark;
            this.dgvDepositCause.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDepositCause.SummaryRowVisible = true;
            this.dgvDepositCause.TabIndex = 97;
            // 
            // col_code_value
            // 
            this.col_code_value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_code_value.DataPropertyName = "code_value";
            this.col_code_value.HeaderText = "退菜原因";
            this.col_code_value.Name = "col_code_value";
            this.col_code_value.ReadOnly = true;
            // 
            // softid
            // 
            this.softid.DataPropertyName = "softid";
            this.softid.HeaderText = "softid";
            this.softid.Name = "softid";
            this.softid.ReadOnly = true;
            this.softid.Visible = false;
            // 
            // code_type
            // 
            this.code_type.DataPropertyName = "code_type";
            this.code_type.HeaderText = "code_type";
            this.code_type.Name = "code_type";
            this.code_type.ReadOnly = true;
            this.code_type.Visible = false;
            // 
            // code_no
            // 
            this.code_no.DataPropertyName = "code_no";
            this.code_no.HeaderText = "code_no";
            this.code_no.Name = "code_no";
            this.code_no.ReadOnly = true;
            this.code_no.Visible = false;
            // 
            // is_system
            // 
            this.is_system.DataPropertyName = "is_system";
            this.is_system.HeaderText = "is_system";
            this.is_system.Name = "is_system";
            this.is_system.ReadOnly = true;
            this.is_system.Visible = false;
            // 
            // bizType
            // 
            this.bizType.DataPropertyName = "bizType";
            this.bizType.HeaderText = "bizType";
            this.bizType.Name = "bizType";
            this.bizType.ReadOnly = true;
            this.bizType.Visible = false;
            // 
            // iPageIndex
            // 
            this.iPageIndex.DataPropertyName = "iPageIndex";
            this.iPageIndex.HeaderText = "iPageIndex";
            this.iPageIndex.Name = "iPageIndex";
            this.iPageIndex.ReadOnly = true;
            this.iPageIndex.Visible = false;
            // 
            // iPageSize
            // 
            this.iPageSize.DataPropertyName = "iPageSize";
            this.iPageSize.HeaderText = "iPageSize";
            this.iPageSize.Name = "iPageSize";
            this.iPageSize.ReadOnly = true;
            this.iPageSize.Visible = false;
            // 
            // isNew
            // 
            this.isNew.DataPropertyName = "isNew";
            this.isNew.HeaderText = "isNew";
            this.isNew.Name = "isNew";
            this.isNew.ReadOnly = true;
            this.isNew.Visible = false;
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RectButton;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnexEse.ButtonText = "取 消";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(216, 403);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(90, 48);
            this.btnexEse.TabIndex = 91;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = false;
            this.btnexEse.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // btnexOk
            // 
            this.btnexOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.WashButton;
            this.btnexOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnexOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnexOk.ButtonText = "确 定";
            this.btnexOk.buttonValue = null;
            this.btnexOk.CornerRadius = 8;
            this.btnexOk.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexOk.Grp = 2;
            this.btnexOk.Location = new System.Drawing.Point(80, 403);
            this.btnexOk.Name = "btnexOk";
            this.btnexOk.Size = new System.Drawing.Size(90, 48);
            this.btnexOk.TabIndex = 90;
            this.btnexOk.TabStop = false;
            this.btnexOk.Tag = "enter";
            this.btnexOk.Text = "确定";
            this.btnexOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexOk.UseVisualStyleBackColor = false;
            this.btnexOk.Click += new System.EventHandler(this.btnexOk_Click);
            // 
            // FrmDepositCause
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 520);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDepositCause";
            this.Text = "扣除押金原因";
            this.Load += new System.EventHandler(this.FrmReturnDeskCause_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDepositCause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
