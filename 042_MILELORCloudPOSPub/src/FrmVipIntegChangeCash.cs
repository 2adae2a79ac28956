using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 积分转储值: turns a member's points into stored value by the rebate rule of the member's
    /// type (积分返现查询), sent as 积分转现金 (oper_type "70", as the Food edition's screen
    /// codes it); OK after a save. Written from its callers (FrmVipInfo, FrmVipInfoNew) after
    /// 070's Food FrmVipIntegChangeCash.
    /// </summary>
    public partial class FrmVipIntegChangeCash : FrmBase
    {
        private vip_infoResult vipInfo;

        private vip_retuResult vipRetu;

        /// <summary>
        /// 起始积分、返利比例、可返积分
        /// </summary>
        private decimal startIntegral = 0;
        private decimal retuRate = 0;
        private decimal maxIntegral = 0;

        public FrmVipIntegChangeCash(vip_infoResult _vipInfo)
        {
            vipInfo = _vipInfo;
            InitializeComponent();
            this.Load += new EventHandler(FrmVipIntegChangeCash_Load);
        }

        private void FrmVipIntegChangeCash_Load(object sender, EventArgs e)
        {
            try
            {
                decimal totalIntegral = vipInfo.vip_integral ?? 0M;
                lblVipNo.Text = "会员编号：" + vipInfo.vip_no + "  " + vipInfo.vip_name;
                lblOldIntegral.Text = "当前积分：" + totalIntegral.ToString();
                vipRetu = new BizVipInfo().GetVipRetu(vipInfo.viptype_no);
                if (vipRetu == null) return;
                startIntegral = vipRetu.start_integral ?? 0M;
                retuRate = vipRetu.retu_rate ?? 0M;
                if (totalIntegral >= startIntegral)
                {
                    maxIntegral = startIntegral;
                    // 返利模式: whole multiples of the start points
                    if (vipRetu.retu_type == "00" && startIntegral != 0)
                    {
                        maxIntegral = startIntegral * Math.Floor(totalIntegral / startIntegral);
                    }
                }
                lblRule.Text = string.Format("起始积分：{0}  返利比例：{1}  可返积分：{2}  可返金额：{3}", startIntegral, retuRate, maxIntegral, maxIntegral * retuRate);
                txtIntegral.Text = (vipRetu.use_integral ?? maxIntegral).ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipIntegChangeCash), ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                decimal integral = Utils.ToDecimal(txtIntegral.Text);
                if (vipRetu == null || maxIntegral <= 0)
                {
                    MessageBoxEx.Show(this, "该会员没有可返积分！", "", false);
                    return;
                }
                if (integral <= 0 || integral > maxIntegral)
                {
                    MessageBoxEx.Show(this, "输入积分超出可返积分！", "", false);
                    txtIntegral.SelectAll();
                    return;
                }
                if (integral < startIntegral)
                {
                    MessageBoxEx.Show(this, "输入积分不能小于起始积分！", "", false);
                    txtIntegral.SelectAll();
                    return;
                }
                if (startIntegral != 0 && integral % startIntegral != 0)
                {
                    MessageBoxEx.Show(this, "输入积分必须为起始积分的整数倍！", "", false);
                    txtIntegral.SelectAll();
                    return;
                }
                decimal retuAmt = Utils.ToDecimal(integral * retuRate);
                if (MessageBoxEx.ShowQuestion(this, string.Format("返利积分 {0},返利金额 {1}", integral, retuAmt)) != DialogResult.Yes) return;

                vip_flowParam flow = new vip_flowParam();
                flow.softid = SysPara.softid;
                flow.vip_no = vipInfo.vip_no;
                flow.branch_no = SysPara.BranchNo;
                flow.oper_id = SysPara.operId;
                flow.jh_no = SysPara.Jh;
                flow.sheet_no = SysPara.DealNo;
                flow.oper_date = DateTime.Now;
                flow.oper_type = "70";
                flow.spare_cash = retuAmt;
                flow.vip_integral = -integral;
                flow.oper_txt = string.Format("会员{0}，{1}积分转{2}储值,{3}", vipInfo.vip_no, integral, retuAmt, txtMemo.Text);
                Result result = new BizVipInfo().IntegralChangeCash(flow);
                if (result == null || !result.bResult)
                {
                    MessageBoxEx.Show(this, "积分转储值失败！", result?.errMsg, false);
                    return;
                }
                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.IntegralWriteOff), oper_txt = flow.oper_txt });
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipIntegChangeCash), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }
    }
}
