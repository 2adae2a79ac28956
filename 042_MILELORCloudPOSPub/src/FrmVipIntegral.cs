using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员积分加减: adds or subtracts points for one member as a member flow (写入会员流水,
    /// oper_type "10" add, "20" subtract, as the Food edition's screen codes them); OK after a save.
    /// Written from its callers (FrmVipInfo, FrmVipInfoNew); no Cloud part held it.
    /// </summary>
    public partial class FrmVipIntegral : FrmBase
    {
        private vip_infoResult vipInfo;

        public FrmVipIntegral(vip_infoResult _vipInfo)
        {
            vipInfo = _vipInfo;
            InitializeComponent();
            lblVipNo.Text = "会员编号：" + vipInfo.vip_no;
            lblVipName.Text = "会员姓名：" + vipInfo.vip_name;
            lblIntegral.Text = "当前积分：" + (vipInfo.vip_integral ?? 0M).ToString("0.00");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpIntegral(true);
        }

        private void btnSub_Click(object sender, EventArgs e)
        {
            OpIntegral(false);
        }

        private void OpIntegral(bool isAdd)
        {
            try
            {
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }
                decimal integral = Utils.ToDecimal(txtIntegral.Text);
                if (integral <= 0)
                {
                    MessageBoxEx.Show(this, "积分输入范围>0", "", false);
                    txtIntegral.SelectAll();
                    return;
                }
                decimal oldIntegral = vipInfo.vip_integral ?? 0M;
                if (!isAdd && integral > oldIntegral)
                {
                    MessageBoxEx.Show(this, string.Format("会员剩余积分为{0}，不能减{1}积分", oldIntegral, integral), "", false);
                    return;
                }
                string tip = string.Format("您确定给会员{0} {1} {2}积分吗？", vipInfo.vip_no, isAdd ? "加" : "减", integral);
                if (MessageBoxEx.ShowQuestion(this, tip) != DialogResult.Yes) return;

                vip_flowParam flow = new vip_flowParam();
                flow.softid = SysPara.softid;
                flow.vip_no = vipInfo.vip_no;
                flow.branch_no = SysPara.BranchNo;
                flow.jh_no = SysPara.Jh;
                flow.oper_id = SysPara.operId;
                flow.oper_date = DateTime.Now;
                flow.oper_type = isAdd ? "10" : "20";
                flow.vip_integral = isAdd ? integral : -integral;
                flow.oper_txt = txtMemo.Text;
                Result result = new BizVipInfo().WriteVipFlow(flow);
                if (result == null || !result.bResult)
                {
                    MessageBoxEx.Show(this, "积分操作失败！", result?.errMsg, false);
                    return;
                }
                LogType logType = isAdd ? LogType.Addintegral : LogType.Subintegral;
                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)logType), oper_txt = string.Format("会员编号：{0}，积分{1}：{2}", vipInfo.vip_no, isAdd ? "加" : "减", flow.vip_integral) });
                vipInfo.vip_integral = oldIntegral + flow.vip_integral;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipIntegral), ex);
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
