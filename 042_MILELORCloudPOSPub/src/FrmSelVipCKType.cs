/*
 * Lets the user pick one of a member's count cards from a grid and hands the pick back to the
 * caller. On Load, LoadVipCKList builds a query from SysPara.softid and the member number,
 * QueryVipCKInfoType fetches it through BizVipCK.SelectVipCKInfo, deserializes the JSON payload,
 * drops records whose ck_status is "00" and passes the rest to ShowData. Each grid row keeps its
 * whole record in the hidden colCKInfo column. The OK button or Enter copies the selected row's
 * record into ckInfo and sets DialogResult to OK. Cancel just closes. Exceptions at each step are
 * logged rather than shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：次卡选择
    /// 完成时间：2017-6-21
    /// </summary>
    public class FrmSelVipCKType : Pub.FrmBaseNew
    {
        /// <summary>
        /// The member number is only stored here and is read when Load fires, so it must be
        /// supplied when the form is built.
        /// </summary>
        public FrmSelVipCKType(string _vip_no)
        {
            InitializeComponent();
            vip_no = _vip_no;
        }
        string vip_no;//会员ID
        BizVipCK bizVipCK = new BizVipCK();
        List<vip_ckinfoResult> vipCKInfoTypeList = new List<vip_ckinfoResult>();
        /// <summary>
        /// The caller reads this after DialogResult.OK; if nothing was chosen it is still the empty
        /// record created here, not null.
        /// </summary>
        public vip_ckinfoResult ckInfo = new vip_ckinfoResult();

        private System.ComponentModel.IContainer components = null;
        private PanelLine pnlButtom;
        private Bntex btnOk;
        private Bntex btnCancel;
        private DataGridView dgvVipCKList;
        private DataGridViewTextBoxColumn ck_type;
        private DataGridViewTextBoxColumn colCKInfo;
        private DataGridViewTextBoxColumn colCKTypeName;
        private DataGridViewTextBoxColumn col_totnum;
        private DataGridViewTextBoxColumn colCKNum;
        private DataGridViewTextBoxColumn colGiveNum;

        /// <summary>
        /// 功能描述：加载数据
        /// 完成时间：2017-6-21
        /// </summary>
        private void FrmSelVipCKFull_Load(object sender, EventArgs e)
        {
            try
            {
                LoadVipCKList();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 功能描述：根据查询数据
        /// 完成时间：2017-6-21
        /// </summary>
        private void LoadVipCKList()
        {
            try
            {
                vip_ckinfoParam sechparam = new vip_ckinfoParam();
                sechparam.softid = SysPara.softid;
                sechparam.vip_no = vip_no;
                QueryVipCKInfoType(sechparam);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 功能描述：查询数据库，得到次卡列表
        /// 完成时间：2017-6-21
        /// </summary>
        private void QueryVipCKInfoType(vip_ckinfoParam sechparam)
        {
            try
            {
                Result rs = bizVipCK.SelectVipCKInfo(sechparam);
                // A failed call, a null payload, a null or empty list, or a list with only "00"
                // records each return early, leaving the grid with no rows and vipCKInfoTypeList
                // unchanged.
                if (!rs.bResult) return;
                if (rs.oResult == null) return;
                List<vip_ckinfoResult> vipCKInfoList = JsonHelp.ToObject<List<vip_ckinfoResult>>(rs.oResult.ToStringEx());
                if (vipCKInfoList == null) { return; }
                if (!vipCKInfoList.Any()) return;
                vipCKInfoList = vipCKInfoList.Where(x => x.ck_status != "00").ToList();//去掉状态为禁用的
                if (!vipCKInfoList.Any()) return;
                vipCKInfoTypeList = vipCKInfoList;
                if (vipCKInfoTypeList != null && vipCKInfoTypeList.Count > 0)
                {
                    ShowData(vipCKInfoTypeList);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 功能描述：显示数据
        /// 完成时间：2017-6-21
        /// </summary>
        private void ShowData(List<vip_ckinfoResult> listObj)
        {
            try
            {
                // Rows are cleared before refilling so a repeated call does not append duplicates.
                dgvVipCKList.Rows.Clear();
                if (listObj == null || listObj.Count <= 0) return;
                for (int i = 0; i < listObj.Count; i++)
                {
                    vip_ckinfoResult rspInfo = listObj[i];
                    int idx = dgvVipCKList.Rows.Add();
                    DataGridViewRow row = dgvVipCKList.Rows[idx];
                    row.Cells["ck_type"].Value = rspInfo.ck_type;
                    row.Cells["colCKTypeName"].Value = rspInfo.ck_name;
                    row.Cells["colCKNum"].Value = rspInfo.ck_nums;
                    row.Cells["colGiveNum"].Value = rspInfo.give_nums;
                    row.Cells["col_totnum"].Value = rspInfo.tot_nums;
                  
                    // Keeping the full record in a hidden cell lets btnOk_Click recover it from
                    // the row alone, even though the grid shows only some of its fields.
                    row.Cells["colCKInfo"].Value = rspInfo;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            // MultiSelect is off and selection is by full row, so at most one row counts; with no
            // selection the click does nothing and the form stays open.
            if (dgvVipCKList != null && dgvVipCKList.SelectedRows.Count > 0)
            {
                // The cast holds because ShowData puts a vip_ckinfoResult in every colCKInfo cell.
                ckInfo = (vip_ckinfoResult)dgvVipCKList["colCKInfo", dgvVipCKList.SelectedRows[0].Index].Value;
                this.DialogResult = DialogResult.OK;
            }
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is not set here; a modal form closed this way reports Cancel, so ckInfo
            // should not be used.
            Close();
        }

        /// <summary>
        /// 功能描述：窗体事件
        /// 创建时间：2017-6-21
        /// </summary>
        private void FrmSelVipCKFull_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter takes the same path as the OK button, including doing nothing when no
                    // row is selected.
                    btnOk_Click(sender, e);
                    break;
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlButtom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dgvVipCKList = new System.Windows.Forms.DataGridView();
            this.ck_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCKInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCKTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_totnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCKNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiveNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVipCKList)).BeginInit();
            this.SuspendLayout();
            // 
            // jg
            // 
            this.jg.Size = new System.Drawing.Size(0, 22);
            this.jg.Text = "";
            // 
            // pnlButtom
            // 
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.Top;
            this.pnlButtom.Controls.Add(this.btnOk);
            this.pnlButtom.Controls.Add(this.btnCancel);
            this.pnlButtom.CornerRadius = 8;
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.GotColor = System.Drawing.Color.White;
            this.pnlButtom.Grp = 1;
            this.pnlButtom.Location = new System.Drawing.Point(1, 306);
            this.pnlButtom.LostColor = System.Drawing.Color.White;
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(468, 63);
            this.pnlButtom.TabIndex = 21;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = (MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)5;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(91, 182, 149);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(75, 162, 130);
            this.btnOk.ButtonText = "确定(Enter)";
            this.btnOk.CornerRadius = 8;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(117, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 47);
            this.btnOk.TabIndex = 17;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "保存(F10)";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = (MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)5;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(247, 171, 135);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(242, 153, 111);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(258, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 47);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvVipCKList
            // 
            this.dgvVipCKList.AllowUserToAddRows = false;
            this.dgvVipCKList.AllowUserToDeleteRows = false;
            this.dgvVipCKList.AllowUserToResizeColumns = false;
            this.dgvVipCKList.AllowUserToResizeRows = false;
            this.dgvVipCKList.BackgroundColor = System.Drawing.Color.White;
            this.dgvVipCKList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvVipCKList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvVipCKList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(222, 101, 132);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvVipCKList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvVipCKList.ColumnHeadersHeight = 35;
            this.dgvVipCKList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ck_type,
            this.colCKInfo,
            this.colCKTypeName,
            this.col_totnum,
            this.colCKNum,
            this.colGiveNum});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVipCKList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvVipCKList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVipCKList.EnableHeadersVisualStyles = false;
            this.dgvVipCKList.GridColor = System.Drawing.Color.FromArgb(126, 126, 126);
            this.dgvVipCKList.Location = new System.Drawing.Point(1, 44);
            this.dgvVipCKList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvVipCKList.MultiSelect = false;
            this.dgvVipCKList.Name = "dgvVipCKList";
            this.dgvVipCKList.ReadOnly = true;
            this.dgvVipCKList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvVipCKList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvVipCKList.RowHeadersWidth = 10;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvVipCKList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvVipCKList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dgvVipCKList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvVipCKList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvVipCKList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(227, 197, 205);
            this.dgvVipCKList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvVipCKList.RowTemplate.Height = 30;
            this.dgvVipCKList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvVipCKList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVipCKList.Size = new System.Drawing.Size(468, 262);
            this.dgvVipCKList.TabIndex = 22;
            // 
            // ck_type
            // 
            this.ck_type.HeaderText = "ck_type";
            this.ck_type.Name = "ck_type";
            this.ck_type.ReadOnly = true;
            this.ck_type.Visible = false;
            // 
            // colCKInfo
            // 
            this.colCKInfo.HeaderText = "colCKInfo";
            this.colCKInfo.Name = "colCKInfo";
            this.colCKInfo.ReadOnly = true;
            this.colCKInfo.Visible = false;
            // 
            // colCKTypeName
            // 
            this.colCKTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colCKTypeName.DefaultCellStyle = dataGridViewCellStyle5;
            this.colCKTypeName.HeaderText = "次卡类型名称";
            this.colCKTypeName.Name = "colCKTypeName";
            this.colCKTypeName.ReadOnly = true;
            // 
            // col_totnum
            // 
            this.col_totnum.HeaderText = "当前总次数";
            this.col_totnum.Name = "col_totnum";
            this.col_totnum.ReadOnly = true;
            // 
            // colCKNum
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCKNum.DefaultCellStyle = dataGridViewCellStyle6;
            this.colCKNum.HeaderText = "当前次数";
            this.colCKNum.Name = "colCKNum";
            this.colCKNum.ReadOnly = true;
            this.colCKNum.Width = 85;
            // 
            // colGiveNum
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colGiveNum.DefaultCellStyle = dataGridViewCellStyle7;
            this.colGiveNum.HeaderText = "当前赠送次数";
            this.colGiveNum.Name = "colGiveNum";
            this.colGiveNum.ReadOnly = true;
            this.colGiveNum.Width = 85;
            // 
            // FrmSelVipCKType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 370);
            this.Controls.Add(this.dgvVipCKList);
            this.Controls.Add(this.pnlButtom);
            this.Name = "FrmSelVipCKType";
            this.Text = "次卡充值方案选择";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmSelVipCKFull_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelVipCKFull_KeyDown);
            this.Controls.SetChildIndex(this.pnlButtom, 0);
            this.Controls.SetChildIndex(this.dgvVipCKList, 0);
            this.pnlButtom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVipCKList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
