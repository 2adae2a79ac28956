/*
 * Lets the operator pick a points-to-stored-value rebate scheme for a member and enter how many
 * points to redeem. On load a background thread fetches the schemes for SysParam.softId, then
 * Initialization hops onto the UI thread to fill the grid with the schemes whose member type
 * matches or is "%", each with an amount from GetRetuAmt. Entering a row runs selVipRebate, which
 * writes the most points that row allows into both the input box and the label. OK, by button or
 * Enter, checks the typed points against that label and the row's start points in GetVipRetu, then
 * stores the scheme in retuResult and sets DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 积分转储值方案选择
    /// </summary>
    public partial class FrmSelectVipRebate : Base.FormBase
    {
        /// <summary>
        /// Read by the caller after the dialog closes; it is still null when the form is closed by
        /// cancel or Esc without a valid OK.
        /// </summary>
        public vip_retuParam retuResult = null;

        string vip_type = string.Empty;
        /// <summary>
        /// The member's current points: shown in every row, and the cap for both the rebate amount
        /// and the redeemable points.
        /// </summary>
        decimal totalIntegral = 0;
        /// <summary>
        /// Stays null if the query reports failure, in which case Initialization gets null and
        /// leaves the grid empty.
        /// </summary>
        List<vip_retuParam> retList = null;

        /// <param name="vip_type">会员类型</param>
        /// <param name="totalIntegral">会员积分</param>
        public FrmSelectVipRebate(string vip_type,decimal totalIntegral)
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
            // The query runs off the UI thread so the form can show while it loads; IsBackground
            // keeps the thread from holding the process open on exit.
            Thread thread = new Thread(BindVipRetuAmtList);
            thread.IsBackground = true;
            thread.Start();
        }

        void BindVipRetuAmtList()
        {
            try
            {
                BizVipIntegChangeCash bizVipInBasic = new BizVipIntegChangeCash();
                vip_retuParam vip_RetuAmt = new vip_retuParam();
                vip_RetuAmt.softid = SysParam.softId;

                PageQueryResult<vip_retuParam> myModelList = bizVipInBasic.Select(vip_RetuAmt); //会员积分方案列表
                // Only a successful result replaces retList; an empty or null list becomes an
                // empty list, which Initialization treats like null.
                if (((IResult)myModelList).bResult)
                {
                    if (myModelList.LstResult != null && myModelList.LstResult.Count > 0)
                    {
                        retList = myModelList.LstResult.ToList();
                    }
                    else
                    {
                        retList = new List<vip_retuParam>();
                    }
                }
                Initialization(retList);
            }
            catch (Exception ex)
            {
                // Any failure in the query or in filling the grid is only logged, so the dialog
                // stays open with whatever rows were added.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 初始化加载
        /// </summary>
        private void Initialization(List<vip_retuParam> retList)
        {
            if (dataGridViewEx.InvokeRequired)
            {
                // Invoke reruns this method on the grid's thread and blocks the worker until the
                // rows are added.
                dataGridViewEx.Invoke(new ThreadStart(delegate
                {
                    Initialization(retList);
                }));
            }
            else
            {
                if (retList != null && retList.Count > 0)
                {
                    // Existing rows are cleared only when there is something to show; an empty
                    // list leaves the grid untouched.
                    dataGridViewEx.Rows.Clear();

                    //可返利积分方案
                    if (retList != null && retList.Count > 0)
                    {
                        for (int i = 0; i < retList.Count; i++)
                        {
                            // A scheme is shown only for the member's own type or for the "%"
                            // wildcard type.
                            if (vip_type != retList[i].viptype_no && retList[i].viptype_no != "%") continue;

                            dataGridViewEx.Rows.Add();
                            dataGridViewEx["colRebateName", dataGridViewEx.Rows.Count - 1].Value = GetRetuType(retList[i].retu_type);
                            dataGridViewEx["colStartIntegral", dataGridViewEx.Rows.Count - 1].Value = retList[i].start_integral;
                            dataGridViewEx["colTotalIntegral", dataGridViewEx.Rows.Count - 1].Value = totalIntegral;
                            dataGridViewEx["colRebateRate", dataGridViewEx.Rows.Count - 1].Value = retList[i].retu_rate;
                            //会员返利金额 = 起始积分 * 返利比例 * 大于1的整数（此整数不能大于 当前积分 / 起始积分）
                            dataGridViewEx["colRebateAmt", dataGridViewEx.Rows.Count - 1].Value = GetRetuAmt(retList[i].retu_type, retList[i].start_integral.Value, retList[i].retu_rate.Value);
                            // The hidden raw type code is what selVipRebate and GetVipRetu read
                            // back, since colRebateName holds only display text.
                            dataGridViewEx["colRebateType", dataGridViewEx.Rows.Count - 1].Value = retList[i].retu_type;

                            // Runs after each added row, so the input box and label end up holding
                            // the first row's points until another row is entered.
                            selVipRebate(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the codes "00" and "01" to display names; any other code yields an empty name.
        /// </summary>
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

        /// <summary>
        /// 返利金额 = 起始积分 * 返利比例 * 大于1的整数（此整数不能大于 当前积分 / 起始积分）
        /// </summary>
        /// <param name="type">返利类型</param>
        /// <param name="start_integral">起始积分</param>
        /// <param name="rate">返利比例</param>
        /// <returns>返利金额 = 起始积分 * 返利比例 * 大于1的整数（此整数不能大于 当前积分 / 起始积分）</returns>
        private decimal GetRetuAmt(string type, decimal start_integral, decimal rate)
        {
            // Stays 1 unless the type is "00", so other types pay out a single block of start
            // points.
            decimal integCount = 1;
            decimal startIntegral = 0;
            // Example: start 100, rate 0.1, total 350. Type "00" gives Math.Floor(3.5) = 3 blocks,
            // so 100 * 0.1 * 3 = 30; type "01" gives 10; a total below 100 gives 0.
            if (totalIntegral >= start_integral)
            {
                startIntegral = start_integral * rate;

                switch (type)
                {
                    //00：允许(积分=返利金额*(当前积分/起始积分的整数倍))；
                    case "00":
                        // A zero start skips the division and keeps the count at 1.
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
                // e.RowIndex is the row being entered, so the points shown follow the row the user
                // moves to.
                selVipRebate(e.RowIndex);
            }
        }

        /// <summary>
        /// 选择会员返利方案
        /// </summary>
        /// <param name="RowIndex">所选中的行</param>
        private void selVipRebate(int RowIndex)
        {
            try
            {
                if (dataGridViewEx != null && dataGridViewEx.Rows.Count > 0)
                {
                    // Same rule as GetRetuAmt but in points, without the rate: start 100 and total
                    // 350 give 300 for type "00", 100 for other types and 0 when the total is
                    // below 100.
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
                    //显示返利积分
                    txtIntegral.Text = lblIntegral.Text = Utils.ToStringEx(startIntegral);
                }
            }
            catch(Exception ex)
            {
                Log.WriteDebug(typeof(FrmSelectVipRebate),ex);
            }
        }

        /// <summary>
        /// Esc cancels and Enter runs the same path as the OK button, passing null sender and args,
        /// which btnOk_Click does not use.
        /// </summary>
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
            // A null result means no row is selected, or a check failed and a message was shown;
            // the dialog stays open.
            if (retuResult != null) this.DialogResult = DialogResult.OK;
        }

        private vip_retuParam GetVipRetu()
        {
            //会员积分返利
            vip_retuParam vipRetu = new vip_retuParam();
            // With no selected row this returns null, so btnOk_Click leaves the dialog open.
            if (dataGridViewEx == null || dataGridViewEx.SelectedRows.Count == 0) return null;
            if (dataGridViewEx != null && dataGridViewEx.SelectedRows.Count > 0)
            {
                // The single selected row (MultiSelect is off) supplies the type, start points and
                // rate copied into the result.
                string rebateType = Utils.ToStringEx(dataGridViewEx["colRebateType", dataGridViewEx.SelectedRows[0].Index].Value);          //返利类型
                decimal start_integral = Utils.ToDecimal(dataGridViewEx["colStartIntegral", dataGridViewEx.SelectedRows[0].Index].Value);  //起始积分
                decimal rate = Utils.ToDecimal(dataGridViewEx["colRebateRate", dataGridViewEx.SelectedRows[0].Index].Value);                   //返利比例

                decimal useIntegral = Utils.ToDecimal(txtIntegral.Text.Trim()); //输入使用积分
                // The cap is whatever selVipRebate last wrote, i.e. the maximum for the row last
                // entered, not the member's total.
                decimal canUseIntegral = Utils.ToDecimal(lblIntegral.Text);     //当前可用积分

                if (useIntegral > canUseIntegral)
                {
                    MessageBoxEx.Show("输入积分不能大于可用积分！"); 
                    return null;
                }
                // Together with the previous check the input must lie between the start points and
                // the cap.
                if (useIntegral < start_integral)
                {
                    MessageBoxEx.Show("输入积分不能小于起始积分！");
                    return null;
                }
                // Example: start 100 and cap 300. An input of 250 leaves 50 and is rejected, while
                // 200 passes. A zero start skips this check.
                decimal remainder = start_integral != 0 ? useIntegral % start_integral : 0;
                if (remainder != 0)
                {
                    MessageBoxEx.Show("输入积分必须为起始积分的整数倍！");
                    return null;
                }
      
                // The amount is not stored here; the result carries the type, start points, rate
                // and points to use.
                vipRetu.retu_type = rebateType;
                vipRetu.start_integral = start_integral;
                vipRetu.retu_rate = rate;
                vipRetu.use_integral = useIntegral;
            }

            return vipRetu;
        }
    }
}
