using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 积分转储值方案选择, written from its caller (FrmPayScan, which offers the rebate when a member's
    /// points pass the start of a rule) after the Food POS screen of the same name: the rebate rules
    /// of the member's type ("%" is every type), the points that may be used (whole multiples of the
    /// start points for type "00", the start points alone for "01"), and OK with retuResult holding the
    /// chosen rule and the points used.
    /// </summary>
    public class FrmSelectVipRebate : FrmBase
    {
        public vip_retuResult retuResult = null;

        string vip_type = string.Empty;
        decimal totalIntegral = 0;
        List<vip_retuResult> retList = null;

        private DataGridView dataGridViewEx;
        private DataGridViewTextBoxColumn colRebateName;
        private DataGridViewTextBoxColumn colStartIntegral;
        private DataGridViewTextBoxColumn colTotalIntegral;
        private DataGridViewTextBoxColumn colRebateRate;
        private DataGridViewTextBoxColumn colRebateAmt;
        private DataGridViewTextBoxColumn colRebateType;
        private Label lblTitle;
        private Label lblCanUse;
        private Label lblIntegral;
        private Label lblInput;
        private TextBox txtIntegral;
        private Button btnOk;
        private Button btnCloseFrm;

        /// <param name="vip_type">会员类型</param>
        /// <param name="totalIntegral">会员积分</param>
        public FrmSelectVipRebate(string vip_type, decimal totalIntegral)
        {
            this.vip_type = vip_type;
            this.totalIntegral = totalIntegral;
            InitializeComponent();
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmSelectVipRebate_Load(object sender, EventArgs e)
        {
            Thread thread = new Thread(BindVipRetuAmtList);
            thread.IsBackground = true;
            thread.Start();
        }

        void BindVipRetuAmtList()
        {
            try
            {
                retList = new BizVipIntegChangeCash().GetVipRetuAmtList(); //会员积分方案列表
                Initialization(retList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 初始化加载
        /// </summary>
        private void Initialization(List<vip_retuResult> retList)
        {
            if (dataGridViewEx.InvokeRequired)
            {
                dataGridViewEx.Invoke(new ThreadStart(delegate
                {
                    Initialization(retList);
                }));
            }
            else
            {
                if (retList != null && retList.Count > 0)
                {
                    dataGridViewEx.Rows.Clear();
                    //可返利积分方案
                    for (int i = 0; i < retList.Count; i++)
                    {
                        if (vip_type != retList[i].viptype_no && retList[i].viptype_no != "%") continue;

                        dataGridViewEx.Rows.Add();
                        int row = dataGridViewEx.Rows.Count - 1;
                        dataGridViewEx["colRebateName", row].Value = GetRetuType(retList[i].retu_type);
                        dataGridViewEx["colStartIntegral", row].Value = retList[i].start_integral;
                        dataGridViewEx["colTotalIntegral", row].Value = totalIntegral;
                        dataGridViewEx["colRebateRate", row].Value = retList[i].retu_rate;
                        //会员返利金额 = 起始积分 * 返利比例 * 大于1的整数（此整数不能大于 当前积分 / 起始积分）
                        dataGridViewEx["colRebateAmt", row].Value = GetRetuAmt(retList[i].retu_type, Utils.ToDecimal(retList[i].start_integral), Utils.ToDecimal(retList[i].retu_rate));
                        dataGridViewEx["colRebateType", row].Value = retList[i].retu_type;
                        selVipRebate(0);
                    }
                }
            }
        }

        private string GetRetuType(string type)
        {
            string result = string.Empty;
            switch (type)
            {
                case "00": result = "允许所有积分全部返利"; break;
                case "01": result = "不允许所有积分全部返利"; break;
            }
            return result;
        }

        /// <returns>返利金额 = 起始积分 * 返利比例 * 大于1的整数（此整数不能大于 当前积分 / 起始积分）</returns>
        private decimal GetRetuAmt(string type, decimal start_integral, decimal rate)
        {
            decimal integCount = 1;
            decimal startIntegral = 0;
            if (totalIntegral >= start_integral)
            {
                startIntegral = start_integral * rate;
                switch (type)
                {
                    //00：允许(积分=返利金额*(当前积分/起始积分的整数倍))；
                    case "00":
                        if (start_integral != 0)
                        {
                            integCount = Math.Floor(totalIntegral / start_integral);
                        }
                        startIntegral = startIntegral * integCount;
                        break;
                }
            }
            return startIntegral;
        }

        private void dataGridViewEx_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewEx != null && dataGridViewEx.Rows.Count > 0)
            {
                selVipRebate(e.RowIndex);
            }
        }

        /// <summary>
        /// 选择会员返利方案
        /// </summary>
        private void selVipRebate(int RowIndex)
        {
            try
            {
                if (dataGridViewEx != null && dataGridViewEx.Rows.Count > 0)
                {
                    decimal integCount = 1, startIntegral = 0;
                    //返利类型
                    string rebateType = Utils.ToStringEx(dataGridViewEx["colRebateType", RowIndex].Value);
                    //起始积分
                    decimal start_integral = Utils.ToDecimal(dataGridViewEx["colStartIntegral", RowIndex].Value);
                    //会员返利积分 = 起始积分 * 大于1的整数（此整数不能大于 当前积分 / 起始积分）
                    if (totalIntegral >= start_integral)
                    {
                        startIntegral = start_integral;
                        switch (rebateType)
                        {
                            case "00":
                                if (start_integral != 0)
                                {
                                    integCount = Math.Floor(totalIntegral / start_integral);
                                }
                                startIntegral = startIntegral * integCount;
                                break;
                        }
                    }
                    //显示返利积分
                    txtIntegral.Text = lblIntegral.Text = Utils.ToStringEx(startIntegral);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmSelectVipRebate), ex);
            }
        }

        private void FrmSelectVipRebate_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape: this.Close(); break;
                case Keys.Return: btnOk_Click(null, null); break;
            }
        }

        /// <summary>
        /// 获取积分返利类型
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            retuResult = GetVipRetu();
            if (retuResult != null) this.DialogResult = DialogResult.OK;
        }

        private vip_retuResult GetVipRetu()
        {
            //会员积分返利
            vip_retuResult vipRetu = new vip_retuResult();
            if (dataGridViewEx != null && dataGridViewEx.SelectedRows.Count > 0)
            {
                int row = dataGridViewEx.SelectedRows[0].Index;
                string rebateType = Utils.ToStringEx(dataGridViewEx["colRebateType", row].Value);          //返利类型
                decimal start_integral = Utils.ToDecimal(dataGridViewEx["colStartIntegral", row].Value);  //起始积分
                decimal rate = Utils.ToDecimal(dataGridViewEx["colRebateRate", row].Value);               //返利比例

                decimal useIntegral = Utils.ToDecimal(txtIntegral.Text.Trim()); //输入使用积分
                decimal canUseIntegral = Utils.ToDecimal(lblIntegral.Text);     //当前可用积分

                if (useIntegral > canUseIntegral)
                {
                    MessageBoxEx.Show(this, "输入积分不能大于可用积分！", "", false);
                    return null;
                }
                if (useIntegral < start_integral)
                {
                    MessageBoxEx.Show(this, "输入积分不能小于起始积分！", "", false);
                    return null;
                }
                decimal remainder = start_integral != 0 ? useIntegral % start_integral : 0;
                if (remainder != 0)
                {
                    MessageBoxEx.Show(this, "输入积分必须为起始积分的整数倍！", "", false);
                    return null;
                }

                vipRetu.retu_type = rebateType;
                vipRetu.start_integral = start_integral;
                vipRetu.retu_rate = rate;
                vipRetu.use_integral = useIntegral;
            }
            return vipRetu;
        }

        private void InitializeComponent()
        {
            this.dataGridViewEx = new DataGridView();
            this.colRebateName = new DataGridViewTextBoxColumn();
            this.colStartIntegral = new DataGridViewTextBoxColumn();
            this.colTotalIntegral = new DataGridViewTextBoxColumn();
            this.colRebateRate = new DataGridViewTextBoxColumn();
            this.colRebateAmt = new DataGridViewTextBoxColumn();
            this.colRebateType = new DataGridViewTextBoxColumn();
            this.lblTitle = new Label();
            this.lblCanUse = new Label();
            this.lblIntegral = new Label();
            this.lblInput = new Label();
            this.txtIntegral = new TextBox();
            this.btnOk = new Button();
            this.btnCloseFrm = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(600, 40);
            this.lblTitle.Text = "积分返利方案";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.BackgroundColor = Color.Silver;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.Columns.AddRange(this.colRebateName, this.colStartIntegral, this.colTotalIntegral, this.colRebateRate, this.colRebateAmt, this.colRebateType);
            this.dataGridViewEx.Location = new Point(12, 48);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 30;
            this.dataGridViewEx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.Size = new Size(576, 220);
            this.dataGridViewEx.RowEnter += new DataGridViewCellEventHandler(this.dataGridViewEx_RowEnter);
            // 
            // columns
            // 
            this.colRebateName.HeaderText = "返利类型";
            this.colRebateName.Name = "colRebateName";
            this.colRebateName.Width = 170;
            this.colStartIntegral.HeaderText = "起始积分";
            this.colStartIntegral.Name = "colStartIntegral";
            this.colStartIntegral.Width = 100;
            this.colTotalIntegral.HeaderText = "当前积分";
            this.colTotalIntegral.Name = "colTotalIntegral";
            this.colTotalIntegral.Width = 100;
            this.colRebateRate.HeaderText = "返利比例";
            this.colRebateRate.Name = "colRebateRate";
            this.colRebateRate.Width = 100;
            this.colRebateAmt.HeaderText = "返利金额";
            this.colRebateAmt.Name = "colRebateAmt";
            this.colRebateAmt.Width = 100;
            this.colRebateType.Name = "colRebateType";
            this.colRebateType.Visible = false;
            // 
            // lblCanUse / lblIntegral
            // 
            this.lblCanUse.ForeColor = Color.White;
            this.lblCanUse.Location = new Point(12, 282);
            this.lblCanUse.Name = "lblCanUse";
            this.lblCanUse.Size = new Size(100, 26);
            this.lblCanUse.Text = "可用积分：";
            this.lblIntegral.ForeColor = Color.White;
            this.lblIntegral.Location = new Point(112, 282);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Size = new Size(120, 26);
            // 
            // lblInput / txtIntegral
            // 
            this.lblInput.ForeColor = Color.White;
            this.lblInput.Location = new Point(250, 282);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new Size(100, 26);
            this.lblInput.Text = "返利积分：";
            this.txtIntegral.Location = new Point(350, 280);
            this.txtIntegral.Name = "txtIntegral";
            this.txtIntegral.Size = new Size(120, 26);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(372, 320);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 40);
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.Location = new Point(488, 320);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new Size(100, 40);
            this.btnCloseFrm.Text = "取消(Esc)";
            this.btnCloseFrm.Click += new EventHandler(this.btnCloseFrm_Click);
            // 
            // FrmSelectVipRebate
            // 
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.ClientSize = new Size(600, 372);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dataGridViewEx);
            this.Controls.Add(this.lblCanUse);
            this.Controls.Add(this.lblIntegral);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.txtIntegral);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCloseFrm);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSelectVipRebate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "积分返利方案";
            this.Load += new EventHandler(this.FrmSelectVipRebate_Load);
            this.KeyDown += new KeyEventHandler(this.FrmSelectVipRebate_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
