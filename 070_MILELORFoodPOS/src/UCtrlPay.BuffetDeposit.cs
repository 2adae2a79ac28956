/*
 * Sets the buffet deposit for the current sale. The handler first checks the stored deposits for
 * this sheet and refuses if one of type "10" already exists. It then reads an amount from a
 * numeric keypad and inserts it as a type "10" deposit through the temporary deposit store. On
 * success it marks the sale as pre-deposited and re-runs OnPay with the control's current sale
 * fields.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.ServiceModel;
using ThoughtWorks.QRCode.Codec;


namespace MILELOR.Food.POS
{
    public partial class UCtrlPay : UserControl
    {
        #region pos 押金

        #region 自助餐
        /// <summary>
        /// 自助餐，设置押金
        /// </summary>
        private void btnBuffetAmt_Click(object sender, EventArgs e)
        {
            try
            {
                BizPosDeposit bizDeposit = new BizPosDeposit();
                // Looks up deposit records matching the current software id, sheet number and
                // model "1"; this lookup decides whether a deposit may be set.
                PageQueryResult<pos_deposit> result = bizDeposit.GetListPos_Deposit(new pos_deposit() { softid = saleParam.master.softid, sheet_no = saleParam.master.sheet_no, model = "1" });
                if (result.bResult)
                {
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        // Only a record of type "10", the same type inserted below, blocks the
                        // change; other deposit types on the sheet are ignored.
                        pos_deposit deposit = result.LstResult.Find(p => p.deposit_type == "10");
                        if (deposit != null)
                        {
                            MessageBoxEx.Show("押金已经付过款，无法修改押金");
                            return;
                        }
                    }
                }
                else
                {
                    // If the paid-deposit lookup fails, it is logged and shown, and the deposit
                    // is not set.
                    Log.WriteLog(GetType(), result.errMsg);
                    MessageBoxEx.Show(result.errMsg);
                    return;
                }
                BizPosDepositTmp tmp = new BizPosDepositTmp();
                FrmNumKeys frm = new FrmNumKeys(OperType.Buffet, null, "", decimal.Zero);
                frm.TopMost = true;
                // Only a Yes result continues; any other result leaves the deposit unset and just
                // disposes the keypad.
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    // buffetAmt takes the entered amount before the insert, so it keeps that
                    // amount even if the insert fails.
                    buffetAmt = frm.Result;
                    pos_deposit entity = new pos_deposit();
                    entity.softid = saleParam.master.softid;
                    entity.dr_no = saleParam.master.dr_no;
                    entity.sheet_no = saleParam.master.sheet_no;
                    entity.sheet_sort = 1;//先默认为一条
                    entity.deposit_type = "10";
                    entity.deposit_amt = buffetAmt;
                    entity.oper_id = SysParam.operId;
                    entity.oper_date = DateTime.Now;
                    BizResult biz = tmp.Insert(entity);
                    if (biz.bResult)
                    {
                        // The flag is set before OnPay, so OnPay runs with IsPreDeposit already
                        // true.
                        this.IsPreDeposit = true;
                        OnPay(deskInfo, drtype_no, peopleNum, vipInfo, mlAmt, OrgAmt, Discount);
                        MessageBoxEx.Show("设置押金成功");
                    }
                    else
                    {
                        MessageBoxEx.Show(biz.errMsg);
                    }
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, keypad or insert ends here and is logged and
                // shown.
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
        }
        #endregion

        #endregion
    }
}
